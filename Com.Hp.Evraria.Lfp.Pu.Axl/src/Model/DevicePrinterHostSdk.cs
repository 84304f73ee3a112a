/*
 * Models a printer that is queried through a per-address SDK context. The contexts are kept in a
 * static concurrent dictionary keyed by network address, so instances that resolve the same
 * address share the cached context. The constructors copy identity and connection values from
 * discovered device info, mark the printer as not available, and look up or create the context.
 * Refresh drives everything else: it builds a missing context or reads the connection status under
 * the instance lock, then fetches info, alerts, supplies, media and output bins according to the
 * mode flags and that status. Each fetch makes up to three SDK calls until a non-empty XML string
 * comes back, then a parser turns it into model properties; when nothing is received the previous
 * values stay. RemoveDevice discards the printer in the SDK and drops its dictionary entry.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.HostIO;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using IXVEVO.SdkInterop;
    using System.Xml.Linq;
    using System.Collections.ObjectModel;
    using System.Collections.Concurrent;

    /// <summary>
    /// The XmlIgnore and NonSerialized fields stay out of serialized data; among them are the SDK
    /// context, the device info and the static address dictionary. The three status strings are
    /// resolved through ILiteralStringLocator each time an instance is built. The locker object is
    /// taken only around the status query in Refresh and around the discard in RemoveDevice.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DevicePrinter))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "All namespace are needed.")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Sdk-Returned has been reviewed. It is OK")]
    [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Since it is a mock it is ok.")]
    public class DevicePrinterHostSdk : DevicePrinter
    {
        /// <summary>
        /// Stores the SDK context of each printer address.
        /// </summary>
        [XmlIgnore]
        private static ConcurrentDictionary<string, SdkContext> addressPrintersDictionary = new ConcurrentDictionary<string, SdkContext>();

        /// <summary>
        /// This string is used to store the success status;
        /// </summary>
        [XmlIgnore]
        private string strSuccess = (ServiceLocator.GetService<ILiteralStringLocator>()).GetStringNames("litPrinterStatOkLowerCase");

        /// <summary>
        /// This string is used to store the warning status;
        /// </summary>
        [XmlIgnore]
        private string strWarning = (ServiceLocator.GetService<ILiteralStringLocator>()).GetStringNames("litPrinterSleepLowerCase");

        /// <summary>
        /// This string is used to store the error status;
        /// </summary>
        [XmlIgnore]
        private string strError = (ServiceLocator.GetService<ILiteralStringLocator>()).GetStringNames("litPrinterNotAvailable");

        /// <summary>
        /// The connected device info (IO) attribute.
        /// </summary>
        [NonSerialized]
        private DeviceInfo devinfo;

        /// <summary>
        /// The content attribute.
        /// </summary>        
        [XmlIgnore]
        private string content = string.Empty;

        /// <summary>
        /// The variable indicates if all printer resource has been disposed.
        /// </summary>        
        [XmlIgnore]
        private bool disposedHostSdk;

        /// <summary>
        /// The confidential information flag.
        /// </summary>
        [XmlIgnore]
        private bool hideConfidentialInformation;

        /// <summary>
        /// This lock is used to avoid two calls at the same time.
        /// </summary>
        [XmlIgnore]
        private object locker = new object();

        /// <summary>
        /// The object manage the connection with printer throw sdk2.
        /// </summary>
        [NonSerialized]
        private SdkContext sdkContext;

        /// <summary>
        /// Initializes a new instance of the DevicePrinterHostSdk class.
        /// </summary>
        public DevicePrinterHostSdk()
        {
            // ConnectionTargetName and UpdateConnectionInfo read devinfo directly, so they need an
            // instance built from a non-null DeviceInfo rather than one from this constructor.
            this.devinfo = null;

            // Identifier returns SerialNumber, so an instance built here has an empty identifier
            // until the serial number is set elsewhere or read by UpdateSdkInfo.
            this.DriverName = string.Empty;
            this.FWVersion = string.Empty;
            this.Model = string.Empty;
            this.ProductNumber = string.Empty;
            // NotReady together with the error notification below matches what the NotReady case
            // of Refresh reports, so the printer shows as not available until a Refresh reads
            // Ready or SleepMode.
            this.CurrentConnectionStatus = ConnectionStatus.NotReady;
            this.SerialNumber = string.Empty;
            this.ForceStatus(new Notification(strError, Severity.Error));
            // With DriverName still empty and no SKU configuration passed, the alert settings come
            // from whatever GetDeviceAlertSetting returns for an empty name and a null
            // configuration.
            this.AlertManagerInfo.Settings = ConfigurationManager.Instance.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting(this.DriverName, null);
            // NetworkConnection has not been set by this constructor. RetrieveSdkContext returns
            // null for an empty address, so the context is created by a later Refresh once the
            // address is known.
            this.sdkContext = RetrieveSdkContext(this.NetworkConnection, this.PrinterConfiguration.SKUPrinterName);
        }

        /// <summary>
        /// Initializes a new instance of the DevicePrinterHostSdk class.
        /// </summary>
        /// <param name="device">The connected device info.</param>
        /// <param name="printerSKU">The printer SKU configuration.</param>
        /// <param name="colorCenterManager">The color center manager.</param>
        [CLSCompliant(false)]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Sdk has been reviewed. It is OK")]
        public DevicePrinterHostSdk(DeviceInfo device, PrinterSKUConf printerSKU, INorsaVelManager colorCenterManager)
            : base(printerSKU, colorCenterManager)
        {
            // A discovered device supplies the address, identity and firmware values; without one,
            // only the model is taken from the SKU configuration.
            if (device != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> DevicePrinterHostSdk: " + printerSKU.ModelName + ". Device is not null.");
                // The preferred address is chosen first from the device's address list, then
                // parsed into the four connection values copied below, including the
                // NetworkConnection that later keys the context dictionary.
                DeviceDiscoveryNetInfo deviceDiscoveryNetInfo = AddressParser.ConfigureConnectionValues(AddressParser.GetPreferentialConnectionAddress(device));

                this.ConnectionString = deviceDiscoveryNetInfo.ConnectionString;
                this.InfoConnectionType = deviceDiscoveryNetInfo.InfoConnectionType;
                this.NetworkConnection = deviceDiscoveryNetInfo.NetworkConnection;
                this.HostName = deviceDiscoveryNetInfo.HostName;

                // Kept so UpdateConnectionInfo can replace its address list and
                // ConnectionTargetName can read the first address.
                this.devinfo = device;
                this.DriverName = device.DisplayName;
                this.FWVersion = device.FWVersion;
                this.Model = device.Model;
                this.SerialNumber = device.SerialNumber;
            }
            else
            {
                // printerSKU is dereferenced in both branches, so a null SKU configuration throws
                // here whether or not a device was given.
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> DevicePrinterHostSdk: " + printerSKU.ModelName + ". Device is null.");
                this.DriverName = string.Empty;
                // Model falls back to the SKU printer name; SerialNumber and FWVersion are not
                // assigned on this path, so they keep whatever the base constructor left.
                this.Model = printerSKU.SKUPrinterName;
            }

            // ProductNumber is filled only by a later UpdateSdkInfo that reads the Product_Number
            // tag.
            this.ProductNumber = string.Empty;
            this.CurrentConnectionStatus = ConnectionStatus.NotReady;
            this.ForceStatus(new Notification(strError, Severity.Error));
            // Unlike the parameterless constructor, the lookup here gets the device display name
            // (or an empty string) together with the SKU configuration.
            this.AlertManagerInfo.Settings = ConfigurationManager.Instance.ConfigurationSettings.AlertSettingsConfig.GetDeviceAlertSetting(this.DriverName, this.PrinterConfiguration);

            // Color center services are registered only when a manager was passed; a null manager
            // leaves them out without an error.
            if (colorCenterManager != null)
            {
                this.RegisterColorCenterServices();
            }

            // The logged arguments are the same address and SKU name passed to RetrieveSdkContext
            // next, so the log shows which dictionary key was used.
            HPDesignjetUtilityLogger.Logger.Debug("<****_***> DevicePrinterHostSdk: " + printerSKU.ModelName + ". RetrieveSdkContext(" + this.NetworkConnection + ", " + this.PrinterConfiguration.SKUPrinterName + ")");
            // This is done last so the address and model set above are used. With a null device
            // the address may be empty and the context null until a later Refresh creates it.
            this.sdkContext = RetrieveSdkContext(this.NetworkConnection, this.PrinterConfiguration.SKUPrinterName);
        }

        /// <summary>
        /// Disposal only drops this instance's reference to the context. The entry in the shared
        /// address dictionary remains, and RemoveDevice is the path that removes it.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose", Justification = "There is no need to call base method. We are overriding it.")]
        protected override void Dispose(bool disposing)
        {
            HPDesignjetUtilityLogger.Logger.Debug("<****_***> starting Dispose method (DevicePrinterHostSdk) for " + this.DriverName + ".");

            // The flag makes a second Dispose call only write the two log lines, without calling
            // the base dispose again.
            if (!this.disposedHostSdk)
            {
                // After this, Refresh sees a null context and would create or fetch one again
                // through RetrieveSdkContext if it were called.
                this.sdkContext = null;
                this.disposedHostSdk = true;
                base.Dispose(disposing);
            }

            HPDesignjetUtilityLogger.Logger.Debug("<****_***> ending Dispose method (DevicePrinterHostSdk) for " + this.DriverName + ".");
        }

        /// <summary>
        /// This method will update the status through the IO SDK.
        /// </summary>
        /// <param name="currentConnectionStatus">The printer status will be returned here.</param>
        /// <returns>True, if there are some error during the status request.</returns>
        private bool UpdateSdkStatus(ref ConnectionStatus currentConnectionStatus)
        {
            // Every failure path returns NotReady with PrinterStatusList already cleared. Unlike
            // the other SDK fetches, this query makes a single attempt with no retries.
            currentConnectionStatus = ConnectionStatus.NotReady;
            this.PrinterStatusList.Clear();
            bool status_error = false;
            string stringStatus = string.Empty;

            HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetPrinterStatus (SDK2)  for " + this.DriverName);
            // A null context counts as an error, and Refresh then skips every update.
            if (this.sdkContext == null)
            {
                status_error = true;
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL GetPrinterStatus (SDK2)  for " + this.DriverName + " context is null.");
            }
            else
            {
                // The raw XML status string is parsed below into a ConnectionStatus value.
                stringStatus = this.sdkContext.GetPrinterStatus();

                // A null or empty reply is an error and leaves the status at NotReady.
                if (string.IsNullOrEmpty(stringStatus))
                {
                    status_error = true;
                    HPDesignjetUtilityLogger.Logger.Error(" <****_***>NO GET STATUS: calling GetPrinteStatus (SDK2) for " + this.DriverName);
                }
                else
                {
                    // Return status_error = false, but it should be check as a posible OK situation when no SDK status is empty.
                    status_error = false;
                    // From here the method returns false, so Refresh goes on to the updates gated
                    // on the parsed status.
                    HPDesignjetUtilityLogger.Logger.Info(" <****_***> UpdateSdkStatus: Parsing XML status method and parsing the current connection status for " + this.DriverName);
                    try
                    {
                        // Only a missing-tag exception is caught here. Any other exception from
                        // the parser propagates out of Refresh.
                        currentConnectionStatus = SDK2PrinterStatusXmlParser.GetStatusFromXmlAndParse(stringStatus);
                    }
                    catch (SDK2XmlParserTagDoesNotExistException exception)
                    {
                        HPDesignjetUtilityLogger.Logger.Error(exception.Message);
                        // In this case the return value still says no error, but NotReady makes
                        // Refresh skip every update and report the printer as not available.
                        currentConnectionStatus = ConnectionStatus.NotReady;
                    }
                }
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_***>  END UpdateStatus (SDK2) for " + this.DriverName);
            // The return value is true when the status could not be read, the reverse of what
            // Refresh returns.
            return status_error;
        }

        /// <summary>
        /// This method will retrieve the serial number, product number, and fw version through the IO SDK.
        /// </summary>
        /// <returns>True, if there are some error during the request.</returns>
        private bool UpdateSdkInfo()
        {
            // Retry pattern shared by the fetch methods: up to three attempts with no wait between
            // them, stopping at the first non-empty reply. For example, empty, empty, then XML
            // ends with retries 3 and errorReceived false.
            int retries = 0;
            bool errorReceived = false;
            string stringPrinterInformation = string.Empty;
            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****> calling GetPrinterInfo information (SDK2) for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                // A null context still uses up an attempt, so all three attempts fail at once
                // without any SDK call.
                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL GetPrinterInfo (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // The reply replaces the previous one, so after the loop the string holds only
                    // the last attempt's result.
                    stringPrinterInformation = this.sdkContext.GetPrinterInfo();

                    if (string.IsNullOrEmpty(stringPrinterInformation))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****> Unable to retrieve printer information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            // This log line appears only when all three attempts failed; success on the third
            // attempt also leaves retries at 3 but clears errorReceived.
            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting PrinterInfo (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            // With no reply, ProductNumber, SerialNumber and FWVersion keep their previous values.
            if (!string.IsNullOrEmpty(stringPrinterInformation))
            {
                try
                {
                    // The three tags are read from the same XML. If any one is missing, the catch
                    // below resets all three to empty, including values already read.
                    this.ProductNumber = SDK2PrinterInformationXmlParser.GetPrinterInformationFromXml(stringPrinterInformation, "Product_Number");
                    this.SerialNumber = SDK2PrinterInformationXmlParser.GetPrinterInformationFromXml(stringPrinterInformation, "Serial_Number");
                    this.FWVersion = SDK2PrinterInformationXmlParser.GetPrinterInformationFromXml(stringPrinterInformation, "FW_Version");
                }
                catch (SDK2XmlParserTagDoesNotExistException exception)
                {
                    HPDesignjetUtilityLogger.Logger.Error(exception.Message);
                    this.ProductNumber = string.Empty;
                    this.SerialNumber = string.Empty;
                    this.FWVersion = string.Empty;
                }

                // This is logged whenever a reply arrived, even if parsing failed and the values
                // were reset.
                HPDesignjetUtilityLogger.Logger.Info("<****> SUCCESS getting printer information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            // Refresh calls this method without using the returned flag.
            return errorReceived;
        }

        /// <summary>
        /// This method will update inks/printheads information from GetPrinterInkSystemStatus and GetPrintheadSystemStatus through the IO SDK.
        /// </summary>
        private void UpdateSdkSupplies()
        {
            // The three supply groups are fetched and replaced independently. A group whose fetch
            // fails keeps its previous collection while the others are updated.
            string sdkInks = string.Empty;
            string sdkPrintheads = string.Empty;
            string sdkOtherSupplies = string.Empty;

            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  BEGIN Update SUPPLIES (SDK2) for " + this.DriverName);

            // The fetches run one after another, each making up to three SDK calls, so a silent
            // printer costs up to nine calls here.
            sdkInks = this.GetSdkInks();
            sdkPrintheads = this.GetSdkPrintheads();
            sdkOtherSupplies = this.GetSdkOtherSupplies();

            if (!string.IsNullOrEmpty(sdkInks))
            {
                // Clear empties the existing collection object before the property is pointed at
                // the new one built from the XML, so anything still holding the old object sees it
                // empty.
                this.Inks.Clear();
                this.Inks = SuppliesManager.UpdateSDKInksFromXml(sdkInks);

                HPDesignjetUtilityLogger.Logger.Info(" <****_******>  SUCCESS GetPrinterInkSystemStatus - inks (SDK2): END Update Inks for " + this.DriverName);
            }

            if (!string.IsNullOrEmpty(sdkPrintheads))
            {
                // Same replace pattern as inks, using the printhead system status XML.
                this.Printheads.Clear();
                this.Printheads = SuppliesManager.UpdateSDKPrintheads(sdkPrintheads);

                HPDesignjetUtilityLogger.Logger.Info(" <****_******>  SUCCESS GetPrinterInkSystemStatus - printheads (SDK2): END Update Printheads for " + this.DriverName);
            }

            if (!string.IsNullOrEmpty(sdkOtherSupplies))
            {
                // The maintenance system status XML becomes the InkSysKits collection.
                this.InkSysKits.Clear();
                this.InkSysKits = SuppliesManager.UpdateSDKOtherSupplies(sdkOtherSupplies);

                HPDesignjetUtilityLogger.Logger.Info(" <****_******>  SUCCESS GetPrinterMaintenanceSystemStatus - other suplies (SDK2): END Update Other Supplies for " + this.DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  END Update SUPPLIES (SDK2) for " + this.DriverName);
        }

        /// <summary>
        /// This method will retrieve the different Printer Inks Information through the IO SDK and return the proper xml document to parser.
        /// </summary>
        /// <returns>The xml string of the printer Inks information if there is no error receiving it. Otherwise, it will return a empty string.</returns>
        private string GetSdkInks()
        {
            // The result is whatever the last attempt returned, so it can be null as well as
            // empty. The caller treats both as no data through IsNullOrEmpty.
            int retries = 0;
            bool errorReceived = false;
            string stringGetPrinterInkSystemStatus = string.Empty;
            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  BEGIN Update INKS (SDK2) for " + this.DriverName);

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_******> calling GetPrinterInkSystemStatus (SDK2) for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL GetPrinterInkSystemStatus (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // Each attempt overwrites the previous reply; a successful attempt ends the
                    // loop.
                    stringGetPrinterInkSystemStatus = this.sdkContext.GetPrinterInkSystemStatus();

                    if (string.IsNullOrEmpty(stringGetPrinterInkSystemStatus))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_******> Unable to retrieve printerInkSystemStatus information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            // Reached only when all three attempts were null or empty, or the context was null.
            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES*****> getting GetPrinterInkSystemStatus (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            return stringGetPrinterInkSystemStatus;
        }

        /// <summary>
        /// This method will retrieve the different Printer Printheads Information through the IO SDK and return the proper xml document to parser.
        /// </summary>
        /// <returns>The xml string of the printer Printheads information if there is no error receiving it. Otherwise, it will return a empty string.</returns>
        private string GetSdkPrintheads()
        {
            // Same retry shape as GetSdkInks, against the printhead system status call.
            int retries = 0;
            bool errorReceived = false;
            string stringGetPrintheadSystemStatus = string.Empty;
            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  BEGIN Update PRINTHEADS (SDK2) for " + this.DriverName);

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_******> calling GetPrintheadSystemStatus (SDK2) for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL GetPrintheadSystemStatus (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // A non-empty reply ends the loop after this attempt.
                    stringGetPrintheadSystemStatus = this.sdkContext.GetPrintheadSystemStatus();

                    if (string.IsNullOrEmpty(stringGetPrintheadSystemStatus))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_******> Unable to retrieve printheadSystemStatus information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES*****> getting GetPrintheadSystemStatus (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            // Null or empty here makes UpdateSdkSupplies keep the current printheads.
            return stringGetPrintheadSystemStatus;
        }

        /// <summary>
        /// This method will retrieve the different Printer Kit System Information through the IO SDK and return the proper xml document to parser.
        /// </summary>
        /// <returns>The xml string of the printer Kit System information if there is no error receiving it. Otherwise, it will return a empty string.</returns>
        private string GetSdkOtherSupplies()
        {
            // Same retry shape again, against the maintenance system status call, whose reply
            // feeds InkSysKits.
            int retries = 0;
            bool errorReceived = false;
            string stringGetPrinterMaintenanceSystemStatus = string.Empty;
            HPDesignjetUtilityLogger.Logger.Info(" <****_******>  BEGIN Update OTHER SUPPLIES (SDK2) for " + this.DriverName);

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_******> calling GetPrinterMaintenanceSystemStatus (SDK2) for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL GetPrinterMaintenanceSystemStatus (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // Each reply overwrites the last, so only the final attempt's value is
                    // returned.
                    stringGetPrinterMaintenanceSystemStatus = this.sdkContext.GetPrinterMaintenanceSystemStatus();

                    if (string.IsNullOrEmpty(stringGetPrinterMaintenanceSystemStatus))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_******> Unable to retrieve printerMaintenanceSystemStatus information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES*****> getting GetPrinterMaintenanceSystemStatus (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            // Null or empty here makes UpdateSdkSupplies keep the current kits.
            return stringGetPrinterMaintenanceSystemStatus;
        }

        /// <summary>
        /// This method will update media information from GetPrinterMediaStatus through the IO SDK.
        /// </summary>
        private void UpdateSdkMedia()
        {
            // medias stays null unless the parser returns a collection; the null check below
            // covers both a parse exception and no reply at all.
            ICollection<PrinterMedia> medias = null;
            bool errorReceived = false;
            int retries = 0;
            string result = string.Empty;

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetPrinterInputDevicesStatus (SDK2)  for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL InputDevicesStatus (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // Media data comes from the input devices status call, not from a dedicated
                    // media call.
                    result = this.sdkContext.GetPrinterInputDevicesStatus();

                    if (string.IsNullOrEmpty(result))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve printer input devices status (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting InputDevicesStatus (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            // Without a reply, the current Medias collection is kept unchanged.
            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    // If a tag is missing, medias stays null and the branch below logs instead of
                    // touching Medias.
                    medias = SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml(result);
                }
                catch (SDK2XmlParserTagDoesNotExistException exception)
                {
                    HPDesignjetUtilityLogger.Logger.Error(exception.Message);
                }

                // Medias is replaced only by a non-empty parse result, so an empty result also
                // keeps the previous list.
                if (medias != null && medias.Count != 0)
                {
                    // Unlike the supplies, the same collection object is cleared and refilled
                    // rather than replaced.
                    this.Medias.Clear();

                    foreach (PrinterMedia innerMedia in medias)
                    {
                        // Only a non-empty paper type that PrinterMedia.ValidPaperType rejects
                        // triggers a name lookup; each such media can cost up to three more SDK
                        // calls.
                        if (!string.IsNullOrEmpty(innerMedia.PaperType) && !PrinterMedia.ValidPaperType(innerMedia.PaperType))
                        {
                            // GetSdkMediaName returns an empty string when the lookup fails, so
                            // MediaName becomes empty in that case.
                            innerMedia.MediaName = this.GetSdkMediaName(innerMedia.PaperType);
                        }

                        // Every parsed media is added, whether or not its name was looked up.
                        this.Medias.Add(innerMedia);
                    }

                    HPDesignjetUtilityLogger.Logger.Info(" <***_**>  SUCCESS GET MEDIAS: END UpdateMedia for " + this.DriverName);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error(" <***_**>NO GET MEDIAS: calling GetPrinterMediaStatus for " + this.DriverName);
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error(" <****_***>NO GET INPUTDEVICESSTATUS: calling InputDevicesStatus (SDK2) for " + this.DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_***>  END UpdateSdkMedia (SDK2) for " + this.DriverName);
        }

        /// <summary>
        /// This method will access to the SDK for obtain the media name
        /// </summary>
        /// <param name="mediaId">It's the media ID to obtain the media name from SDK.</param>
        /// <returns>The media name</returns>
        private string GetSdkMediaName(string mediaId)
        {
            // mediaName stays empty unless a reply arrives and parses; the empty string is what
            // callers get on failure.
            string mediaName = string.Empty;
            bool errorReceived = false;
            int retries = 0;
            string mediaInformation = string.Empty;
            HPDesignjetUtilityLogger.Logger.Info("<****_***>  BEGIN GetMediaName (SDK2).");

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetMediaName (SDK2)  for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL UpdateSdkOutputBin (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // The paper type is passed to the SDK as the media id.
                    mediaInformation = this.sdkContext.GetMediaInformation(mediaId);

                    if (string.IsNullOrEmpty(mediaInformation))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve media name (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting GetMediaInformation (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            if (!string.IsNullOrEmpty(mediaInformation))
            {
                // Exceptions from this parser are not caught here or around the call in
                // UpdateSdkMedia, so they propagate out of Refresh.
                mediaName = SDK2GetMediaInformationParser.GetMediaInformationFromXml(mediaInformation);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error(" <****_***>NO GET STATUS: calling GetMediaName (SDK2) for " + this.DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info(" <****_***>  END GetMediaName (SDK2) for " + this.DriverName);

            // Either the parsed name or an empty string.
            return mediaName;
        }

        /// <summary>
        /// Gets the name of the first connection address of the device.
        /// </summary>
        [XmlIgnore]
        protected string ConnectionTargetName
        {
            get
            {
                // An empty address list gives an empty name instead of an index error; devinfo
                // itself must not be null.
                if (this.devinfo.AddressList.Count < 1)
                {
                    return string.Empty;
                }

                // Only the first address in the list is used, not the preferred one chosen by
                // AddressParser.
                return this.devinfo.AddressList[0].Name;
            }
        }

        /// <summary>
        /// This method will retrive information from printer
        /// </summary>
        /// <param name="mode">Reference to printer mode to obtain right values</param>
        /// <returns>Returns true when printer values have been retrieved without errors; otherwise, false</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Dyn and Mgmt, reviewed. It is OK")]
        public override bool Refresh(RefreshMode mode)
        {
            // Starting from the stored status means that, when RefreshStatus is not requested, the
            // updates and the switch below are gated on the status from the previous Refresh.
            ConnectionStatus currentConnectionStatus = this.CurrentConnectionStatus;

            // Stays false when the context exists and RefreshStatus is not in the mode, so the
            // method then returns true without querying the printer.
            bool status_error = false;

            // Wall-clock start, used only for the timing log at the end.
            DateTime startTime = DateTime.Now; // Start recording time here

            // A context whose device is null counts the same as a missing one. No SDK query is
            // made and Refresh returns false. currentConnectionStatus is set to NotReady, so the
            // switch below reports the printer as not available. The context is created here from
            // the current address, so the next Refresh can query the printer.
            if (this.sdkContext == null || (this.sdkContext != null && this.sdkContext.IsDeviceNull()))
            {
                status_error = true;
                currentConnectionStatus = ConnectionStatus.NotReady;
                HPDesignjetUtilityLogger.Logger.Error("<****> Creating Context in Refresh for " + this.DriverName);
                // With an empty address or model this returns null, and every later Refresh takes
                // this branch again. If the address is already cached, the same cached object
                // comes back, so the branch repeats for as long as that object reports a null
                // device.
                this.sdkContext = RetrieveSdkContext(this.NetworkConnection, this.PrinterConfiguration.SKUPrinterName);
            }
            else if ((mode & RefreshMode.RefreshStatus) != 0)
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> Refresh: Updating status for " + this.DriverName);
                // The lock belongs to this instance, so it serializes this status query with
                // RemoveDevice on the same instance only, not with other instances that share the
                // cached context.
                lock (this.locker)
                {
                    // On an error the status has already been reset to NotReady inside the call.
                    status_error = this.UpdateSdkStatus(ref currentConnectionStatus);
                }
            }

            HPDesignjetUtilityLogger.Logger.Debug("<****_***> Refresh: " + this.DriverName + " status = " + currentConnectionStatus);

            // When the status could not be read, all updates are skipped, but the switch below
            // still records NotReady.
            if (!status_error)
            {
                // Mode is a bit-flag set tested with &. For example, RefreshStatus plus
                // RefreshAlerts with a SleepMode reply fetches only alerts, since every other
                // update needs Ready.
                if ((currentConnectionStatus == ConnectionStatus.Ready) && ((mode & RefreshMode.RefreshInfo) != 0))
                {
                    // The error flag returned by this call is ignored, so a failed info fetch does
                    // not change the Refresh result.
                    this.UpdateSdkInfo();
                }

                // Alerts are the only data also fetched in SleepMode.
                if ((currentConnectionStatus == ConnectionStatus.Ready || currentConnectionStatus == ConnectionStatus.SleepMode) && ((mode & RefreshMode.RefreshAlerts) != 0))
                {
                    this.UpdateSdkAlerts();
                }

                // Supplies, media and output bins run in this order, each only in Ready. None of
                // their failures affects the return value.
                if ((currentConnectionStatus == ConnectionStatus.Ready) && ((mode & RefreshMode.RefreshSupplies) != 0))
                {
                    this.UpdateSdkSupplies();
                }

                if ((currentConnectionStatus == ConnectionStatus.Ready) && ((mode & RefreshMode.RefreshMedia) != 0))
                {
                    this.UpdateSdkMedia();
                }

                if ((currentConnectionStatus == ConnectionStatus.Ready) && ((mode & RefreshMode.RefreshOutputBin) != 0))
                {
                    this.UpdateSdkOutputBin();
                }
            }

            // Only these three statuses change the notification; any other value leaves the
            // current notification as it is.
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
                    // Alerts are cleared only if some exist. The alert manager is then refreshed
                    // with a null list so it drops what it holds for this printer.
                    if (this.Alerts.Count > 0)
                    {
                        this.Alerts = new List<AlertNotification>();

                        this.AlertManagerInfo.Refresh(null, this);
                    }

                    break;
            }

            // Stored after the switch, so the next Refresh without RefreshStatus starts from this
            // value.
            this.CurrentConnectionStatus = currentConnectionStatus;

            // Elapsed time for the whole Refresh, including every retry made by the update
            // methods.
            TimeSpan refreshTime = DateTime.Now - startTime;        // End recording time here
            HPDesignjetUtilityLogger.Logger.Info("<*** END> Updating information for " + this.DriverName + "  --  " + DateTime.Now.ToString());
            HPDesignjetUtilityLogger.Logger.Info("TIMING for Refresh " + this.DriverName + "  -->  TotalSecs[" + refreshTime.TotalSeconds.ToString(CultureInfo.InvariantCulture) + "]  TotalMiliSecs[" + refreshTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) + "] Status [" + this.CurrentConnectionStatus.ToString() + "]");

            // True means the status step succeeded or was not requested; it says nothing about the
            // info, alert, supply, media or output bin fetches.
            return !status_error;
        }

        /// <summary>
        /// This method will update alerts information from GetPrinterAlertsStatus throw the SDK directly by PU.
        /// </summary>
        private void UpdateSdkAlerts()
        {
            // Alerts are replaced from the SDK reply, with a synthetic firmware-upgrade alert put
            // in front when FWUpgradeVM says an upgrade is needed.
            HPDesignjetUtilityLogger.Logger.Info(" <*****_*****>  BEGIN Update UpdateSdkAlerts (directly from PU) for " + this.DriverName);
            bool errorReceived = false;
            int retries = 0;
            string allAlertsStatus = string.Empty;
            // Both lists start empty, so if the parser throws below, Alerts and the alert manager
            // receive empty lists and the current alerts are cleared.
            List<Alert> alertList = new List<Alert>();
            List<AlertNotification> sdkAlerts = new List<AlertNotification>();
            // The language code stays empty and is passed to the SDK on every attempt.
            string languageCode = string.Empty;

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetPrinterAlertsStatus (SDK2)  for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL GetPrinterAlertsStatus (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // The language code is the only argument; the reply is the XML parsed below.
                    allAlertsStatus = this.sdkContext.GetPrinterAlertsStatus(languageCode);

                    if (string.IsNullOrEmpty(allAlertsStatus))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve printer AlertsStatus information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting UpdateSdkAlerts (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            // The upgrade check runs even when no reply arrived. In that case XDocument.Parse
            // throws on the empty string, the catch logs it, and no synthetic alert is made.
            if (FWUpgradeVM.IsFWUpgradeNeeded(this))
            {
                try
                {
                    XDocument doc = XDocument.Parse(allAlertsStatus);
                    // The synthetic alert is built with the same child elements the parser reads
                    // from SDK alerts, with the model tag put into its full and cardinal names and
                    // its severity set to Error.
                    XElement fwUpgradeRequired = new XElement("Alert",
                                    new XElement("Name", "REQUIRED"),
                                    new XElement("Area", "/FIRMWARE/FW_UPGRADE/REQUIRED"),
                                    new XElement("FullName", "/FIRMWARE/FW_UPGRADE/" + FWUpgradeVM.ModelTagToDisplay + "/REQUIRED"),
                                    new XElement("CardinalName", "/FIRMWARE/FW_UPGRADE/" + FWUpgradeVM.ModelTagToDisplay + "/REQUIRED"),
                                    new XElement("Raised", "true"),
                                    new XElement("Severity", "Error"));

                    // AddFirst places the alert before every SDK alert under the root.
                    doc.Root.AddFirst(fwUpgradeRequired);
                    // The rewritten document replaces the raw reply as the input to the alert
                    // parser.
                    allAlertsStatus = doc.ToString();
                }
                catch (Exception exception)
                {
                    HPDesignjetUtilityLogger.Logger.Error(exception.Message);
                }
            }

            if (!string.IsNullOrEmpty(allAlertsStatus))
            {
                try
                {
                    // The parser returns two values in one array: index 0 holds the notifications
                    // for Alerts and index 1 the Alert entries for the alert manager.
                    object[] values = SDK2PrinterAlertStatusXmlParser.GetPrinterAlertsStatusFromXml(this.PrinterConfiguration, allAlertsStatus);
                    sdkAlerts = values[0] as List<AlertNotification>;
                    alertList = values[1] as List<Alert>;
                }
                catch (SDK2XmlParserTagDoesNotExistException exception)
                {
                    HPDesignjetUtilityLogger.Logger.Error(exception.Message);
                }

                // An empty result is only logged; Alerts is still replaced with the empty list.
                if (sdkAlerts.Count == 0)
                {
                    HPDesignjetUtilityLogger.Logger.Error("<*****_*****> UpdateSdkAlerts:Alerts Empty after ParseXmlTree response for " + this.DriverName);
                }

                // Replaced on every non-empty reply, so alerts that are no longer raised
                // disappear.
                this.Alerts = sdkAlerts;

                // Sorted with the default comparer for Alert before the alert manager gets the
                // list.
                alertList.Sort();
                this.AlertManagerInfo.Refresh(alertList, this);
                errorReceived = false;
            }
            else
            {
                // With no reply, Alerts and the alert manager are left as they were.
                HPDesignjetUtilityLogger.Logger.Error(" <****_***>NO GET STATUS: calling UpdateSdkOutputBin (SDK2) for " + this.DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info("<*****_*****> AlertsFromPU: END Querying Consumable Information for" + this.DriverName);
        }

        /// <summary>
        /// This method will update output bin information from GetPrinterOutputDevicesStatus throw the SDK directly by PU.
        /// </summary>
        private void UpdateSdkOutputBin()
        {
            HPDesignjetUtilityLogger.Logger.Info(" <*****_*****>  BEGIN Update SdkOutputBinStatus (directly from PU) for " + this.DriverName);
            // Starting with an empty collection makes a parse exception fall into the empty-result
            // branch below.
            ICollection<PrinterOutputBinStatus> outputBins = new Collection<PrinterOutputBinStatus>();
            bool errorReceived = false;
            int retries = 0;
            string printerOutputDeviceStatus = string.Empty;

            do
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> calling GetPrinterOutputDevicesStatus (SDK2)  for " + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));

                if (this.sdkContext == null)
                {
                    errorReceived = true;
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> FAIL UpdateSdkOutputBin (SDK2)  for " + this.DriverName + " context is null.");
                }
                else
                {
                    // Output bin data comes from the output devices status call.
                    printerOutputDeviceStatus = this.sdkContext.GetPrinterOutputDevicesStatus();

                    if (string.IsNullOrEmpty(printerOutputDeviceStatus))
                    {
                        errorReceived = true;
                        HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve printer OutputDevicesStatus information (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        errorReceived = false;
                    }
                }

                retries++;
            }
            while (errorReceived && retries < 3);

            if (errorReceived && retries == 3)
            {
                HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> getting UpdateSdkOutputBin (SDK2) for" + this.DriverName + "  Retry--->" + retries.ToString(CultureInfo.InvariantCulture));
            }

            if (!string.IsNullOrEmpty(printerOutputDeviceStatus))
            {
                try
                {
                    // A missing tag leaves outputBins as the empty collection created above.
                    outputBins = SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml(printerOutputDeviceStatus);
                }
                catch (SDK2XmlParserTagDoesNotExistException exception)
                {
                    HPDesignjetUtilityLogger.Logger.Error(exception.Message);
                }

                // An empty result keeps the previous OutputBins.
                if (outputBins.Count == 0)
                {
                    HPDesignjetUtilityLogger.Logger.Error("<*****_*****> UpdateSdkOutputBin:OutputBins Empty after ParseXmlTree response for " + this.DriverName);
                    errorReceived = true;
                }
                else
                {
                    // The property is pointed at the new collection instead of refilling the old
                    // one.
                    this.OutputBins = outputBins;
                    errorReceived = false;
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error(" <****_***>NO GET STATUS: calling UpdateSdkOutputBin (SDK2) for " + this.DriverName);
            }

            HPDesignjetUtilityLogger.Logger.Info("<*****_*****> OutputBinFromPU: END Querying Consumable Information for" + this.DriverName);
        }

        /// <summary>
        /// Retrieves the identifier for this device
        /// </summary>
        [XmlIgnore]
        public override string Identifier
        {
            // SerialNumber comes from the device info or from UpdateSdkInfo, so the identifier
            // changes when the serial number does.
            get { return this.SerialNumber; }
        }

        /// <summary>
        /// Confidential information hide indicator.
        /// </summary>
        [XmlIgnore]
        public override bool HideConfidentialInformation
        {
            get
            {
                // Plain backing field; this class reads it nowhere else.
                return this.hideConfidentialInformation;
            }

            set
            {
                // Stored only; nothing in this class reacts to the change.
                this.hideConfidentialInformation = value;
            }
        }

        /// <summary>
        /// Gets or sets for the content assignated to this printer (default none)
        /// </summary>        
        [XmlIgnore]
        public override string Content
        {
            // Defaults to an empty string from the field initializer.
            get { return this.content; }
            set
            {
                // Stored as given; null is not replaced.
                this.content = value;
            }
        }

        /// <summary>
        /// Makes a content configured in the printer
        /// </summary>
        /// <returns>Always an empty string.</returns>
        public override string MakeFiboContent()
        {
            // No content is built for this printer kind; the result does not depend on any state.
            return string.Empty;
        }

        /// <summary>
        /// Reads the given local file
        /// </summary>
        /// <param name="fiboContentLocalPath">The path of the local file</param>
        /// <returns>File content</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is required because we don't know the type of the exception.")]
        public override string ReadLocalFiboContent(string fiboContentLocalPath)
        {
            // Every failure, including a missing file or a null path, is logged and gives an empty
            // string rather than an exception.
            string ret = string.Empty;
            StreamReader sr = null;
            try
            {
                HPDesignjetUtilityLogger.Logger.Error("DevicePrinterHostIO - ReadLocalFiboContent: Starting reading local file content.");
                // The reader opens the path directly with its default encoding detection.
                sr = new StreamReader(fiboContentLocalPath);
                ret = sr.ReadToEnd();
            }
            catch (Exception exception)
            {
                HPDesignjetUtilityLogger.Logger.Error("DevicePrinterHostIO - ReadLocalFiboContent: Reading process fails. " + exception.Message);
            }
            finally
            {
                // The finally block disposes the reader whether the read succeeded or failed; it
                // is null only if opening failed.
                if (sr != null)
                {
                    sr.Dispose();
                }
            }

            // The whole file as one string, or empty on failure.
            return ret;
        }

        /// <summary>
        /// Method used to update connection information when the IP changed for DHCP
        /// </summary>
        /// <param name="source">printer object which includes the updated connection information</param>
        public override void UpdateConnectionInfo(DevicePrinter source)
        {
            // A source of any other DevicePrinter type is ignored without an error.
            DevicePrinterHostSdk sourceHostSdk = source as DevicePrinterHostSdk;

            if (sourceHostSdk != null)
            {
                // Both this instance and the source must have non-null device info, since both are
                // dereferenced here.
                this.devinfo.AddressList = sourceHostSdk.devinfo.AddressList;

                HPDesignjetUtilityLogger.Logger.Info("<****_***> UpdateConnectionInfo: " + sourceHostSdk.Model + " (" + sourceHostSdk.SerialNumber + "). Get the basic address information.");
                // The preferred address is chosen again from the new list, so a changed IP gives a
                // new NetworkConnection and a different dictionary key.
                DeviceDiscoveryNetInfo deviceDiscoveryNetInfo = AddressParser.ConfigureConnectionValues(AddressParser.GetPreferentialConnectionAddress(this.devinfo));

                // All four connection values are overwritten together, as in the device
                // constructor.
                this.ConnectionString = deviceDiscoveryNetInfo.ConnectionString;
                this.InfoConnectionType = deviceDiscoveryNetInfo.InfoConnectionType;
                this.NetworkConnection = deviceDiscoveryNetInfo.NetworkConnection;
                this.HostName = deviceDiscoveryNetInfo.HostName;

                // The context is re-resolved only if this instance already had one. An instance
                // without a context gets one at its next Refresh.
                if (this.sdkContext != null)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***> UpdateConnectionInfo: " + sourceHostSdk.Model + " (" + sourceHostSdk.SerialNumber + "). RetrieveSdkContext(" + this.NetworkConnection + ", " + this.PrinterConfiguration.SKUPrinterName + ")");
                    // The old address's dictionary entry is not removed here; the new address is
                    // looked up in the cache or gets a new context.
                    this.sdkContext = RetrieveSdkContext(this.NetworkConnection, this.PrinterConfiguration.SKUPrinterName);
                }
            }
        }

        /// <summary>
        /// Do Firmware Upgrade
        /// </summary>
        /// <param name="dataBuffer">data Buffer</param>
        /// <returns>false always</returns>
        public override bool DoFirmwareUpgrade(byte[] dataBuffer)
        {
            // Reports failure without reading the buffer.
            return false;
        }

        /// <summary>
        /// This method will return the sdkContext to allow the communication and access to all the printer resources.
        /// </summary>
        /// <param name="address">It's the IP dir associated with the printer in this moment.</param>
        /// <param name="model">It's the model name associate with the printer.</param>
        /// <returns>The communication object witht the printer.</returns>
        private static SdkContext RetrieveSdkContext(string address, string model)
        {
            // Stays null when the address is empty, or when the address is not cached and the
            // model is empty.
            SdkContext sdkContextAux = null;

            // A cache hit ignores the model, which is then used only in the log. For example, two
            // SKUs at one address get the first context created for it.
            if (!string.IsNullOrEmpty(address) && addressPrintersDictionary.TryGetValue(address, out sdkContextAux))
            {
                HPDesignjetUtilityLogger.Logger.Info("<****_***> SUCCESS calling DevicePrinterHostSdk.RetrieveSdkContext() method. The printer " + model + " with address " + address + " has been retrived.");
            }
            else if (!string.IsNullOrEmpty(address) && !string.IsNullOrEmpty(model))
            {
                // On a miss, a new context is built from both values and then added to the shared
                // dictionary.
                int retries = 0;
                bool errorReceived = false;
                sdkContextAux = new SdkContext(address, model);

                // If the (sdkContextAux == null) it is because this printer is not supported on it's model (.dat file), then affect this address from this printer model in the procedure to determine if this printer is compatible with the current driver.
                if (sdkContextAux != null)
                {
                    do
                    {
                        // TryAdd fails only when the address key already exists, for example when
                        // another caller added it meanwhile. The three tries run back to back, and
                        // if the key stays, the new context is returned without being cached.
                        if (addressPrintersDictionary.TryAdd(address, sdkContextAux))
                        {
                            HPDesignjetUtilityLogger.Logger.Info("<****_***> SUCCESS calling DevicePrinterHostSdk.RetrieveSdkContext() method. A new printer " + model + " with address " + address + " has been added in the addressPrintersDictionary table.");
                            errorReceived = false;
                        }
                        else
                        {
                            errorReceived = true;
                            HPDesignjetUtilityLogger.Logger.Error("<****_***> Unable to retrieve the DevicePrinterHostSdk.RetrieveSdkContext() method for a printer " + model + " with address " + address);
                        }

                        retries++;
                    }
                    while (errorReceived && retries < 3);

                    if (errorReceived && retries == 3)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("<****FAIL_RETRIES****> FAIL_ADDING_DICTIONARY calling DevicePrinterHostSdk.RetrieveSdkContext() method. A new printer " + model + " with address " + address + " has not been added in the addressPrintersDictionary table.");
                    }
                }
            }

            // The cached context, a newly built one, or null.
            return sdkContextAux;
        }

        /// <summary>
        /// This method remove the object of the list.
        /// </summary>
        public override void RemoveDevice()
        {
            // Stays false unless the SDK discard succeeds and the dictionary entry is really
            // removed.
            bool result = false;

            // A context with a null device is never discarded; the branch below only logs it.
            if (this.sdkContext != null && !this.sdkContext.IsDeviceNull())
            {
                HPDesignjetUtilityLogger.Logger.Info("DevicePrinterHostSdk.RemoveDevice(): Start the remove device method.");
                lock (this.locker)
                {
                    // A return of 0 counts as success. Any other value leaves the context and its
                    // dictionary entry in place.
                    if (this.sdkContext.DiscardPrinter() == 0)
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("DevicePrinterHostSdk.RemoveDevice(): This IP " + this.NetworkConnection + " has been removed in the SDK2.");

                        // If the key is missing, the context reference is kept even though the SDK
                        // discard succeeded.
                        if (addressPrintersDictionary.ContainsKey(this.NetworkConnection))
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("DevicePrinterHostSdk.RemoveDevice(): This IP " + this.NetworkConnection + " exit in the address dictionary.");
                            SdkContext value = null;
                            // TryRemove can still return false if another caller removed the key
                            // after the ContainsKey check.
                            result = addressPrintersDictionary.TryRemove(this.NetworkConnection, out value);
                            // A null context makes the next Refresh create a new context for this
                            // address through RetrieveSdkContext.
                            this.sdkContext = null;
                            HPDesignjetUtilityLogger.Logger.Debug("DevicePrinterHostSdk.RemoveDevice(): This printer " + this.NetworkConnection + " has been removed by SDK2 dll.");
                        }
                    }

                    // Logs success only when the dictionary entry was removed.
                    if (result)
                    {
                        HPDesignjetUtilityLogger.Logger.Info("<****_***> SUCCESS removing this address " + this.NetworkConnection + " in the address printers table.");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Info("<****_***> FAIL removing this address " + this.NetworkConnection + " in the address printers table or SDK2."); // Check if it is because this printer was added because the (sdkContextAux == null) it is because this printer is not supported on it's model (.dat file).
                    }
                }
            }
            else if (this.sdkContext != null && this.sdkContext.IsDeviceNull())
            {
                // Nothing is discarded or removed here; the context and its dictionary entry stay
                // as they are.
                HPDesignjetUtilityLogger.Logger.Info("<****_***> WARNING The model name " + this.Model + " is not contained in the supported printer list (.dat files). This printer will not be able to remove from the address dictionary."); // Then it don't need to remove
            }
        }
    }
}
