namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.HostIO;

    /// <summary>
    /// The part of DevicePrinter that holds the printer's media and output bins, whose types read
    /// the HostIO library's data.
    /// </summary>
    public abstract partial class DevicePrinter
    {
        private ICollection<PrinterMedia> medias = new List<PrinterMedia>();

        private ICollection<PrinterOutputBinStatus> outputBins = new List<PrinterOutputBinStatus>();

        private ICollection<PrinterStatus> printerStatusList = new List<PrinterStatus>();

        /// <summary>
        /// Gets the network connection of a HostIO address: its name, an IP address or a host name.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The network connection, or an empty string.</returns>
        public static string ParsingAddressInfoToNetworkConnection(Address address)
        {
            return address != null ? address.Name : string.Empty;
        }

        /// <summary>
        /// Gets the states that the printer reported at its last refresh.
        /// </summary>
        [XmlIgnore]
        public ICollection<PrinterStatus> PrinterStatusList
        {
            get { return this.printerStatusList; }
        }

        [XmlIgnore]
        public ICollection<PrinterMedia> Medias
        {
            get { return this.medias; }
            set { this.medias = value; }
        }

        [XmlIgnore]
        public ICollection<PrinterOutputBinStatus> OutputBins
        {
            get { return this.outputBins; }
            set { this.outputBins = value; }
        }
    }
}
