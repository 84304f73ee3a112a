namespace Com.Hp.Evraria.Lfp.Pu.Axl.Vm
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    /// <summary>
    /// The view model of one printer: it shows a DevicePrinter to the windows and runs the printer's jobs.
    /// </summary>
    public partial class PrinterVM : ViewModelBase
    {
        private DevicePrinter device;

        /// <summary>
        /// Initializes a new instance of the PrinterVM class.
        /// </summary>
        /// <param name="device">The printer shown.</param>
        public PrinterVM(DevicePrinter device)
        {
            this.device = device;
        }

        public DevicePrinter Device
        {
            get { return this.device; }
        }

        public DevicePrinter PrinterDevice
        {
            get { return this.device; }
        }

        public PrinterSKUConf SKUConf
        {
            get { return this.device.PrinterConfiguration; }
        }

        public string Model
        {
            get { return this.device.Model; }
        }

        public string ModelName
        {
            get { return this.SKUConf != null ? this.SKUConf.ModelName : string.Empty; }
        }

        public string DriverName
        {
            get { return this.device.DriverName; }
        }

        public string ProductNumber
        {
            get { return this.device.ProductNumber; }
        }

        public string SerialNumber
        {
            get { return this.device.SerialNumber; }
        }

        public string FWVersion
        {
            get { return this.device.FWVersion; }
        }

        public string ConnectionString
        {
            get { return this.device.ConnectionString; }
        }

        public string NetworkConnection
        {
            get { return this.device.NetworkConnection; }
        }

        public string HostName
        {
            get { return this.device.HostName; }
        }

        public ConnectionType InfoConnectionType
        {
            get { return this.device.InfoConnectionType; }
        }

        public ConnectionStatus CurrentConnectionStatus
        {
            get { return this.device.CurrentConnectionStatus; }
        }

        public bool IsConnectionReady
        {
            get { return this.device.CurrentConnectionStatus == ConnectionStatus.Ready; }
        }

        public bool IsConnectionReadyOrSleepMode
        {
            get { return this.IsConnectionReady || this.device.CurrentConnectionStatus == ConnectionStatus.SleepMode; }
        }

        public bool IsRealPrinter
        {
            get { return this.device.IsRealPrinter; }
        }

        public bool IsDriverlessPrinter
        {
            get { return this.device.IsDriverlessPrinter; }
        }

        public Notification Status
        {
            get { return this.device.Status; }
        }

        /// <summary>
        /// Gets the alerts that the printer reports.
        /// </summary>
        public ObservableCollection<AlertNotification> Alerts
        {
            get { return new ObservableCollection<AlertNotification>(this.device.Alerts ?? new List<AlertNotification>()); }
        }

        /// <summary>
        /// Gets the alerts that the alerts window shows for the printer: those its settings let through and not dismissed.
        /// </summary>
        public ObservableCollection<Alert> AlertsForMonitor
        {
            get { return this.device.AlertManagerInfo.CurrentAlerts; }
        }

        /// <summary>
        /// Gets the alert settings of the printer, kept in the user's settings.
        /// </summary>
        public AlertSettings AlertSettingsInfo
        {
            get { return this.device.AlertManagerInfo.Settings; }
        }

        public JobUUIDManager JobsUUIDManager
        {
            get { return this.device.JobsUUIDManager; }
        }

        /// <summary>
        /// Gets the kind of driver the printer is installed with, as the metrics name it.
        /// </summary>
        public string DriverType
        {
            get { return this.IsDriverlessPrinter || this.SKUConf == null ? string.Empty : this.SKUConf.Driver.ToString(); }
        }

        /// <summary>
        /// Gets the version of the driver: the printer's SKU driver name.
        /// </summary>
        public string DriverVersion
        {
            get { return this.SKUConf != null ? this.SKUConf.SKUDriverName : string.Empty; }
        }

        /// <summary>
        /// Gets the anonymous id of the printer sent with the metrics: the MD5 of its serial number.
        /// </summary>
        public string MD5Id
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(this.device.SerialNumber ?? string.Empty));
                    StringBuilder id = new StringBuilder();
                    foreach (byte b in hash)
                    {
                        id.Append(b.ToString("x2", CultureInfo.InvariantCulture));
                    }

                    return id.ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the firmware file chosen for the printer.
        /// </summary>
        public string SelectedPath { get; set; }

        /// <summary>
        /// Tells whether the view model shows the printer given.
        /// </summary>
        public bool CompareDevice(DevicePrinter printer)
        {
            return printer != null && printer.Equals(this.device);
        }

        /// <summary>
        /// Tells whether the printer given is the same model at the same network address.
        /// </summary>
        public bool CompareADeviceByModelAndNetworkConnection(DevicePrinter printer)
        {
            return printer != null
                && printer.Model == this.device.Model
                && printer.NetworkConnection == this.device.NetworkConnection;
        }

        /// <summary>
        /// Tells the windows that every property of the printer may have changed.
        /// </summary>
        public void UpdateProperties()
        {
            this.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Tells the windows that the status, connection and alerts of the printer may have changed.
        /// </summary>
        public void UpdateStatus()
        {
            this.OnPropertyChanged("Status");
            this.OnPropertyChanged("CurrentConnectionStatus");
            this.OnPropertyChanged("Alerts");
            this.OnPropertyChanged("AlertsForMonitor");
        }

        /// <summary>
        /// Dismisses the alerts the printer shows now.
        /// </summary>
        public void DismissCurrentAlerts()
        {
            this.device.AlertManagerInfo.DismissCurrentAlerts();
            this.OnPropertyChanged("AlertsForMonitor");
        }

        public void AlignPrintheads(PrintheadAlignManager manager)
        {
            this.device.AlignPrintheads(manager);
        }

        public void CleanPrintheads(PrintheadCleanManager manager, PHCleanLevel level)
        {
            this.device.CleanPrintheads(manager, level);
        }

        public void PrintQualityReport(JobManager manager)
        {
            this.device.PrintQualityReport(manager);
        }

        public bool DoFirmwareUpgrade(byte[] dataBuffer)
        {
            return this.device.DoFirmwareUpgrade(dataBuffer);
        }
    }
}
