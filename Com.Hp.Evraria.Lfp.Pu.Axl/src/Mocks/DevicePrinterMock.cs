#pragma warning disable 0660, 0661

#pragma warning disable SA1600 // Elements should be documented
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
#pragma warning restore SA1600 // Elements should be documented

    /// <summary>
    /// Implements the printer information for none IO printers.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "no needed for the momment.")]
    public partial class DevicePrinterMock : DevicePrinter
    {
        /// <summary>
        /// Static, so numbering is shared by all instances and keeps climbing across them; it is
        /// incremented only after a refresh has added its alerts.
        /// </summary>
        private static int counter;

        /// <summary>
        /// DoFirmwareUpgrade returns this value as its result; nothing in the class changes it.
        /// </summary>
        bool simulateFirmwareUpgradeError = true;
        /// <summary>
        /// Starts empty and is filled once at the end of construction from MakeFiboContent.
        /// </summary>
        private string content = string.Empty;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The method to call is not virtual method, it's an abstract method and I know that the call is for it, not for virtual bass clas method.")]
        public DevicePrinterMock(
            string model,
            string driverName,
            string prodNumber,
            string serialNumber,
            string firmVersion,
            string connectionString,
            ConnectionType infoConnectionType,
            ConnectionStatus currentConnectionStatus,
            ICollection<AlertNotification> alerts,
            PrinterSKUConf printerSKU,
            INorsaVelManager colorCenterManager) : base(printerSKU, colorCenterManager)
            {
                    // DriverName must be set before the alert settings lookup below, which reads
                    // it.
                    this.Model = model;
                    this.DriverName = driverName;
                    this.ProductNumber = prodNumber;
                    this.SerialNumber = serialNumber;
                    this.FWVersion = firmVersion;
                    this.ConnectionString = connectionString;
                    this.InfoConnectionType = infoConnectionType;
                    this.CurrentConnectionStatus = currentConnectionStatus;
                    this.NetworkConnection = "10.0.0.1";
                    // Settings are looked up from the shared configuration by driver name and
                    // PrinterConfiguration, so they come from configuration rather than from the
                    // constructor's arguments.
                    this.AlertManagerInfo.Settings = ConfigurationManager.Instance.ConfigurationSettings
                                                     .AlertSettingsConfig.GetDeviceAlertSetting(this.DriverName, this.PrinterConfiguration);

                    // Gives every new mock a known informational status; the constructor that
                    // takes a status overwrites it afterwards.
                    this.ForceStatus(new Notification("NO-ERROR", Severity.Info));
                    this.Alerts = null;
                    // Copies the caller's alerts into a new list, so alerts added later by Refresh
                    // do not touch the caller's collection; a null collection makes the List
                    // constructor throw.
                    this.Alerts = new List<AlertNotification>(alerts);
                    // Must follow the assignment above, because UpdateAlertMonitor walks Alerts.
                    this.UpdateAlertMonitor();
                    // Runs while hideConfidentialInformation is still false, so the stored content
                    // holds the unhidden serial number; setting the flag later does not rebuild
                    // it.
                    this.content = this.MakeFiboContent();
            }
            
        /// <summary>
        /// The serial number doubles as the identity key, so two mocks with the same serial share
        /// an Identifier.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.SerialNumber;
            }
        }
        /// <summary>
        /// Read by MakeFiboContent and ReadLocalFiboContent to choose which serial number element
        /// they emit.
        /// </summary>
        private bool hideConfidentialInformation;
        public override bool HideConfidentialInformation
        {
            get
            {
                return this.hideConfidentialInformation;
            }

            set
            {
                this.hideConfidentialInformation = value;
            }
        }

        public DevicePrinterMock(string model,
            string driverName,
            string prodNumber,
            string serialNumber,
            string firmVersion,
            string connectionString,
            ConnectionType infoConnectionType,
            ConnectionStatus currentConnectionStatus,
            Notification status,
            ICollection<AlertNotification> alerts,
            PrinterSKUConf printerSKU,
            INorsaVelManager colorCenterManager) : this(model, driverName, prodNumber, serialNumber, firmVersion, connectionString, infoConnectionType, currentConnectionStatus, alerts, printerSKU, colorCenterManager)  
            {
                // Runs after the chained constructor, so it replaces the forced "NO-ERROR" status.
                this.Status = status;
            }

        /// <summary>
        /// Plain read and write of the stored XML string; setting it does not change
        /// hideConfidentialInformation or the other properties.
        /// </summary>
        public override string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }

        /// <summary>
        /// Update the alert monitor with the new errors after the update of the printer.
        /// </summary>
        protected void UpdateAlertMonitor()
        {
            // Each AlertNotification is wrapped in an Alert, and the whole set is handed to
            // AlertManagerInfo.Refresh together with this printer.
            List<Alert> alerts = new List<Alert>();
            foreach (var alert in this.Alerts)
            {
                alerts.Add(new Alert(alert));
            }

            this.AlertManagerInfo.Refresh(alerts, this);
        }

        public override bool Refresh(RefreshMode mode)
        {
            // Tests only the RefreshAlerts bit, so a mode that combines several flags still adds
            // alerts; any other mode does nothing and still returns true.
            if ((mode & RefreshMode.RefreshAlerts) != 0)
            {
                string svalue = counter.ToString(CultureInfo.InvariantCulture);
                // Example: on the first call across all instances, counter is 0, so "ErrorNum0"
                // and "WarningNum0" are added and counter then becomes 1.
                this.Alerts.Add(new AlertNotification("ErrorNum" + svalue, string.Empty, string.Empty, "New Aleert Added. Num: " + svalue, Severity.Error));
                this.Alerts.Add(new AlertNotification("WarningNum" + svalue, string.Empty, string.Empty, "New Warning. Num: " + svalue, Severity.Warning));
                
                // Passes null as the event arguments; the override below first rebuilds the alert
                // monitor from the enlarged Alerts list.
                this.OnAlertsChanged(null);
                counter++;
            }

            return true;
        }

        static DevicePrinterMock()
        {
            counter = 0;
        }

        /// <summary>
        /// Method to launch the alerts changed event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnAlertsChanged(EventArgs e)
        {
            // Syncs the alert manager before the base raises the event, so handlers already see
            // the new alerts.
            this.UpdateAlertMonitor();
            base.OnAlertsChanged(e);
        }

        /// <summary>
        /// Hides the base Status with a pass-through to it, so the chained constructor can assign a
        /// status.
        /// </summary>
        public new Notification Status
        {
            get
            {
                return base.Status;
            }

            set
            {
                base.Status = value;
            }
        }

        public override void UpdateConnectionInfo(DevicePrinter source)
        {
            // Connection fields are copied only when the source is another DevicePrinterMock; any
            // other source leaves this printer unchanged.
            DevicePrinterMock printer = source as DevicePrinterMock;

            if (printer != null)
            {
                this.ConnectionString = printer.ConnectionString;
                this.InfoConnectionType = printer.InfoConnectionType;
                this.CurrentConnectionStatus = printer.CurrentConnectionStatus;
            }
        }

        public override bool DoFirmwareUpgrade(byte[] dataBuffer)
        {
            if (dataBuffer != null)
            {
                // Simulates transfer time at 1 ms per 1000 bytes through integer division: 500000
                // bytes sleep 500 ms, fewer than 1000 bytes sleep 0. A null buffer skips the
                // delay.
                System.Threading.Thread.Sleep(dataBuffer.Length / 1000);
            }

            return this.simulateFirmwareUpgradeError;
        }

        public override string MakeFiboContent()
        {
            return "<ledm:Device>" +
        "<xdm:Information>" +
        "<dd:ModificationNumber>14</dd:ModificationNumber>" +
        "<xdm:Component id=\"dev1000\" componentType=\"system\">" +
        "<dd:MakeAndModel>HP Designjet Futurama</dd:MakeAndModel>" +
        "<dd:Description>HP Designjet Futurama</dd:Description>" +
        "<dd:ProductNumber>QXXXX</dd:ProductNumber>" +
        "<dd:Manufacturer>" +
        "<dd:Name>HP</dd:Name>" +
        "</dd:Manufacturer>" +
        (this.hideConfidentialInformation ? "<dd:SerialNumber>1c852a4d-b800-1f08-abcd-02bad0366ddb</dd:SerialNumber>" : "<dd:SerialNumber>MY6BT1C033</dd:SerialNumber>") +
        "<dd:ServiceID>01769</dd:ServiceID>" +
        "</xdm:Component>" +
        "<xdm:ComponentGroup>" +
        "<xdm:Component id=\"dev3001\" componentType=\"io\">" +
        "<dd:DeviceConnectivityPortType>gigaEthernet</dd:DeviceConnectivityPortType>" +
        "<dd:HardwareAddress>0040CA9A7D94</dd:HardwareAddress>" +
        "<dd:IPAddress>203.0.113.4</dd:IPAddress>" +
        "<dd:SubnetMask>255.255.255.224</dd:SubnetMask>" +
        "<dd:DefaultGateway>203.0.113.4</dd:DefaultGateway>" +
        "<dd:PortConfiguration>100TX_FULL</dd:PortConfiguration>" +
        "<dd:IPConfigMethod>MANUAL</dd:IPConfigMethod>" +
        "</xdm:Component>" +
        "</xdm:ComponentGroup>" +
        "</xdm:Information>" +
        "</ledm:Device>";
        }

        /// <summary>
        /// The path argument is not used; the method returns the same document MakeFiboContent
        /// builds.
        /// </summary>
        public override string ReadLocalFiboContent(string fiboContentLocalPath)
        {
            return "<ledm:Device>" +
    "<xdm:Information>" +
    "<dd:ModificationNumber>14</dd:ModificationNumber>" +
    "<xdm:Component id=\"dev1000\" componentType=\"system\">" +
    "<dd:MakeAndModel>HP Designjet Futurama</dd:MakeAndModel>" +
    "<dd:Description>HP Designjet Futurama</dd:Description>" +
    "<dd:ProductNumber>QXXXX</dd:ProductNumber>" +
    "<dd:Manufacturer>" +
    "<dd:Name>HP</dd:Name>" +
    "</dd:Manufacturer>" +
    (this.hideConfidentialInformation ? "<dd:SerialNumber>1c852a4d-b800-1f08-abcd-02bad0366ddb</dd:SerialNumber>" : "<dd:SerialNumber>MY6BT1C033</dd:SerialNumber>") +
    "<dd:ServiceID>01769</dd:ServiceID>" +
    "</xdm:Component>" +
    "<xdm:ComponentGroup>" +
    "<xdm:Component id=\"dev3001\" componentType=\"io\">" +
    "<dd:DeviceConnectivityPortType>gigaEthernet</dd:DeviceConnectivityPortType>" +
    "<dd:HardwareAddress>0040CA9A7D94</dd:HardwareAddress>" +
    "<dd:IPAddress>203.0.113.4</dd:IPAddress>" +
    "<dd:SubnetMask>255.255.255.224</dd:SubnetMask>" +
    "<dd:DefaultGateway>203.0.113.4</dd:DefaultGateway>" +
    "<dd:PortConfiguration>100TX_FULL</dd:PortConfiguration>" +
    "<dd:IPConfigMethod>MANUAL</dd:IPConfigMethod>" +
    "</xdm:Component>" +
    "</xdm:ComponentGroup>" +
    "</xdm:Information>" +
"</ledm:Device>";
        }
    }
}
#pragma warning restore 0660, 0661
