namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// media information
    /// </summary>
    public class PrinterMediaMock : PrinterMedia
    {
        public PrinterMediaMock(PrinterMediaStatus status, PrinterMediaType type, string mediaName, string paperType, int width)
        {
            this.Status = status;
            this.MediaType = type;
            this.MediaName = mediaName;
            this.PaperType = paperType;
            this.Width = width;
        }

        /// <summary>
        /// Builds media of the given width and fills every other field with fixed placeholder
        /// values.
        /// </summary>
        public PrinterMediaMock(int width) : this(PrinterMediaStatus.None, PrinterMediaType.Unknown, "Unknownm Media Name", "Unknownm Paper Type", width) { }

        public PrinterMediaMock() { }
    }
}
