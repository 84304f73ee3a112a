namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    using System.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// The part of PrinterVM that shows the printer's media, whose types read the HostIO library's data.
    /// </summary>
    public partial class PrinterVM
    {
        /// <summary>
        /// Gets the media loaded in the printer, or null when none is.
        /// </summary>
        public PrinterMediaVM MediaInUse
        {
            get
            {
                PrinterMedia loaded = this.device.Medias.FirstOrDefault(media => (media.Status & PrinterMediaStatus.Loaded) != 0);
                return loaded != null ? new PrinterMediaVM(loaded) : null;
            }
        }

        /// <summary>
        /// Tells whether the paper given is loaded in the printer.
        /// </summary>
        /// <param name="paperId">The paper id.</param>
        /// <returns>True if the paper is in use.</returns>
        public bool IsMediaUsedByPrinter(string paperId)
        {
            PrinterMediaVM inUse = this.MediaInUse;
            return inUse != null && !string.IsNullOrEmpty(paperId) && inUse.MediaId == paperId;
        }
    }
}
