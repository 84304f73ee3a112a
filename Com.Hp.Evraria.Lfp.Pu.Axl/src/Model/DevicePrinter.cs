namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

    /// <summary>
    /// A printer as the utility sees it: its identity, connection, status, alerts and supplies.
    /// The HostIO, SDK and printing-system printers and the mocks derive from it and fill it on Refresh.
    /// </summary>
    [Serializable]
    public abstract partial class DevicePrinter : IFiboDevice, IDisposable
    {
        private PrinterSKUConf printerConfiguration;

        [NonSerialized]
        private INorsaVelManager colorCenterManager;

        private AlertManager alertManagerInfo = new AlertManager();

        private ICollection<AlertNotification> alerts = new List<AlertNotification>();

        private Notification status;

        private ICollection<Ink> inks = new List<Ink>();

        private ICollection<Printhead> printheads = new List<Printhead>();

        private ICollection<InkSysKit> inkSysKits = new List<InkSysKit>();

        private JobUUIDManager jobsUUIDManager = new JobUUIDManager();

        /// <summary>
        /// Initializes a new instance of the DevicePrinter class with no SKU configuration.
        /// </summary>
        protected DevicePrinter()
            : this(new PrinterSKUConf(string.Empty, string.Empty, string.Empty, CommunicationMode.Unknown, null, false, false, false, false, false, false, false, string.Empty, DriverType.Unknown), null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DevicePrinter class.
        /// </summary>
        /// <param name="printerSKU">The SKU configuration of the printer's family.</param>
        /// <param name="colorCenterManager">The Color Center manager, or null.</param>
        protected DevicePrinter(PrinterSKUConf printerSKU, INorsaVelManager colorCenterManager)
        {
            this.printerConfiguration = printerSKU;
            this.colorCenterManager = colorCenterManager;
            this.IsRealPrinter = true;
        }

        /// <summary>
        /// Raised when the alerts of the printer change.
        /// </summary>
        public event EventHandler AlertsChanged;

        public abstract string Identifier { get; }

        public abstract string Content { get; set; }

        public abstract bool HideConfidentialInformation { get; set; }

        public string Model { get; set; }

        public string DriverName { get; set; }

        public string ProductNumber { get; set; }

        public string SerialNumber { get; set; }

        public string FWVersion { get; set; }

        public string ConnectionString { get; set; }

        public string NetworkConnection { get; set; }

        public string HostName { get; set; }

        public ConnectionType InfoConnectionType { get; set; }

        public ConnectionStatus CurrentConnectionStatus { get; set; }

        public bool IsRealPrinter { get; set; }

        public bool IsDriverlessPrinter { get; set; }

        [XmlIgnore]
        public PrinterSKUConf PrinterConfiguration
        {
            get { return this.printerConfiguration; }
            set { this.printerConfiguration = value; }
        }

        /// <summary>
        /// Gets or sets the SKU printer name of the printer's configuration: the saved printers
        /// list keeps it, and setting it takes the configuration of that name among the models supported.
        /// </summary>
        public string SKUPrinterName
        {
            get
            {
                return this.printerConfiguration != null ? this.printerConfiguration.SKUPrinterName : string.Empty;
            }

            set
            {
                PrinterSKUConf configuration = FuturamaConfiguration.ModelsSupported.FirstOrDefault(model => model.SKUPrinterName == value);
                if (configuration != null)
                {
                    this.printerConfiguration = configuration;
                }
            }
        }

        [XmlIgnore]
        public INorsaVelManager ColorCenterManager
        {
            get { return this.colorCenterManager; }
            set { this.colorCenterManager = value; }
        }

        public AlertManager AlertManagerInfo
        {
            get { return this.alertManagerInfo; }
        }

        [XmlIgnore]
        public Notification Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        [XmlIgnore]
        public ICollection<AlertNotification> Alerts
        {
            get
            {
                return this.alerts;
            }

            set
            {
                this.alerts = value;
                this.OnAlertsChanged(EventArgs.Empty);
            }
        }

        [XmlIgnore]
        public ICollection<Ink> Inks
        {
            get { return this.inks; }
            set { this.inks = value; }
        }

        [XmlIgnore]
        public ICollection<Printhead> Printheads
        {
            get { return this.printheads; }
            set { this.printheads = value; }
        }

        [XmlIgnore]
        public ICollection<InkSysKit> InkSysKits
        {
            get { return this.inkSysKits; }
            set { this.inkSysKits = value; }
        }

        public JobUUIDManager JobsUUIDManager
        {
            get { return this.jobsUUIDManager; }
        }

        public FiboHelperConfigurationType ConfigurationProfileType
        {
            get
            {
                return (this.printerConfiguration != null && this.printerConfiguration.PrinterCommunicationMode == CommunicationMode.XDM)
                    ? FiboHelperConfigurationType.XDM
                    : FiboHelperConfigurationType.LEDM;
            }
        }

        public abstract bool Refresh(RefreshMode mode);

        public abstract void UpdateConnectionInfo(DevicePrinter source);

        public virtual string MakeFiboContent()
        {
            return string.Empty;
        }

        public virtual string ReadLocalFiboContent(string fiboContentLocalPath)
        {
            return string.Empty;
        }

        public virtual void RemoveDevice()
        {
        }

        public virtual bool DoFirmwareUpgrade(byte[] dataBuffer)
        {
            return false;
        }

        public virtual void AlignPrintheads(PrintheadAlignManager manager)
        {
        }

        public virtual void CleanPrintheads(PrintheadCleanManager cleanManager, PHCleanLevel level)
        {
        }

        public virtual void PrintQualityReport(JobManager jobManager)
        {
        }

        /// <summary>
        /// Tells whether the object is the same printer: one found again by a later discovery is
        /// equal to the one kept, whatever its connection details, when it is of the same kind and
        /// has the same driver (queue) name and identifier.
        /// </summary>
        /// <param name="obj">The object compared with.</param>
        /// <returns>True if it is the same printer.</returns>
        public override bool Equals(object obj)
        {
            DevicePrinter other = obj as DevicePrinter;
            return other != null
                && other.GetType() == this.GetType()
                && other.DriverName == this.DriverName
                && other.Identifier == this.Identifier;
        }

        /// <summary>
        /// Gets the hash code of the printer's driver name and identifier.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return (this.DriverName ?? string.Empty).GetHashCode() ^ (this.Identifier ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Gets the id that tells the printer apart for proactive support: its serial number, or
        /// its identifier when the serial number is not known.
        /// </summary>
        /// <returns>The printer's unique id.</returns>
        public string GetUniqueId()
        {
            return string.IsNullOrEmpty(this.SerialNumber) ? this.Identifier : this.SerialNumber;
        }

        /// <summary>
        /// Sets the status shown for the printer, whatever the last refresh read.
        /// </summary>
        /// <param name="notification">The status.</param>
        public void ForceStatus(Notification notification)
        {
            this.status = notification;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void OnAlertsChanged(EventArgs e)
        {
            EventHandler handler = this.AlertsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
