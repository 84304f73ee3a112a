namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// The part of DevicePrinter that holds the printer's media and output bins, whose types read
    /// the HostIO library's data.
    /// </summary>
    public abstract partial class DevicePrinter
    {
        private ICollection<PrinterMedia> medias = new List<PrinterMedia>();

        private ICollection<PrinterOutputBinStatus> outputBins = new List<PrinterOutputBinStatus>();

        public ICollection<PrinterMedia> Medias
        {
            get { return this.medias; }
            set { this.medias = value; }
        }

        public ICollection<PrinterOutputBinStatus> OutputBins
        {
            get { return this.outputBins; }
            set { this.outputBins = value; }
        }
    }
}
