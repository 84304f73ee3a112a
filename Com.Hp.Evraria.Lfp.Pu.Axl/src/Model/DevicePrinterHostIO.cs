/*
 * Polls one networked printer and copies its state into the inherited DevicePrinter model:
 * connection status, identity, alerts, media, ink supplies and output bins. It also offers
 * maintenance, firmware and diagnostic-content calls against the printer. Refresh is the entry
 * point. It opens a HostIO Context on the device's first address, reads status first, and lets the
 * resulting connection status decide which of the other update steps run. Most reads retry up to
 * three times; status and alerts fall back to reading the product status tree over HTTP, and
 * output bins are always read that way. Alerts are filtered, described through the alert-id table
 * and translated into notifications before the alert manager receives them.
 */
#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.HostIO;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Helper;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

    /// <summary>
    /// Contains all the information and methods to manage an HPC printer device
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "All namespace are needed.")]
    [XmlInclude(typeof(DevicePrinter))]
    public class DevicePrinterHostIO : DevicePrinter
    {
        /// <summary>
        /// True if the printer object had been disposed, false
        /// otherwise.
        /// </summary>
        [XmlIgnore]
        private bool disposedHostIo;

        /// <summary>
        /// True if the confidential information should be hide, false otherwise.
        /// </summary>
        [XmlIgnore]
        private bool hideConfidentialInformation;

        /// <summary>
        /// HostIO Device Information
        /// </summary>
        [NonSerialized]
        private DeviceInfo devinfo;
      
        /// <summary>
        /// Collection of descriptions of alerts.
        /// </summary>
        /// <remarks>0 = Alert (Popup windows) 1 = Status Badge in Main Windows</remarks>      
        [XmlIgnore]
        private Dictionary<string, int> descriptionAlertsCollection = new Dictionary<string, int>
        {
            { "closeDoorOrCover", 0 },
            { "closeCover", 0 },
            { "trayOpen", 0 },
            { "cartridgeLow", 1 },
            { "cartridgeVeryLow", 1 },
            { "replaceCartridgeOut", 1 },
            { "cartridgeMissing", 1 },
            { "cartridgeFailure", 1 },
            { "inkSupplyFailure", 1 },
            { "incompatibleConsumable", 1 },
            { "expired", 1 },
            { "missingPrintHead", 1 },
            { "failedPrintHead", 1 },
            { "incorrectPrintHead", 1 },
            { "replacePrintHead", 1 },
            { "reseatPrintHead", 1 },
            { "printerError", 1 },
            { "carriageSubsystemNearEndOfLife", 1 },
            { "wasteMarkerCollectorFull", 1 },
            { "cutterNearEndOfLife", 1 },
            { "cartridgeExpired", 1 },
            { "incompatiblePrintHead", 1 },
            { "incorrectCartridge", 1 },
            { "unsupportedCartridge", 1 },
            { "mediaTooShortToPrint", 1 },
            { "outputBinOpened", 0 },
            { "outputBinFull", 0 },
            { "outputBinFullError", 0 },
            { "cartridgeAltered", 1 },
            { "inSafeStopMode", 1 },
            { "nonHPSupply", 1 },
            { "cartridgeNonHP", 1 },
            { "cartridgeEmpty", 1 },
            { "reseatCartridge", 1 },
            { "replaceCartridge", 1 },
            { "removePrintHead", 1 },
            { "nonHPSupplyDetected", 1 },
            { "penChangeOccuring", 1 },
            { "trayEmpty", 0 },
            { "outputBinFullWarning", 0 },
            { "outputBinFullOpened", 0 },
            { "firmwareUpgrade", 0 }
        };

        /// <summary>
        /// The three status strings are looked up through the service locator when the instance is
        /// created. Field initializers run before any constructor body, so strError already holds
        /// its localized text when both constructors force the initial error status. strSuccess,
        /// strWarning and strError pair with the Ready, SleepMode and NotReady outcomes at the end
        /// of Refresh.
        /// </summary>
        [XmlIgnore]
        private string strSuccess = Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>().GetStringNames("litPrinterStatOkLowerCase");

        /// <summary>
        /// Shown as a warning when Refresh ends in SleepMode.
        /// </summary>
        [XmlIgnore]
        private string strWarning = Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>().GetStringNames("litPrinterSleepLowerCase");            

        [XmlIgnore]
        private string strError = Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>().GetStringNames("litPrinterNotAvailable");            
        
        /// <summary>
        /// Each instance owns its own capsule-type helper. MakeFiboContent sets its configuration
        /// type and reinitializes it with the current identity values on every call, so settings
        /// from an earlier call are replaced.
        /// </summary>
        [XmlIgnore]
        private IFiboHelper fiboHelper = NFiboHelper.GetHelper(FiboHelperType.Capsule);
         
        /// <summary>
        /// Stores the printer content
        /// </summary>
        [XmlIgnore]
        private string content = string.Empty;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DevicePrinterHostIO" /> class
        /// </summary>
        public DevicePrinterHostIO()
        {
            // This parameterless form leaves devinfo null. ConnectionTargetName, Refresh, the HTTP
            // helpers, UpdateConnectionInfo and the printhead maintenance calls all read devinfo,
            // so they need an instance built with a device. Identity strings start empty and the
            // status starts as NotReady with the error text.
            this.devinfo = null;
            DriverName = string.Empty;
            this.FWVersion = string.Empty;
            this.Model = string.Empty;
            this.ProductNumber = string.Empty;
            this.CurrentConnectionStatus = ConnectionStatus.NotReady;
            this.SerialNumber = string.Empty;
            this.ForceStatus(new Notification(strError, Severity.Error));
            // Alert settings are looked up with the empty driver name and no printer
            // configuration, since neither is known in this constructor.
            AlertManagerInfo.Settings = ConfigurationManager.Instance.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting(DriverName, null);
        }
               
        /// <summary>
        /// Initializes a new instance of the <see cref="DevicePrinterHostIO" /> class
        /// </summary>
        /// <param name="device">HostIO device</param>
        /// <param name="printerSKU">Printer SKU description</param>
        /// <param name="colorCenterManager">The Color center manager.</param>
        [CLSCompliant(false)]
        public DevicePrinterHostIO(DeviceInfo device, PrinterSKUConf printerSKU, INorsaVelManager colorCenterManager)
            : base(printerSKU, colorCenterManager)
        {
            // With a device, the connection fields and identity come from the discovered device.
            // Without one, only the model name is available, taken from the SKU, so printerSKU
            // must not be null in that case.
            if (device != null)
            {
                // get device connection address
                DeviceDiscoveryNetInfo networkInfo = AddressParser.ConfigureConnectionValues(AddressParser.GetPreferentialConnectionAddress(device));
                // The preferred address is chosen and parsed once here. UpdateConnectionInfo
                // repeats the same two calls when the address list changes, so both places must
                // stay in step.
                this.ConnectionString = networkInfo.ConnectionString;
                this.InfoConnectionType = networkInfo.InfoConnectionType;
                this.NetworkConnection = networkInfo.NetworkConnection;
                this.HostName = networkInfo.HostName;

                // devinfo is kept for later calls: ConnectionTargetName, the HTTP client setup,
                // the Context built by Refresh and the printhead maintenance helpers all read its
                // AddressList.
                this.devinfo = device;
                DriverName = device.DisplayName;
                this.FWVersion = device.FWVersion;
                this.Model = device.Model;
                this.SerialNumber = device.SerialNumber;
            }
            else
            {
                DriverName = string.Empty;
                this.Model = printerSKU.SKUPrinterName;
            }

            // The product number stays empty until UpdateInfo reads it from the printer. The
            // instance starts NotReady with the error notification until a Refresh reports
            // otherwise.
            this.ProductNumber = string.Empty;
            this.CurrentConnectionStatus = ConnectionStatus.NotReady;
            this.ForceStatus(new Notification(strError, Severity.Error));

            // Settings are fetched after DriverName is assigned above because the lookup is keyed
            // by it; moving this line earlier would look up the empty name instead.
            AlertManagerInfo.Settings = ConfigurationManager.Instance.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting(DriverName, this.PrinterConfiguration);
            if (colorCenterManager != null)
            {
                // Color center services are registered only when a manager was passed; a null
                // manager skips registration entirely.
                this.RegisterColorCenterServices();
            }
        }

        /// <summary>
        /// Gets a connection target name
        /// </summary>
        /// <value>a connection target name</value>
        [XmlIgnore]
        protected string ConnectionTargetName
        {
            get
            {
                // The first address is the one used for every HTTP request in this class. An empty
                // list gives an empty name rather than an exception, but devinfo itself must be
                // set.
                if (this.devinfo.AddressList.Count < 1)
                {
                    return string.Empty;
                }

                return this.devinfo.AddressList[0].Name;
            }
        }

        /// <summary>
        /// Helper Method to translate the Blueprintbox inks name for short names
        /// </summary>
        /// <param name="inkName"> Ink name reported by trinity </param>
        /// <returns>A shortName for the Ink object </returns>
        private static string ParserToShortName(string inkName)
        {
            // Maps the two blueprint ink names to fixed short codes and passes any other name
            // through unchanged. For example, "BluePrintCyan" becomes "B2" and "Cyan" stays
            // "Cyan". The comparison is exact and case-sensitive, so "blueprintcyan" is not
            // shortened.
            string shortName = string.Empty;

            if (inkName == "BluePrintMagenta")
            {
                shortName = "B1";
            }
            else if (inkName == "BluePrintCyan")
            {
                shortName = "B2";
            }
            else
            {
                shortName = inkName;
            }

            return shortName;
        }

        /// <summary>
        /// Helper method to set the order of the ink.
        /// </summary>
        /// <param name="inkOrder">Ink order</param>
        /// <param name="isNiagaraBlueprinter">Niagara blueprinter flag</param>
        /// <returns>Order of the ink.</returns>
        private static int ParserToInkOrder(int inkOrder, bool isNiagaraBlueprinter)
        {
            int finalInkOrder = 0;
            // Each map entry equals its index, so inkOrderMap[n] is simply n. The map only names
            // the groups listed in the trailing note.
            int[] inkOrderMap = { 0, 1, 2, 3, 4 };  // 0 -> Unknown, 1 -> Primary, 2 -> Secondary, 3 -> Blueprint 1, 4 -> Blueprint 2
            // Folds the printer's ink positions 1 to 8 into groups. Positions 1, 2 and 4 become 1,
            // and 6 and 8 become 2, whatever the flag. Positions 3, 5 and 7 depend on the flag:
            // with it they become 2, 3 and 4; without it they become 1, 2 and 2. Any other value,
            // including 0, negatives and values above 8, is returned unchanged. Example: inkOrder
            // 5 on a flagged model gives inkOrderMap[3], which is 3.
            switch (inkOrder)
            {
                case 1:
                    finalInkOrder = inkOrderMap[1];
                    break;
                case 2:
                    finalInkOrder = inkOrderMap[1];
                    break;
                case 3:
                    finalInkOrder = isNiagaraBlueprinter ? inkOrderMap[2] : inkOrderMap[1];
                    break;
                case 4:
                    finalInkOrder = inkOrderMap[1];
                    break;
                case 5:
                    finalInkOrder = isNiagaraBlueprinter ? inkOrderMap[3] : inkOrderMap[2];
                    break;
                case 6:
                    finalInkOrder = inkOrderMap[2];
                    break;
                case 7:
                    finalInkOrder = isNiagaraBlueprinter ? inkOrderMap[4] : inkOrderMap[2];
                    break;
                case 8:
                    finalInkOrder = inkOrderMap[2];
                    break;
                default:
                    finalInkOrder = inkOrder;
                    break;
            }

            return finalInkOrder;
        }

        /// <summary>
        /// Gets the string to show as alert description.
        /// </summary>
        /// <param name="alert">Printer alert.</param>
        /// <returns>String representation of the alert description.</returns>
        [CLSCompliant(false)]
        public string GetAlertDescription(PrinterAlert alert)
        {
            // The description stays empty unless the alert id is a key of
            // descriptionAlertsCollection. Ids outside that table, a null alert and a null or
            // empty id all give the empty string.
            string alertDescription = string.Empty;
            if (alert != null && !string.IsNullOrEmpty(alert.AlertId) && this.descriptionAlertsCollection.ContainsKey(alert.AlertId))
            {
                // Printhead alerts on an alerts view of exactly type AlertsViewConfPageWide are
                // described by their index alone, formatted without culture; for example, index 3
                // gives "3". The exact type comparison means a subclass of that view type does not
                // match this branch.
                if (this.PrinterConfiguration.UIConf.AlertsView.GetType().Equals(typeof(AlertsViewConfPageWide)) && (alert.Description.Type == "printhead"))
                {
                    alertDescription = alert.Description.Index.ToString(CultureInfo.InvariantCulture);
                }
                else if (this.PrinterConfiguration.UIConf.AlertsView.GetType().Equals(typeof(AlertsViewConfPageWide)) && (alert.Description.Type == "ink"))
                {
                    // The flag is true only when the model name exactly matches one of the six
                    // listed names. It changes how ParserToInkOrder groups ink positions 3, 5 and
                    // 7.
                    bool isNiagaraBlueprinter = (this.PrinterConfiguration.ModelName == "HP PageWide XL 5000 Blueprinter") || (this.PrinterConfiguration.ModelName == "HP PageWide XL 5000PS Blueprinter") || (this.PrinterConfiguration.ModelName == "HP PageWide XL 5100 MFP Blueprinter") || (this.PrinterConfiguration.ModelName == "HP PageWide XL 5100PS MFP Blueprinter") || (this.PrinterConfiguration.ModelName == "HP PageWide XL 8000 Blueprinter") || (this.PrinterConfiguration.ModelName == "HP PageWide XL 8000PS Blueprinter") ? true : false;
                    // Example: name "BluePrintMagenta" with index 5 on a flagged model gives "B1
                    // 3"; on an unflagged model it gives "B1 2".
                    alertDescription = DevicePrinterHostIO.ParserInkBlueprintToShortNameAndOrder(alert.Description.Index, alert.Description.Name, isNiagaraBlueprinter);
                }
                else
                {
                    // Outside those two cases, the table value decides: 0 describes the alert by
                    // its description type, and 1 by its description name. A "Firmware" type is
                    // replaced by FWUpgradeVM.ModelTagToDisplay; this is how the firmwareUpgrade
                    // alert built in UpdateHostIoAlerts gets its text. A value of 0 with a null
                    // type falls back to the name.
                    if (this.descriptionAlertsCollection[alert.AlertId] == 0 && alert.Description.Type != null)
                    {
                        alertDescription = alert.Description.Type == "Firmware" ? FWUpgradeVM.ModelTagToDisplay : alert.Description.Type;
                    }
                    else
                    {
                        alertDescription = alert.Description.Name;
                    }
                }
            }

            // The name or type read above can be null. Callers compare the result with
            // string.Empty, so null is turned into the empty string here.
            if (alertDescription == null)
            {
                alertDescription = string.Empty;
            }

            return alertDescription;
        }

        /// <summary>
        /// Filters the PrinterAlerts that are not included in the configuration file
        /// </summary>
        /// <param name="alertsList">Unfiltered PrinterAlert collection.</param>
        /// <returns>Filtered PrinterAlert collection.</returns>
        public ICollection<PrinterAlert> FilterAllowedAlerts(ICollection<PrinterAlert> alertsList)
        {
            // A new collection is always returned, so a null input yields an empty collection
            // rather than null. Alerts keep their order and duplicates pass through. An id the
            // SKU's alert view does not know is dropped and logged as a warning.
            ICollection<PrinterAlert> result = new Collection<PrinterAlert>();

            if (alertsList != null)
            {
                foreach (PrinterAlert printerAlert in alertsList)
                {
                    if (this.PrinterConfiguration.UIConf.AlertsView.ContainsKeyAlert(printerAlert.AlertId))
                    {
                        result.Add(printerAlert);
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Warn(printerAlert.AlertId + " is not contained in Table alerts for this SKU.");
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Disposes the object resources
        /// </summary>
        /// <param name="disposing">True if this method is called from Dispose</param>
        [SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose", Justification = "There is no need to call base method. We are overriding it.")]
        protected override void Dispose(bool disposing)
        {
            // The disposedHostIo flag lets the base dispose run at most once however often Dispose
            // is called. It is set before the base call, so a throw from the base still counts as
            // disposed. Both debug lines are logged on every call, including repeats.
            HPDesignjetUtilityLogger.Logger.Debug("<****_***> starting Dispose method (DevicePrinterHostIO) for " + DriverName + ".");
            if (!this.disposedHostIo)
            {
                this.disposedHostIo = true;
                base.Dispose(disposing);
            }
            HPDesignjetUtilityLogger.Logger.Debug("<****_***> ending Dispose method (DevicePrinterHostIO) for " + DriverName + ".");
        }

        /// <summary>
        /// Updates the Media in the <paramref name="ctxt" /> object
        /// </summary>
        /// <param name="ctxt">HostIO Context object</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "ctxt", Justification = "Just Temporary...")]
        private void UpdateMedia(ref Context ctxt)
        {
            // ctxt is passed by ref but never reassigned here or in the other context-based update
            // steps, so one context serves every step of a single Refresh.
            HPDesignjetUtilityLogger.Logger.Info(" <***_**>  BEGIN UpdateMedia calling GetPrinterMediaStatus for " + DriverName);
          
            ICollection<MediaPathStatus> mediaData = null;

            int retryNumber = 0;
            bool retryFlag = false;
            // Tries up to three times and treats an empty list like no answer. Example: a first
            // call returning null and a second returning two paths ends with retryNumber 2 and
            // retryFlag false. Three empty answers end with retryNumber 3 and retryFlag true, so a
            // true retryFlag after the loop implies three attempts.
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetPrinterMediaStatus  for " + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                mediaData = ctxt.GetPrinterMediaStatus();
                if ((mediaData == null) || (mediaData.Count == 0))
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve PrinterMediaStatus information for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    retryFlag = false;
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<*****FAIL_RETRIES*****> getting PrinterMediaStatus for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
            }

            // Medias is cleared and rebuilt only from a non-empty answer. A failed read therefore
            // keeps the previously known media instead of emptying the list.
            if ((mediaData != null) && (mediaData.Count != 0))
            {
                this.Medias.Clear();
                foreach (MediaPathStatus mps in mediaData)
                {
                    this.Medias.Add(PrinterMedia.FromMediaPathStatus(mps));
                }

                HPDesignjetUtilityLogger.Logger.Info(" <***_**>  SUCCESS GET MEDIAS: END UpdateMedia for " + DriverName);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error(" <***_**>NO GET MEDIAS: calling GetPrinterMediaStatus for " + DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_*****>  END GetPrinterMediaStatus for " + DriverName);
        }

        /// <summary>
        /// Creates an HTTP client object
        /// </summary>
        /// <param name="port">HTTP port</param>
        /// <returns>An instance of the HTTP client object</returns>
        private HTTPClient CreateHTTPClient(int port = 8080)
        {
            // The client takes its connection type from the first address of devinfo, so an empty
            // address list throws here. If configuring the client throws, the client is disposed
            // before the exception is rethrown. On success the caller owns the client, and every
            // caller in this class wraps it in a using block. The port defaults to 8080;
            // GetXDMTree passes 80.
            HTTPClient client = null;
            try
            {
                client = new HTTPClient(port);
                if (client != null)
                {
                    client.SetConnectionType(this.devinfo.AddressList[0].Type);
                    client.SetUserAgent(ConfigurationManager.ApplicationName);
                }

                return client;
            }
            catch
            {
                // dispose of managed resources if an exception occurs before the object
                // is returned
                if (client != null)
                {
                    client.Dispose();
                }

                throw;
            }
        }

        /// <summary>
        /// Updates Supplies in the <paramref name="ctxt" /> object for SNMP.
        /// </summary>
        private void UpdateSupplies()
        {
            HPDesignjetUtilityLogger.Logger.Info("<***_***> BEGIN Querying Consumable Information for" + DriverName);
            using (HTTPClient client = this.CreateHTTPClient(8080))
            {
                int numberOfRetries = 0;
                bool retry = false;
                
                client.SetTimeout(3000000);
                HPDesignjetUtilityLogger.Logger.Info("<***_***> Supplies: Getting...." + DriverName + " ..... /DevMgmt/ConsumableConfigDyn.xml");
                do
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<***_***> Supplies: Getting...." + DriverName + "   Retry--->" + numberOfRetries.ToString(CultureInfo.InvariantCulture));
                    string strSupplies = client.SendCommand("GET", this.ConnectionTargetName, "/DevMgmt/ConsumableConfigDyn.xml");
                    if (!string.IsNullOrEmpty(strSupplies))
                    {
                        SuppliesManager supplyManager = new SuppliesManager();
                        supplyManager.ParseXmlTree(strSupplies);
                        HPDesignjetUtilityLogger.Logger.Info("<***_***> Supplies:/DevMgmt/ConsumableConfigDyn.xml response Parsed");

                        if (supplyManager.CountSuppliesNumber() == 0)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("<***_***> Supplies Empty after ParseXmlTree response for " + DriverName);
                            retry = true;
                        }
                        else
                        {
                            this.Inks = supplyManager.UpdateInks();
                            this.Printheads = supplyManager.UpdatePrintheads();
                            retry = false;
                        }
                    }
                    else
                    {
                        retry = true;
                        HPDesignjetUtilityLogger.Logger.Error("<***_***> Supplies: Empty response from device for" + DriverName);
                    }

                    numberOfRetries++;
                }
                while (retry && numberOfRetries < 3);

                if (retry && numberOfRetries == 3)
                {
                    HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting SUPPLIES for" + DriverName + "  Retry--->" + numberOfRetries.ToString(CultureInfo.InvariantCulture));
                    return;
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Info(" <***_***>  SUCCESS GET SUPPLIES:  for " + DriverName);
                }
            }
         
            if (Inks.Count == 0)
            {
                HPDesignjetUtilityLogger.Logger.Error("<***_***> Inks information is missing!!! for" + DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info("<***_***> END Querying Consumable Information for" + DriverName);
        }
        
        /// <summary>
        /// Updates Alerts in the <paramref name="ctxt" /> object
        /// </summary>
        /// <param name="ctxt">HostIO Context object</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch generic exception to catch several undetermined problems")]
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "ex", Justification = "revised")]
        private void UpdateAlerts(ref Context ctxt)
        {           
            // Both lists start empty and are filled by exactly one of the two readers below. A
            // pass that reads nothing therefore replaces the previous alerts with empty lists
            // rather than keeping them.
            List<Alert> finalAlertList = new List<Alert>();
            // Control the actuallist of notifications as the value to return to IPC in case refresh returned -1
            List<AlertNotification> finalNotificationList = new List<AlertNotification>();

            // SNMP-mode printers have their alerts read from an XDM web page over HTTP; every
            // other communication mode asks the HostIO context.
            if (this.PrinterConfiguration.PrinterCommunicationMode != CommunicationMode.SNMP)
            {                
                UpdateHostIoAlerts(ctxt, ref finalNotificationList, ref finalAlertList);
            }
            else
            {
                UpdateXDMAlerts(ref finalNotificationList, ref finalAlertList);
            }
            
            // Alerts receives only the notification list, while the alert manager receives the
            // fuller alert list, which also holds the per-job entries. List.Sort orders the alerts
            // with Alert's default comparer before they are handed over.
            Alerts = finalNotificationList;
            finalAlertList.Sort();
            
            this.AlertManagerInfo.Refresh(finalAlertList, this);  
        }

        /// <summary>
        /// Fills the two lists from the HostIO context's alerts. Only a null answer is retried, up
        /// to three calls; an empty collection counts as success and means no alerts. The ref lists
        /// are only appended to, never reassigned, so the caller's lists receive every entry.
        /// </summary>
        private void UpdateHostIoAlerts(Context ctxt, ref List<AlertNotification> finalNotificationList, ref List<Alert> finalAlertList)
        {                        
            int retryNumber = 0;
            bool retryFlag = false;
            ICollection<PrinterAlert> alertsList = null;

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<***_*> Getting PrinterAlerts...." + DriverName + "   Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                alertsList = ctxt.GetPrinterAlerts();
                if (alertsList == null)
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<***_*> Getting PrinterAlerts: " + DriverName + "   Unable to retrieve printer Alerts");
                }
                else
                {
                    retryFlag = false;
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting PrinterAlerts for" + DriverName + "  from Trinity failed.");
                // After three null answers, the alerts are read from the product status tree over
                // HTTP instead. If that also returns null, alertsList stays null and only a
                // firmware alert, when needed, can still be reported.
                alertsList = UpdateAlertsDirectFromPU();
            }

            // Fw upgrade needed alert
            if (FWUpgradeVM.IsFWUpgradeNeeded(this))
            {
                // A synthetic alert is added when a firmware upgrade is needed, even when no
                // alerts could be read, by creating the collection first. Its id maps to 0 in
                // descriptionAlertsCollection and its type is "Firmware", so GetAlertDescription
                // gives it FWUpgradeVM.ModelTagToDisplay. It still has to pass FilterAllowedAlerts
                // like any other alert.
                PrinterAlert firmwareAlert = new PrinterAlert();

                // set values for the fw upgrade alert
                firmwareAlert.AlertId = "firmwareUpgrade";
                firmwareAlert.Severity = PrinterAlertSeverity.Error;
                firmwareAlert.Description.Type = "Firmware";

                if (alertsList == null)
                {
                    alertsList = new Collection<PrinterAlert>();
                }

                alertsList.Add(firmwareAlert);
            }

            if (alertsList != null)
            {
                // Job details are parsed lazily. The flag makes the first job alert of this pass
                // trigger one HTTP fetch and parse of the product status tree, and later job
                // alerts reuse what JobsUUIDManager holds.
                bool jobLoadObtained = true;

                foreach (PrinterAlert printerAlert in this.FilterAllowedAlerts(alertsList))
                {
                    AlertDetailValue alertType = Utils.AlertsMapping.LoadAlertDetailsValues(printerAlert.AlertId, printerAlert.Description.Type, this.PrinterConfiguration);
                    // Warning is the default, so any severity value other than the four handled
                    // cases is shown as a warning. Critical and Error both become Error.
                    Severity severityLevel = Severity.Warning;

                    switch (printerAlert.Severity)
                    {
                        case PrinterAlertSeverity.Critical:
                        case PrinterAlertSeverity.Error:
                            severityLevel = Severity.Error;
                            break;
                        case PrinterAlertSeverity.Warning:
                            severityLevel = Severity.Warning;
                            break;
                        case PrinterAlertSeverity.Info:
                            severityLevel = Severity.Info;
                            break;
                    }

                    if (printerAlert.AlertId == "jobFinished" || printerAlert.AlertId == "jobOnHold")
                    {
                        if (jobLoadObtained)
                        {
                            JobsUUIDManager.ParseJobsAlerts(this.JobsAlertsTree);
                            jobLoadObtained = false;
                        }

                        // Each job alert expands into one entry per job listed for that id, with
                        // the file name wrapped in double quotes as the description. For example,
                        // plan.pdf is passed as "plan.pdf" including the quote characters. These
                        // entries go only to finalAlertList, not to the notification list that
                        // becomes Alerts.
                        foreach (JobUUIDAlert jobAlert in JobsUUIDManager.GetJobsAlerts(printerAlert.AlertId))
                        {
                            string jobName = '"' + jobAlert.FileName + '"';
                            AlertNotification alertNotificacion = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(printerAlert.AlertId, alertType), jobName, severityLevel, Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>(), this.PrinterConfiguration);
                            if (alertNotificacion != null)
                            {
                                finalAlertList.Add(new Alert(alertNotificacion, printerAlert));
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("Alert notification is null.");
                            }
                        }
                    }
                    else if ((printerAlert.AlertId == "trayEmpty") && (alertType == AlertDetailValue.PaperPath))
                    {
                        // A trayEmpty alert classified as PaperPath is reported only when its
                        // description is empty. trayEmpty maps to 0 in the description table, so
                        // outside the printhead and ink view cases this needs an empty or null
                        // description type and a null or empty name. With a non-empty description,
                        // the alert is left out of both lists.
                        if (string.Compare(this.GetAlertDescription(printerAlert), string.Empty, StringComparison.CurrentCulture) == 0)
                        {
                            AlertNotification alertNotificacion = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(printerAlert.AlertId, alertType), this.GetAlertDescription(printerAlert), severityLevel, Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>(), this.PrinterConfiguration);
                            if (alertNotificacion != null)
                            {
                                finalNotificationList.Add(alertNotificacion);
                                finalAlertList.Add(new Alert(alertNotificacion, printerAlert));
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("Alert notification is null");
                            }
                        }
                    }
                    else
                    {
                        // All remaining alerts are translated with their GetAlertDescription text.
                        // When the translator returns a notification, the alert goes into both
                        // lists; a null result is logged and the alert is skipped.
                        AlertNotification alertNotificacion = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(printerAlert.AlertId, alertType), this.GetAlertDescription(printerAlert), severityLevel, Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>(), this.PrinterConfiguration);
                        if (alertNotificacion != null)
                        {
                            finalNotificationList.Add(alertNotificacion);
                            finalAlertList.Add(new Alert(alertNotificacion, printerAlert));
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Error("Alert notification is null");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates Configuration in the <paramref name="ctxt" /> object
        /// </summary>
        /// <param name="ctxt">HostIO Context object</param>
        /// <returns>True if any error ocurred while updating the information, false otherwise.</returns>
        private bool UpdateInfo(ref Context ctxt)
        {          
            // Up to three calls are made, retrying only on a null answer. The return value is true
            // only when all three failed; Refresh does not use it. On success the identity fields
            // are overwritten, which also changes Identifier, since Identifier returns
            // SerialNumber.
            int retryNumber = 0;
            bool retryFlag = false;
            PrinterInfo printerConfig = null;
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****> calling GetPrinterInfo information for " + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                printerConfig = ctxt.GetPrinterInfo();
                if (printerConfig == null)
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<****> Unable to retrieve printer information for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    retryFlag = false;
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting PrinterInfo for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
            }

            if (printerConfig != null)
            {
                this.ProductNumber = printerConfig.ProductNumber;
                this.SerialNumber = printerConfig.SerialNumber;
                this.FWVersion = printerConfig.FWVersion;
                HPDesignjetUtilityLogger.Logger.Error("<****> SUCCESS getting printer information for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
            }

            return retryFlag;
        }
        
        /// <summary>
        /// Updates the printer status in the <paramref name="ctxt" /> object
        /// </summary>
        /// <param name="ctxt">HostIO Context object</param>
        /// <param name="currentConnectionStatus">Current connection status</param>
        /// <returns>True if any error ocurred while updating the information, false otherwise.</returns>
        private bool UpdateStatus(ref Context ctxt, ref ConnectionStatus currentConnectionStatus)
        {
            // The connection status and the status list are reset before any call. A failed read
            // therefore leaves PrinterStatusList empty and the status NotReady, and Refresh then
            // skips every other update step.
            currentConnectionStatus = ConnectionStatus.NotReady;
            this.PrinterStatusList.Clear();
            int retryNumber = 0;
            bool retryFlag = false;
            ICollection<HostIO.PrinterStatus> statusData = null;
            HPDesignjetUtilityLogger.Logger.Info(" <****_***>  BEGIN UpdateStatus for " + DriverName);
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetPrinterStatus  for " + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                // Only a null answer is retried. An empty collection ends the loop but still
                // leaves the printer NotReady below.
                statusData = ctxt.GetPrinterStatus();
                if (statusData == null)
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve printer status information for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    retryFlag = false;
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting PrinterStatus for" + DriverName + "  from Trinity failed.");
                // After three null answers, the status is read from the product status tree over
                // HTTP. retryFlag is not reset by this, so the method still returns true even when
                // the fallback supplies statuses and the printer becomes Ready; Refresh then
                // returns false for that pass.
                statusData = UpdateStatusDirectFromPU();
            }            

            if (statusData != null && statusData.Count != 0)
            {
                // Any non-empty answer makes the printer Ready. One Idle entry on a SKU with sleep
                // mode switches the status to SleepMode, and no later entry switches it back. For
                // example, a busy entry followed by an Idle entry ends in SleepMode.
                currentConnectionStatus = ConnectionStatus.Ready;

                foreach (HostIO.PrinterStatus printerstatus in statusData)
                {
                    this.PrinterStatusList.Add(PrinterStatus.FromHostIOPrinterStatus(printerstatus));
                    if (printerstatus.State == HostIO.PrinterStatusState.Idle && this.PrinterConfiguration.SleepModeAvailable)
                    {
                        currentConnectionStatus = ConnectionStatus.SleepMode;
                    }
                }

                HPDesignjetUtilityLogger.Logger.Info(" <****_***>  SUCCESS GET STATUS: END UpdateStatus for " + DriverName);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error(" <****_***>NO GET STATUS: calling GetPrinteStatus for " + DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_***>  END UpdateStatus for " + DriverName);

            return retryFlag;
        }

        /// <summary>
        /// Updates the outputbin status in  <paramref name="ctxt" /> object for HostIO
        /// </summary>
        /// <param name="ctxt">HostIO Context object</param>
        private void UpdateOutputBin(ref Context ctxt)
        {
            int retryNumber = 0;
            bool retryFlag = false;
            ICollection<HostIO.PrinterOutputBinStatus> outputData = null;
            HPDesignjetUtilityLogger.Logger.Info(" <****_*****>  BEGIN Update OutputBinStatus for " + DriverName);
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_*****> calling OutputBinStatus  for " + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                outputData = ctxt.GetPrinterOutputBinStatus();
                if (outputData == null)
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<****_*****> Unable to retrieve printer OutputBin status information for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    retryFlag = false;
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting OutputBinStatus for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
            }
                       
            if (outputData != null)
            {
                if (outputData.Count != 0)
                {
                    this.OutputBins.Clear();

                    foreach (HostIO.PrinterOutputBinStatus outputBin in outputData)
                    {
                        this.OutputBins.Add(PrinterOutputBinStatus.FromHostIOPrinterOutputBinStatus(outputBin));
                    }

                    HPDesignjetUtilityLogger.Logger.Info(" <****_*****>  SUCCESS GET  OUTPUT BIN STATUS: END Update OutputBinStatus for " + DriverName);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error(" <****_*****>NO GET OUTPUT BIN STATUS: calling GetPrinterOutputBinStatus for " + DriverName);
                }
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_*****>  END UpdateStatus for " + DriverName);
        }
        
        /// <summary>
        /// Updates Supplies in the <paramref name="ctxt" /> object for HostIO.
        /// </summary>
        /// <param name="ctxt">HostIO Context object</param>
        private void UpdateSuppliesFromTrinity(ref Context ctxt) 
        {
            // Reads the ink system status from the context with up to three tries, retrying only
            // on null. Inks, printheads and ink system kits are then replaced independently. Each
            // list is cleared and rebuilt only when its part of the answer is non-empty, so a
            // partial answer updates some lists and keeps the others as they were.
            int retryNumber = 0;
            bool retryFlag = false;
            InkSystemStatus inkData = null;
            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  BEGIN Update SUPPLIES for " + DriverName);
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_******> calling GetPrinterInkSystemStatus  for " + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                inkData = ctxt.GetPrinterInkSystemStatus();
                if (inkData == null)
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<****_******> Unable to retrieve printerInkSystemStatus information for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    retryFlag = false;
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES*****> getting GetPrinterInkSystemStatus for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
            }

            if (inkData != null)
            {
                if (inkData.Cartridges != null && (inkData.Cartridges.Count != 0))
                {
                    this.Inks.Clear();

                    foreach (Cartridge ink in inkData.Cartridges)
                    {
                        // Ink conversion depends on the SKU's SkuIsSirius flag, and printhead
                        // conversion depends on the communication mode. Both values come from
                        // PrinterConfiguration rather than from the printer's answer.
                        this.Inks.Add(SuppliesManager.FromHostIOink(ink, this.PrinterConfiguration.SkuIsSirius));
                    }

                    HPDesignjetUtilityLogger.Logger.Info(" <****_******>  SUCCESS GetPrinterInkSystemStatus (inks): END Update Inks for " + DriverName);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error(" <****_******>NO GET INKS STATUS: calling GetPrinterInkSystemStatus for " + DriverName);
                }

                if (inkData.Printheads != null && (inkData.Printheads.Count != 0))
                {
                    this.Printheads.Clear();

                    foreach (HostIO.Printhead printheadItem in inkData.Printheads)
                    {
                        this.Printheads.Add(SuppliesManager.FromHostIOPrinthead(printheadItem, this.PrinterConfiguration.PrinterCommunicationMode));
                    }

                    HPDesignjetUtilityLogger.Logger.Info(" <****_******>  SUCCESS GetPrinterInkSystemStatus (printheads): END Update Printheads for " + DriverName);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error(" <****_******>NO GET PrintHead STATUS: calling GetPrinterInkSystemStatus for " + DriverName);
                }

                if (inkData.InkSysKits != null && (inkData.InkSysKits.Count != 0))
                {
                    this.InkSysKits.Clear();

                    foreach (HostIO.InkSysKit inkSysKit in inkData.InkSysKits)
                    {
                        this.InkSysKits.Add(SuppliesManager.FromHostIOinkSysKit(inkSysKit));
                    }

                    HPDesignjetUtilityLogger.Logger.Info(" <****_******>  SUCCESS GetPrinterInkSystemStatus (inkSysKit): END Update Printheads for " + DriverName);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error(" <****_******>NO GET PrintHead STATUS: calling GetPrinterInkSystemStatus for " + DriverName);
                }
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  END UpdateTrinitySupplies for " + DriverName);
        }

        /// <summary>
        /// Updates the output bin status in memory object.
        /// </summary>
        private void UpdateOutputBinDirectFromPU()
        {
            HPDesignjetUtilityLogger.Logger.Info(" <*****_*****>  BEGIN Update OutputBinStatus (directly from PU) for " + DriverName);
            // Output bins are always read over HTTP from the media handling tree rather than
            // through the context. An empty response or a parse with no bins is retried, up to
            // three attempts. On success OutputBins is replaced by the parsed list; after three
            // failures the method returns early and the previous bins stay.
            using (HTTPClient client = this.CreateHTTPClient(8080))
            {
                int numberOfRetries = 0;
                bool retry = false;
                client.SetTimeout(3000000);
                HPDesignjetUtilityLogger.Logger.Info("<*****_*****> OutputBinFromPU: Getting...." + DriverName + " ..... /DevMgmt/MediaHandlingDyn.xml");
                do
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<*****_*****> OutputBinFromPU:: Getting...." + DriverName + "   Retry--->" + numberOfRetries.ToString(CultureInfo.InvariantCulture));
                    string strOutputBins = client.SendCommand("GET", this.ConnectionTargetName, "/DevMgmt/MediaHandlingDyn.xml");
                    if (!string.IsNullOrEmpty(strOutputBins))
                    {
                        OutputBinsManager outputManager = new OutputBinsManager();
                        outputManager.ParseXmlTree(strOutputBins);
                        HPDesignjetUtilityLogger.Logger.Info("<*****_*****> OutputBinFromPU:/DevMgmt/MediaHandlingDyn.xml response Parsed");

                        if (outputManager.CountOutputBinNumber() == 0)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("<*****_*****> OutputBinFromPU:OutputBins Empty after ParseXmlTree response for " + DriverName);
                            retry = true;
                        }
                        else
                        {
                            this.OutputBins = outputManager.UpdateOutputBins();
                            retry = false;
                        }
                    }
                    else
                    {
                        retry = true;
                        HPDesignjetUtilityLogger.Logger.Error("<***_***> Supplies: Empty response from device for" + DriverName);
                    }

                    numberOfRetries++;
                }
                while (retry && numberOfRetries < 3);

                if (retry && numberOfRetries == 3)
                {
                    HPDesignjetUtilityLogger.Logger.Error("<*****_*****> OutputBinFromPU:<****FAIL_RETRIES****> getting OutputBins for" + DriverName + "  Retry--->" + numberOfRetries.ToString(CultureInfo.InvariantCulture));
                    return;
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Info(" <*****_*****> OutputBinFromPU: SUCCESS GET OutputBins for " + DriverName);
                }
            }

            if (this.Inks.Count == 0)
            {
                HPDesignjetUtilityLogger.Logger.Error("<*****_*****> OutputBinFromPU: OutputBin information is missing!!! for" + DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info("<*****_*****> OutputBinFromPU: END Querying Consumable Information for" + DriverName);            
        }

        /// <summary>
        /// Updates the printer status obtained directly from Photoplus and also saves.
        /// </summary>
        /// <returns>Printer status collection from Photoplus</returns>
        private ICollection<HostIO.PrinterStatus> UpdateStatusDirectFromPU() 
        {
            // A new PrinterStatusManager is made for each of up to three attempts, each reading
            // from the first address name. Only null is retried, so an empty collection is
            // returned as it is. After three failures the method returns null, which UpdateStatus
            // treats like an empty answer.
            ICollection <HostIO.PrinterStatus> outStatus = null;
            HPDesignjetUtilityLogger.Logger.Debug(" <*****_*****>  BEGIN Update PrinterStatus (directly from PU) for " + DriverName);       

            //// retrieve the PrinterStatus from the product status tree of the ProductStatus
            int numberOfRetries = 0;
            bool retry = false;
            HPDesignjetUtilityLogger.Logger.Info("<*****_*****> PrinterStatusFromPU: Getting...." + DriverName + " ..... /DevMgmt/ProductStatusDyn.xml");
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<*****_*****> PrinterStatusFromPU:: Getting...." + DriverName + "   Retry--->" + numberOfRetries.ToString(CultureInfo.InvariantCulture));                
                PrinterStatusManager printerStatusManagerDirectPU = new PrinterStatusManager();
                outStatus = printerStatusManagerDirectPU.GetPrinterStatusFromXml(this.ConnectionTargetName);
                if (outStatus != null)
                {
                    retry = false;
                    HPDesignjetUtilityLogger.Logger.Info("<*****_*****> PrinterStatusFromPU:/DevMgmt/ProductStatusDyn.xml response parsed.");
                }
                else
                {
                    retry = true;
                    HPDesignjetUtilityLogger.Logger.Error("<***_***> PrinterStatusFromPU: No response from device for" + DriverName);
                }

                numberOfRetries++;
            }
            while (retry && numberOfRetries < 3);

            if (retry && numberOfRetries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<*****_*****> PrinterStatusFromPU:<****FAIL_RETRIES****> getting PrinterStatus for" + DriverName);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info(" <*****_*****> PrinterStatusFromPU: SUCCESS GET PrinterStatus for " + DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Debug("<*****_*****> PrinterStatusFromPU: END Querying PrinterStatus Information for" + DriverName);
            return outStatus;
        }

         /// <summary>
        /// Updates the printer alerts obtained directly from Photoplus and also saves.
        /// </summary>
        /// <returns>Printer status collection from Photoplus</returns>
        private ICollection<PrinterAlert> UpdateAlertsDirectFromPU() 
        {
            // Works like UpdateStatusDirectFromPU but for alerts: up to three attempts, retrying
            // only on null. After three failures it returns null; an empty collection ends the
            // retries and means no alerts.
            ICollection <PrinterAlert> outAlerts = null;
            HPDesignjetUtilityLogger.Logger.Debug(" <*****_*****>  BEGIN Update PrinterAlerts (directly from PU) for " + DriverName);       

            //// retrieve the PrinterAlerts from the product status tree/alert part of the ProductStatus
            int numberOfRetries = 0;
            bool retry = false;
            HPDesignjetUtilityLogger.Logger.Info("<*****_*****> PrinterAlertsFromPU: Getting...." + DriverName + " ..... /DevMgmt/ProductStatusDyn.xml");
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<*****_*****> PrinterAlertsFromPU:: Getting...." + DriverName + "   Retry--->" + numberOfRetries.ToString(CultureInfo.InvariantCulture));                
                PrinterAlertsManager printerAlertsManagerDirectPU = new PrinterAlertsManager();
                outAlerts = printerAlertsManagerDirectPU.GetPrinterAlertsFromXml(this.ConnectionTargetName);
                if (outAlerts != null)
                {
                    retry = false;
                    HPDesignjetUtilityLogger.Logger.Info("<*****_*****> PrinterAlertsFromPU:/DevMgmt/ProductStatusDyn.xml response parsed.");
                }
                else
                {
                    retry = true;
                    HPDesignjetUtilityLogger.Logger.Error("<***_***> PrinterAlertsFromPU: No response from device for" + DriverName);
                }

                numberOfRetries++;
            }
            while (retry && numberOfRetries < 3);

            if (retry && numberOfRetries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<*****_*****> PrinterAlertsFromPU:<****FAIL_RETRIES****> getting PrinterAlerts for" + DriverName);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info(" <*****_*****> PrinterAlertsFromPU: SUCCESS GET PrinterAlerts for " + DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Debug("<*****_*****> PrinterAlertsFromPU: END Querying PrinterAlerts Information for" + DriverName);
            return outAlerts;
        }

        /// <summary>
        /// Refresh the object information calling HostIO
        /// </summary>
        /// <param name="mode">Refresh mode (usage only IPC)</param>
        /// <returns>False if something fails, true otherwise</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Dyn and Mgmt, reviewed. It is OK")]
        public override bool Refresh(RefreshMode mode)
        {
            // The connection status is handled as a local copy and written back only at the end.
            // CurrentConnectionStatus therefore does not change while the steps run, and every
            // gate below uses the value from this pass.
            DeviceInfo di = this.devinfo;
            ConnectionStatus currentConnectionStatus = this.CurrentConnectionStatus;
            // This flag is the only source of the return value. It becomes true when the context
            // fails validation or when UpdateStatus uses up its HostIO retries. Failures in info,
            // alerts, media, supplies or output bins do not affect it.
            bool statusRetryError = false;

            // Assumes devmgr return a device with AddressList at least contains one element
            DateTime startTime = DateTime.Now;
            // Uses only the first address in the device's address list; an empty list throws here,
            // so discovery must always supply at least one address. A context that fails Validate
            // sets the status to NotReady and makes Refresh return false.
            Context ctxt = new Context(di.AddressList[0], PrinterComunicationModeToString(this.PrinterConfiguration.PrinterCommunicationMode));
            if (!ctxt.Validate())
            {
                statusRetryError = true;
                currentConnectionStatus = ConnectionStatus.NotReady;
                HPDesignjetUtilityLogger.Logger.Error("<****> Creating Context in Refresh for " + this.DriverName);
            }
            else
            {
                // 300 * 10000 is 3000000, the same value UpdateOutputBinDirectFromPU passes to its
                // HTTP client's SetTimeout.
                ctxt.SetTimeout(300 * 10000);

                HPDesignjetUtilityLogger.Logger.Debug("<*** BEGIN> Updating information for " + this.DriverName + "  --  " + DateTime.Now.ToString());               

                // RefreshMode is tested as a set of bit flags. A mode combining several flags runs
                // each matching step in the fixed order below.
                if ((mode & RefreshMode.RefreshStatus) != 0)
                {
                    // Status is fetched first because every later step is gated on the connection
                    // status it produces. When RefreshStatus is not in the mode, the last known
                    // status is kept and gates the other steps.
                    statusRetryError = UpdateStatus(ref ctxt, ref currentConnectionStatus);
                }
                
                // Identity is refreshed only when Ready. In SleepMode or NotReady, the last known
                // product number, serial number and firmware version remain.
                if (currentConnectionStatus == ConnectionStatus.Ready && (mode & RefreshMode.RefreshInfo) != 0)
                {
                    this.UpdateInfo(ref ctxt);
                }
               
                // Alerts are the one step that also runs in SleepMode, so a sleeping printer still
                // reports its alerts. Media, supplies and output bins need Ready.
                if ((currentConnectionStatus == ConnectionStatus.Ready || currentConnectionStatus == ConnectionStatus.SleepMode))
                {
                    if ((mode & RefreshMode.RefreshAlerts) != 0)
                    {
                        UpdateAlerts(ref ctxt);
                    }
                }

                if (currentConnectionStatus == ConnectionStatus.Ready && (mode & RefreshMode.RefreshMedia) != 0)
                {
                    UpdateMedia(ref ctxt);
                }
              
                if (currentConnectionStatus == ConnectionStatus.Ready && (mode & RefreshMode.RefreshSupplies) != 0)
                {
                    UpdateSuppliesFromTrinity(ref ctxt);                  
                }

                if (currentConnectionStatus == ConnectionStatus.Ready && (mode & RefreshMode.RefreshOutputBin) != 0)
                {
                    UpdateOutputBinDirectFromPU();
                }
            }

            // The final status forces one notification: Ready with the OK text, SleepMode with the
            // sleep text as a warning, and NotReady with the not-available text as an error. A
            // status outside these three cases forces no notification.
            switch (currentConnectionStatus)
            {
                case ConnectionStatus.Ready:
                    this.ForceStatus(new Notification(this.strSuccess, Severity.Ok));
                    break;
                case ConnectionStatus.SleepMode:
                    this.ForceStatus(new Notification(this.strWarning, Severity.Warning));
                    break;
                case ConnectionStatus.NotReady:
                    this.ForceStatus(new Notification(this.strError, Severity.Error));
                    // Alerts are cleared and the alert manager is refreshed with null only when
                    // alerts were showing. Consecutive NotReady passes therefore notify the
                    // manager only once.
                    if (Alerts.Count > 0)
                    {
                        Alerts = new List<AlertNotification>();
                        this.AlertManagerInfo.Refresh(null, this);
                    }

                    break;
            }

            // Written after the switch, so the stored status always matches the notification just
            // forced.
            this.CurrentConnectionStatus = currentConnectionStatus;
           
            // compute how much time we have spent
            TimeSpan et = DateTime.Now - startTime;
            // The elapsed time covers everything from context creation to the status write,
            // measured with local wall-clock time.
            HPDesignjetUtilityLogger.Logger.Info("<*** END> Updating information for " + this.DriverName + "  --  " + DateTime.Now.ToString());
            HPDesignjetUtilityLogger.Logger.Info("TIMING for Refresh " + this.DriverName + "  -->  TotalSecs[" + et.TotalSeconds.ToString(CultureInfo.InvariantCulture) + "]  TotalMiliSecs[" + et.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) + "] Status [" + CurrentConnectionStatus.ToString() + "]");
           
            // Returns false for an invalid context or exhausted status retries. For example, a
            // status answer on the second try still returns true.
            return !statusRetryError;
        }

        /// <summary>
        /// Translate a printerCommunicationMode to a String
        /// </summary>
        /// <param name="printerCommunicationMode">printerComunicationMode to translate</param>
        /// <returns>Return the string with printerCommunicationMode string</returns>
        private static string PrinterComunicationModeToString(CommunicationMode printerCommunicationMode)
        {
            // Gives the capability name that Refresh passes to the Context constructor. A mode
            // without a case yields the empty string, which is passed to Context as it is.
            string mode = string.Empty;

            switch (printerCommunicationMode)
            {
                case CommunicationMode.LEDM:
                    mode = "LEDMCapPrinter";
                    break;
                case CommunicationMode.XDM:
                    mode = "XDMCapPrinter";
                    break;
                case CommunicationMode.SNMP:
                    mode = "SNMPCapPrinter";
                    break;
                case CommunicationMode.SDK2:
                    mode = "SdkCapPrinter";
                    break;
                default:
                    break;
            }

            return mode;
        }
       
        /// <summary>
        /// Gets the identifier of the printer.
        /// </summary>
        /// <value>The identifier of the printer.</value>
        [XmlIgnore]
        public override string Identifier
        {
            get
            {
                // The serial number serves as the identifier. It is empty until a device or
                // UpdateInfo supplies one, and it changes when UpdateInfo reads a different serial
                // number.
                return this.SerialNumber;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the system must hide confidential information.
        /// </summary>
        /// <value><c>true</c> if the system must hide confidential information; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public override bool HideConfidentialInformation 
        { 
            get
            {
                // MakeFiboContent reads this flag to anonymize each section before appending it.
                return this.hideConfidentialInformation;
            }

            set
            {
                this.hideConfidentialInformation = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the content file that represents the device.
        /// </summary>
        [XmlIgnore]
        public override string Content
        {
            get
            {
                // Starts as the empty string and is stored exactly as set; nothing in this class
                // fills it.
                return this.content;
            }

            set
            {
                this.content = value;
            }
        }

        /// <summary>
        /// Gets the jobs alerts tree.
        /// </summary>
        [XmlIgnore]
        public string JobsAlertsTree
        {
            get
            {
                // Each read performs a fresh HTTP GET of the product status tree on port 8080 and
                // yields null if the client reports an error. The job alert handling reads it only
                // once per pass.
                return this.GetLEDMTree("/DevMgmt/ProductStatusDyn.xml");            
            }
        }
      
        /// <summary>
        /// Build the Fibonacci content for the printer.
        /// </summary>
        /// <returns>String that contains the Fibonacci file content</returns>
        public override string MakeFiboContent()
        {
            // Builds one string by joining the outer XML of every source tree that could be
            // fetched, with no separator or enclosing root. When more than one section is present,
            // the result is not a single XML document.
            string totalFiboContent = string.Empty;
            string ledmContent = string.Empty;
            string sectionLabel = string.Empty;
            XmlDocument document = new XmlDocument();

            // The helper is configured with the profile type and the current product number,
            // serial number and firmware version before its source list is requested. These
            // identity values are whatever the constructor or the last UpdateInfo left.
            this.fiboHelper.ConfigurationType = this.ConfigurationProfileType;
            this.fiboHelper.InitializeFiboHelper(this.ProductNumber, this.SerialNumber, this.FWVersion);

            foreach (string fiboSource in this.fiboHelper.GetFiboSources())
            {
                // The VisualFactory profile reads each source as an LEDM tree over port 8080;
                // every other profile reads it as an XDM tree over port 80. The section label is
                // the file name without extension; for example, "/DevMgmt/ProductStatusDyn.xml"
                // gives "ProductStatusDyn".
                ledmContent = this.ConfigurationProfileType == FiboHelperConfigurationType.VisualFactory ? this.GetLEDMTree(fiboSource) : this.GetXDMTree(fiboSource);
                sectionLabel = Path.GetFileNameWithoutExtension(fiboSource);
                if (!string.IsNullOrEmpty(ledmContent))
                {
                    // One XmlDocument is reused, and LoadXml replaces its contents each time.
                    // Content that is not well-formed XML makes LoadXml throw an XmlException,
                    // which leaves the method. With anonymization on, the document returned by the
                    // helper replaces the local one and is loaded into next time.
                    document.LoadXml(ledmContent);
                    if (this.HideConfidentialInformation)
                    {
                        document = this.fiboHelper.AnonymousUsageData(document, sectionLabel);
                    }
            
                    totalFiboContent += document.OuterXml;
                }
                else if (this.ConnectionTargetName != null && fiboSource != null)
                {
                    // A source that could not be fetched is skipped and only logged at debug
                    // level. A printer that answers no source yields an empty string.
                    HPDesignjetUtilityLogger.Logger.Debug(" DevicePrinterHostIO--> Content--> Getting Fibonacci tree FAILS:[" + fiboSource + "] in printer:" + this.ConnectionTargetName);
                }
            }

            return totalFiboContent;
        }

        /// <summary>
        /// Do the clean up before remove the printer from Device Manager
        /// </summary>
        public override void RemoveDevice()
        {
          // nothing to do
        }

        /// <summary>
        /// Read the content of a local file that represents a fibonacci file.
        /// </summary>
        /// <param name="fiboContentLocalPath">The path of the fibonacci file</param>
        /// <returns>A string that contains the file content</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is required because we don't know the type of the exception.")]
        public override string ReadLocalFiboContent(string fiboContentLocalPath)
        {
            // Returns an empty string if the file cannot be read (for any reason)
            string fiboContent = string.Empty;

            // The reader is disposed in the finally block whether or not reading succeeded.
            // StreamReader honours a byte order mark and otherwise reads the file as UTF-8.
            StreamReader streamFileReader = null;
            try
            {
                HPDesignjetUtilityLogger.Logger.Error("DevicePrinterHostIO - ReadLocalFiboContent: Starting reading local file content.");
                streamFileReader = new StreamReader(fiboContentLocalPath);
                fiboContent = streamFileReader.ReadToEnd();             
            }
            catch (Exception ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("DevicePrinterHostIO - ReadLocalFiboContent: Reading process fails. " + ex.Message);
            }
            finally
            {
                if (streamFileReader != null)
                {
                  streamFileReader.Dispose();
                }
            }
            
            return fiboContent;
        }

        /// <summary>
        /// Requests printer for Printhead Align procedure and updates the entered PAF referring all details stored in PrintheadAlignManager
        /// </summary>
        /// <param name="manager">An instance of PrintheadAlignManager contains the objects involved in PrintheadAlignment Procedure</param>
        public override void AlignPrintheads(PrintheadAlignManager manager)
        {
            // Each maintenance call builds a fresh PrintheadMaintenance around the stored device
            // info and delegates to it. Nothing is kept between calls, and all three calls need
            // devinfo to be set.
            Utils.PrintheadMaintenance printheadMaintenance = new Utils.PrintheadMaintenance(this.devinfo);
            printheadMaintenance.AlignPrinthead(manager);
        }

        /// <summary>
        /// Requests printer for cleaning printheads
        /// </summary>
        /// <param name="cleanManager">An instance of PrintheadCleanManager containing the objects involved cleaning printheads</param>
        /// <param name="level">Describes the cleaning level to perform (Normal or Deep)</param>
        public override void CleanPrintheads(PrintheadCleanManager cleanManager, PHCleanLevel level)
        {
            Utils.PrintheadMaintenance printheadMaintenance = new Utils.PrintheadMaintenance(this.devinfo);
            printheadMaintenance.CleanPrinthead(cleanManager, level);
        }

        /// <summary>
        /// Requests printer for print quality report
        /// </summary>
        /// <param name="jobManager">An instance of JobManager containing the object involved print quality report</param>
        public override void PrintQualityReport(JobManager jobManager)
        {
            Utils.PrintheadMaintenance printheadMaintenance = new Utils.PrintheadMaintenance(this.devinfo);
            printheadMaintenance.PrintQualityReport(jobManager);
        }
       
        /// <summary>
        /// Updates lower-level connection info
        /// </summary>
        /// <param name="source">the device printer to update info from</param>
        public override void UpdateConnectionInfo(DevicePrinter source)
        {
            // Only another DevicePrinterHostIO can supply connection data; any other source, or
            // null, is ignored. The address list is taken from the source, and the same
            // preferred-address parsing as in the constructor rebuilds the four connection fields.
            // Later requests then go to the new first address.
            DevicePrinterHostIO sourceHIO = source as DevicePrinterHostIO;
            if (sourceHIO != null)
            {
                this.devinfo.AddressList = sourceHIO.devinfo.AddressList;

                // get device connection address
                DeviceDiscoveryNetInfo networkInfo = AddressParser.ConfigureConnectionValues(AddressParser.GetPreferentialConnectionAddress(this.devinfo));
                this.ConnectionString = networkInfo.ConnectionString;
                this.InfoConnectionType = networkInfo.InfoConnectionType;
                this.NetworkConnection = networkInfo.NetworkConnection;
                this.HostName = networkInfo.HostName;
            }
        }

        /// <summary>
        /// Downloads the FW to the printer.
        /// </summary>
        /// <param name="dataBuffer">The memory buffer</param>
        /// <returns>true if the printer is ready False otherwise</returns>
        public override bool DoFirmwareUpgrade(byte[] dataBuffer)
        {
            // Sends the whole buffer in one WRITE request on the firmware upgrade port, with a
            // much longer timeout than the tree reads. The result is client.LastError != 0, so it
            // is true when the client reports an error code and false when the write ended without
            // one.
            bool printerSendError = false;
            using (HTTPClient client = new HTTPClient(Constants.FirmwareUpgradePort))
            {
                client.SetTimeout(900000000);
                client.SetConnectionType(this.devinfo.AddressList[0].Type);
                client.SetUserAgent(ConfigurationManager.ApplicationName);
                client.SendCommandEx("WRITE", this.ConnectionTargetName, string.Empty, dataBuffer, string.Empty);
                printerSendError = client.LastError != 0;
            }

            return printerSendError;
        }

        /// <summary>
        /// Gets the XML content that represents the Alert Table.
        /// </summary>
        /// <param name="treePath">Tree Path to Get.</param>
        /// <returns>A string that contains the XML or null if error occurs.</returns>
        public string GetLEDMTree(string treePath)
        {
            string outputResult = null;
            using (HTTPClient client = this.CreateHTTPClient(8080))
            {
                // With a nonzero LastError, any response text is discarded and null is returned.
                // An empty response without an error code is returned as it is, which is why
                // callers test with IsNullOrEmpty.
                outputResult = client.SendCommand("GET", this.ConnectionTargetName, treePath);

                if (client.LastError != 0)
                {
                    HPDesignjetUtilityLogger.Logger.Error("GetLEDMTree: Error retrieving from the device");
                    outputResult = null;
                }
            }

            return outputResult;
        }

        /// <summary>
        /// Gets the XDM XML content (for SNMP devices)
        /// </summary>
        /// <param name="treePath">Tree path to obtain</param>
        /// <returns>Content of the treepath</returns>
        public string GetXDMTree(string treePath)
        {
            string outputResult = null;
            using (HTTPClient client = this.CreateHTTPClient(80))
            {
                // Works the same as GetLEDMTree but on port 80 with its own timeout. It serves
                // SNMP-mode alerts and non-VisualFactory diagnostic content.
                client.SetTimeout(5000000);
                outputResult = client.SendCommand("GET", this.ConnectionTargetName, treePath);

                if (client.LastError != 0)
                {
                    HPDesignjetUtilityLogger.Logger.Error("GetXDMTree: Error retrieving from the device");
                    outputResult = null;
                }
            }

            return outputResult;
        }

        /// <summary>
        /// Joins the shortened ink name and the grouped ink position with one space. A null or
        /// empty name leaves the text empty before the order is appended, which gives a leading
        /// space; for example, order 6 gives " 2". An order of 0 or below adds nothing, so
        /// "BluePrintCyan" with 0 gives "B2", while with 7 on a flagged model it gives "B2 4".
        /// </summary>
        private static string ParserInkBlueprintToShortNameAndOrder(int inkOrder, string inkName, bool isNiagaraBlueprint)
        {
            string inkBlueprintShortNameAndOrder = string.Empty;

            if (!string.IsNullOrEmpty(inkName))
            {
                inkBlueprintShortNameAndOrder = ParserToShortName(inkName);
            }

            if (inkOrder > 0)
            {
                inkBlueprintShortNameAndOrder = inkBlueprintShortNameAndOrder + " " + Convert.ToString(ParserToInkOrder(inkOrder, isNiagaraBlueprint), CultureInfo.InvariantCulture);
            }

            return inkBlueprintShortNameAndOrder;
        }

        /// <summary>
        /// Reads alerts for SNMP-mode printers from the instant support page over HTTP port 80. An
        /// empty response or a null parse result is retried, up to three attempts, with no further
        /// fallback. Unlike the HostIO path, no firmware alert is added, FilterAllowedAlerts is not
        /// applied and trayEmpty has no special case; severity mapping and job expansion work the
        /// same way.
        /// </summary>
        private void UpdateXDMAlerts(ref List<AlertNotification> finalNotificationList, ref List<Alert> finalAlertList)
        {
            int retryNumber = 0;
            bool retryFlag = false;
            ICollection<PrinterAlert> alertsList = null;

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<***_*#> Getting XDM Alerts...." + DriverName + "   Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));

                string xmlAlerts = GetXDMTree("/hp/device/webAccess/instantSupportXml.htm");
                if (!string.IsNullOrEmpty(xmlAlerts))
                {
                    AlertsXdmParser alertsXDMParserDirectPU = new AlertsXdmParser(xmlAlerts);
                    alertsList = alertsXDMParserDirectPU.ParseAlertsFromXDM();
                    HPDesignjetUtilityLogger.Logger.Info("<***_*#> XDM Alerts:/hp/device/webAccess/instantSupportXml.htm response Parsed");

                    if (alertsList == null)
                    {
                        retryFlag = true;
                        HPDesignjetUtilityLogger.Logger.Error("<***_*#> Parsing XDM Alerts: " + DriverName + "   Unable to retrieve printer Alerts");
                    }
                    else
                    {
                        retryFlag = false;
                    }
                }
                else
                {
                    retryFlag = true;
                    HPDesignjetUtilityLogger.Logger.Error("<***_*#> XDM Alerts: Empty response from device for" + DriverName);
                }

                retryNumber++;
            }
            while (retryFlag && retryNumber < 3);

            // A true retryFlag after the loop implies three attempts, and in that case alertsList
            // is still null. Nothing below then runs, so both lists stay empty for this pass.
            if (retryFlag && retryNumber == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting XDM Alerts for" + DriverName + "  Retry--->" + retryNumber.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info(" <***_*#>  SUCCESS GET XDM PRINTER ALERTS:  for " + DriverName);
            }

            if (alertsList != null)
            {
                bool jobLoadObtained = true;

                foreach (PrinterAlert printerAlert in alertsList)
                {
                    AlertDetailValue alertType = Utils.AlertsMapping.LoadAlertDetailsValues(printerAlert.AlertId, printerAlert.Description.Type, this.PrinterConfiguration);
                    Severity severityLevel = Severity.Warning;
                    PrinterAlertSeverity  severity = printerAlert.Severity;
                    switch (severity)
                    {
                        case PrinterAlertSeverity.Critical:
                        case PrinterAlertSeverity.Error:
                            severityLevel = Severity.Error;
                            break;
                        case PrinterAlertSeverity.Warning:
                            severityLevel = Severity.Warning;
                            break;
                        case PrinterAlertSeverity.Info:
                            severityLevel = Severity.Info;
                            break;
                    }

                    if (printerAlert.AlertId == "jobFinished" || printerAlert.AlertId == "jobOnHold")
                    {
                        if (jobLoadObtained)
                        {
                            JobsUUIDManager.ParseJobsAlerts(this.JobsAlertsTree);
                            jobLoadObtained = false;
                        }

                        foreach (JobUUIDAlert jobAlert in JobsUUIDManager.GetJobsAlerts(printerAlert.AlertId))
                        {
                            string jobName = '"' + jobAlert.FileName + '"';
                            AlertNotification alertNotificacion = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(printerAlert.AlertId, alertType), jobName, severityLevel, Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>(), this.PrinterConfiguration);
                            if (alertNotificacion != null)
                            {
                                finalAlertList.Add(new Alert(alertNotificacion, printerAlert));
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("Alert notification is null");
                            }
                        }
                    }
                    else
                    {
                        // Each non-job alert is described through GetAlertDescription. An id
                        // missing from descriptionAlertsCollection is therefore translated with an
                        // empty description.
                        AlertNotification alertNotificacion = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(printerAlert.AlertId, alertType), this.GetAlertDescription(printerAlert), severityLevel, Com.Hp.Evraria.Lfp.Pu.Axl.Services.ServiceLocator.GetService<Axl.Services.ILiteralStringLocator>(), this.PrinterConfiguration);
                        if (alertNotificacion != null)
                        {
                            finalNotificationList.Add(alertNotificacion);
                            finalAlertList.Add(new Alert(alertNotificacion, printerAlert));
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Error("Alert notification is null");
                        }
                    }
                }
            }            
        }
    }
}

#pragma warning restore 1591
