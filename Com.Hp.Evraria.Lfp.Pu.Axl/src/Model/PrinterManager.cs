using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Com.Hp.Evraria.Lfp.HostIO;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Nfib;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Contains all the information about printers and provides means to discover and update them
    /// </summary>
    public class PrinterManager : IPrinterManager
    {
        /// <summary>
        /// Printer discovery strategy
        /// </summary>
        private DiscoveryBase discovery;

        /// <summary>
        /// Printer model names that must be discovered
        /// </summary>
        private ICollection<PrinterSKUConf> modelsToDiscover;

        /// <summary>
        /// Last update date and time
        /// </summary>
        private DateTime lastUpdate;

        /// <summary>
        /// "This whitelist is used to compare printer's name(models) and will
        /// only register the matching printers in Fibonacci."
        /// </summary>
        private string[] whitelist;

        /// <summary>
        /// "This event check if there are new alerts in the AlertManager"
        /// </summary>
        public event EventHandler<EventArgs> NewAlertsInManager;

        /// <summary>
        /// "This property is used to construct the whitelist of printers."
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1819:PropertiesShouldNotReturnArrays",
            Justification = "It must return an array of strings.")]
        public string[] Whitelist
        {
            get
            {
                return this.whitelist;
            }

            set
            {
                this.whitelist = value;
            }
        }

        /// <summary>
        ///  This property keeps the status of Fibonacci(Active or not)
        /// </summary>
        public bool FibonacciActive
        {
            get
            {
                return ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciActive;
            }

            set
            {
                this.SetFibonacciStatus(value);
            }
        }

        /// <summary>
        ///  This property keeps the status of CIP Anonymous(True or false)
        /// </summary>
        public bool IsCipAnonymousProcess
        {
            get
            {
                return ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsAnonymousProcess;
            }

            set
            {
                this.SetCipAnonymousProcessStatus(value);
            }
        }

        /// <summary>
        /// List of all printers, over all networks available
        /// </summary>
        private ICollection<DevicePrinter> printers = new Collection<DevicePrinter>();

        /// <summary>
        /// Driverless printers collection.
        /// </summary>
        private ICollection<DevicePrinter> printersDriverLess = new Collection<DevicePrinter>();

        /// <summary>
        /// The printing system: the device the proactive support checks and prescriptions for no printer belong to.
        /// </summary>
        private DevicePrinter printingSystem = new DevicePrinterPrintingSystem();

        /// <summary>
        /// It is an Instantiation of the Fibonacci engine
        /// </summary>
        private NFibonacci fibonacci = NFibonacci.Instance;

        private bool isFirstDiscovery = true;

        /// <summary>
        /// Setup the manager and initialize items.
        /// </summary>
        /// <param name="discoveryObject">Discovery handle.</param>
        /// <param name="whitelist">Array of printers to be monitored by Fibonacci.</param>
        public PrinterManager(DiscoveryBase discoveryObject, string[] whitelist)
        {
            HPDesignjetUtilityLogger.Logger.Info("PrinterManager:PrinterManager() ---> Start the PrinterManager constructor.");
            // Supported models are loaded first because discovery and driverless loading both rely
            // on them.
            this.InitiliazeModels();
            HPDesignjetUtilityLogger.Logger.Info("PrinterManager:PrinterManager() ---> the models supported has been loaded.");
            this.discovery = discoveryObject;
            this.Whitelist = whitelist;
            ////Register all printers into Fibonacci.
            this.InitializeFibonacci();
            HPDesignjetUtilityLogger.Logger.Info("PrinterManager:PrinterManager() ---> the devices has been registered in Fibonacci.");
        }

        /// <summary>
        /// Defines the destructor for this class.
        /// </summary>
        ~PrinterManager()
        {
           // The engine is a shared instance, so finalizing any manager stops it for the whole
           // process.
           fibonacci.Stop();
        }

        #region Public Methods

        /// <summary>
        /// Check for new printers and active alerts and refresh all that are still active in our discovery
        /// </summary>
        /// <param name="mode">Device update mode (update or discover and update)</param>
        public void DoUpdate(DeviceUpdateMode mode)
        {
            int alertsUpdates = 0;

            switch (mode)
            {
                case DeviceUpdateMode.DiscoverAndUpdate:
                    HPDesignjetUtilityLogger.Logger.Info("Discover devices...INIT TIMING");
                    DateTime t1 = DateTime.Now;
                    this.DiscoveryPrinters();
                    TimeSpan span = DateTime.Now - t1;

                    HPDesignjetUtilityLogger.Logger.Info("TIMING for Discovery  -->  TotalSecs[" + span.TotalSeconds.ToString(CultureInfo.InvariantCulture) + "]  TotalMiliSecs[" + span.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) + "]");

                    DateTime t2 = DateTime.Now;
                    alertsUpdates += this.UpdateDeviceInformation();
                    TimeSpan span2 = DateTime.Now - t2;
                    HPDesignjetUtilityLogger.Logger.Info("TIMING for refresh process  -->  TotalSecs[" + span2.TotalSeconds.ToString(CultureInfo.InvariantCulture) + "]  TotalMiliSecs[" + span2.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) + "]");

                    this.RegisterAllDevicesIntoFibonacci();
                    this.RegisterAllDevicesIntoRadar();

                    TimeSpan span3 = DateTime.Now - t1;
                    HPDesignjetUtilityLogger.Logger.Info("TIMING for Dicovery and Referesh  -->  TotalSecs[" + span3.TotalSeconds.ToString(CultureInfo.InvariantCulture) + "]  TotalMiliSecs[" + span3.TotalMilliseconds.ToString(CultureInfo.InvariantCulture) + "]");
                    break;
                case DeviceUpdateMode.Update:
                    alertsUpdates += this.UpdateDeviceInformation();
                    break;
                default:
                    HPDesignjetUtilityLogger.Logger.Error("Unknown update mode");
                    break;
            }

            // Set after every call, including the unknown-mode branch, so it records the attempt
            // rather than a successful refresh.
            this.lastUpdate = DateTime.Now.ToLocalTime();
            // Raised even when the count is zero, so subscribers are notified after every update
            // pass.
            this.LaunchAlertsChanged(alertsUpdates);
        }

        #region addRemovePrinter

        /// <summary>
        /// Adds a driverless printer and saves it to the configuration.
        /// </summary>
        /// <param name="newPrinter">Device printer to be added.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Return exception as statuscode")]
        public void AddDriverlessPrinter(DevicePrinter newPrinter)
        {
            if (newPrinter != null)
            {
                try
                {
                    // The in-memory lists are updated before the configuration is saved; if saving
                    // throws, the printer stays in memory and the error is only logged.
                    this.printersDriverLess.Add(newPrinter);
                    this.printers.Add(newPrinter);
                    ConfigurationManager.Instance.ConfigurationPrintersDriverlessSettings.Printers.Add(newPrinter);
                    ConfigurationManager.Instance.SaveToDisk(FormatFile.Xml);
                }
                catch (Exception error)
                {
                    HPDesignjetUtilityLogger.Logger.Error("Error adding driverless printer: " + newPrinter.NetworkConnection + " - " + error.Message);
                }
            }
        }

        /// <summary>
        /// Method to delete a driverless printer.
        /// </summary>
        /// <param name="printer">Device printer to be removed.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Return exception as statuscode")]
        public void DeleteDriverlessPrinter(DevicePrinter printer)
        {
            HPDesignjetUtilityLogger.Logger.Info("PrinterManager.DeleteDriverlessPrinter(): Start remove printer metheod.");
            if (printer != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("PrinterManager.DeleteDriverlessPrinter(): This printer " + printer.NetworkConnection + " is not null.");
                try
                {
                    // The && short-circuits: if the printer is not in the main list, the
                    // driverless list is not touched. The flag is 1 only when both removals
                    // succeed.
                    int flag = (this.printers.Remove(printer) && this.printersDriverLess.Remove(printer)) ? 1 : 0;

                    if (flag != 0)
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("PrinterManager.DeleteDriverlessPrinter(): This printer " + printer.NetworkConnection + " has been removed of the 'PrintersDriverLess' and 'Printers' list.");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("PrinterManager.DeleteDriverlessPrinter(): <<FAILED>> This application could not be able to remove this printer " + printer.NetworkConnection + " of the 'PrintersDriverLess' and 'Printers' list.");
                    }

                    // Checked after removal, so the device is removed from the SDK2 host only when
                    // no remaining printer still uses the same network connection.
                    if (flag != 0 && printer.PrinterConfiguration.PrinterCommunicationMode == CommunicationMode.SDK2 && !this.NetworkConnectionIsFound(printer.NetworkConnection))
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("PrinterManager.DeleteDriverlessPrinter(): Start process for removing this printer " + printer.NetworkConnection + " of the SDK2.");
                        printer.RemoveDevice();
                        HPDesignjetUtilityLogger.Logger.Debug("PrinterManager.DeleteDriverlessPrinter(): Finish process for removing this printer " + printer.NetworkConnection + " of the SDK2.");
                    }

                    // Runs whatever the flag is, so the saved configuration drops the printer even
                    // if the in-memory lists did not hold it.
                    ConfigurationManager.Instance.ConfigurationPrintersDriverlessSettings.Printers.Remove(printer);
                    ConfigurationManager.Instance.SaveToDisk(FormatFile.Xml);
                }
                catch (Exception error)
                {
                    HPDesignjetUtilityLogger.Logger.Error("Error deleting driverless printer: " + printer.NetworkConnection + " - " + error.Message);
                }
            }
        }

        /// <summary>
        /// Check if network connection has been found.
        /// </summary>
        /// <param name="networkConnection">Net work connection of the printer object.</param>
        /// <returns>True if is found or false otherwise.</returns>
        public bool NetworkConnectionIsFound(string networkConnection)
        {
            // Plain string equality, so the match is exact and case-sensitive.
            bool result = false;

            foreach (DevicePrinter printer in this.printers)
            {
                if (networkConnection == printer.NetworkConnection)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Static method that loads printers from an XML configuration file.
        /// </summary>
        /// <returns>List of Xml data row if the load process has worked propertly or without printers.</returns>
        public static ICollection<DevicePrinter> LoadPrintersFromFile()
        {
            ConfigurationManager.Instance.LoadFromDisk(FormatFile.Xml);
            return ConfigurationManager.Instance.ConfigurationPrintersDriverlessSettings.Printers;
        }

        /// <summary>
        /// Static method that loads driverless printers from a list of printers obtained from an XML configuration file, only if configured as "Driverless".
        /// </summary>
        /// <param name="printerSKUList">List of Printers with his own StoragSubSystem configuration (from an XML file).</param>
        /// <returns>FullList of driverless printers if the load process has worked propertly or without printers.</returns>
        public static ICollection<DevicePrinter> LoadPrintersDriverless(ICollection<PrinterSKUConf> printerSKUList)
        {
            // Loads the configuration from disk again on each call.
            ICollection<DevicePrinter> printersFromFile = LoadPrintersFromFile();

            Collection<DevicePrinter> printerListToReturn = new Collection<DevicePrinter>();
            foreach (DevicePrinter printer in printersFromFile)
            {
                DevicePrinter newPrinter = null;

                Collection<Address> addressList = new Collection<Address>();
                Address address = AddressParser.CreateNewAddress(printer.NetworkConnection);
                addressList.Add(address);
                DeviceInfo infoPrinter = new DeviceInfo(addressList);
                infoPrinter.Model = printer.Model;
                infoPrinter.DisplayName = printer.DriverName;

                // A printer whose model matches no supported SKU, or any printer when the SKU list
                // is null, is left out of the result. The first SKU with the same name wins.
                if (printerSKUList != null)
                {
                    foreach (PrinterSKUConf printerSKU in printerSKUList)
                    {
                        if (printerSKU.SKUPrinterName == infoPrinter.Model)
                        {
                            // A color center manager is created only for SKUs that declare one.
                            var colorCenterManager = printerSKU.SKUWithColorCenter ? new NorsaVelManager() : null;

                            // The communication mode of the SKU decides which device class is
                            // built.
                            if (printerSKU.PrinterCommunicationMode == CommunicationMode.SDK2)
                            {
                                newPrinter = new DevicePrinterHostSdk(infoPrinter, printerSKU, colorCenterManager);
                            }
                            else
                            {
                                newPrinter = new DevicePrinterHostIO(infoPrinter, printerSKU, colorCenterManager);
                            }

                            newPrinter.IsDriverlessPrinter = true;

                            HPDesignjetUtilityLogger.Logger.Debug("<Adding Driverless Printer from configuration file> FIND IT!!! Printer information for" + newPrinter.NetworkConnection + " --->" + infoPrinter.DisplayName);
                            break;
                        }
                    }
                }

                if (newPrinter != null)
                {
                    printerListToReturn.Add(newPrinter);
                }
            }

            return printerListToReturn;
        }

        /// <summary>
        /// Updates the printers information.
        /// </summary>
        /// <returns>number of alerts which raised or went away</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "All objects added to UpdateWorkerManager are automatically disposed")]
        private int UpdateDeviceInformation()
        {
            int alertsUpdates = 0;
            // Each NewAlerts event raised by any printer during this pass adds one to the count;
            // the same handler instance is used so it can be unsubscribed below.
            EventHandler<EventArgs> alertsChanged = (s, e) => ++alertsUpdates;

            HPDesignjetUtilityLogger.Logger.Info("Updating device information");

            // On the very first discovery only the first printer in the list gets a full refresh
            // and every later printer gets a status refresh. On every later pass all printers get
            // a full refresh. Example with three printers: first pass gives RefreshAll,
            // RefreshStatus, RefreshStatus; later passes give RefreshAll three times.
            bool isAllRefresh = true;
            bool isFirstInRefreshAll = true;

            using (var updater = new UpdateWorkerManager())
            {
                foreach (DevicePrinter printer in this.printers)
                {
                    // isFirstInRefreshAll is still true only for the first printer, so this
                    // switches off the full refresh from the second printer on, and only during
                    // the first discovery.
                    if (this.isFirstDiscovery && false == isFirstInRefreshAll)
                    {
                        isAllRefresh = false;
                    }

                    HPDesignjetUtilityLogger.Logger.Debug(@"Event Subscription - AlertManager.NewAlerts");
                    printer.AlertManagerInfo.NewAlerts += alertsChanged;
                    updater.Add(new UpdateWorker(printer, isAllRefresh));
                    isFirstInRefreshAll = false;
                }

                // Cleared before the workers run, so the first-discovery rule applies to exactly
                // one pass even if that pass fails.
                this.isFirstDiscovery = false;

                // Run only starts the background workers; the loop below is what makes this method
                // block until every worker has set Completed.
                updater.Run();

                // Polls every 100 ms. With no printers the manager has no workers, IsCompleted is
                // true at once and the loop is skipped.
                while (false == updater.IsCompleted)
                {
                    Thread.Sleep(100);
                }

                // Unsubscribes only after all workers finished, so alerts raised late in a refresh
                // are still counted and the local handler is not kept alive by the printers.
                foreach (DevicePrinter printer in this.printers)
                {
                    printer.AlertManagerInfo.NewAlerts -= alertsChanged;
                }
            }

            return alertsUpdates;
        }

        #endregion

        /// <summary>
        /// Gets a copy of the collection of printers used by the object.
        /// </summary>
        public ICollection<DevicePrinter> Printers
        {
            get
            {
                // Returns a new collection holding only real printers from both the main and the
                // driverless lists, each once (discovery puts the driverless printers in the main
                // list too); adding to or removing from it does not change the manager.
                ICollection<DevicePrinter> printersToReturn = new Collection<DevicePrinter>();
                foreach (DevicePrinter printer in this.printers)
                {
                    if (printer.IsRealPrinter)
                    {
                        printersToReturn.Add(printer);
                    }
                }

                foreach (DevicePrinter printer in this.printersDriverLess)
                {
                    if (printer.IsRealPrinter && !this.printers.Contains(printer))
                    {
                        printersToReturn.Add(printer);
                    }
                }
                return printersToReturn;
            }
        }

        /// <summary>
        /// Gets the list of discovered, supported and accessible printers.
        /// </summary>
        public ICollection<DevicePrinter> Devices
        {
            get
            {
                // Returns the internal list itself, so changes made by a caller affect the
                // manager.
                return this.printers;
            }
        }

        /// <summary>
        /// Last update date and time
        /// </summary>
        public DateTime LastUpdate
        {
            get
            {
                return this.lastUpdate;
            }

            protected set
            {
                this.lastUpdate = value;
            }
        }

        /// <summary>
        /// Register devices into Radar(BELNERELManager)
        /// </summary>
        public void RegisterAllDevicesIntoRadar()
        {
            List<BELNERELDevice> listDevices = new List<BELNERELDevice>();
            // Built from the filtered Printers copy, so only real printers are sent.
            foreach (DevicePrinter device in this.Printers)
            {
                string uniqueId = device.GetUniqueId();
                BELNERELDevice BELNERELDevice = new BELNERELDevice(device.DriverName, device.Model, uniqueId);
                listDevices.Add(BELNERELDevice);
            }

            BELNERELManager.UpdateDeviceList(listDevices);
        }

        /// <summary>
        /// Method for registering all discovered printer devices with Fibonacci for Usage data.
        /// </summary>
        public void RegisterAllDevicesIntoFibonacci()
        {
            // One start time is shared by every device registered in this pass.
            DateTime startTime = System.DateTime.Now;

            // Builds an alternation of the whitelist entries. Example: entries "T1" and "Z2" give
            // the pattern "(T1)|(Z2)", which matches any model containing either entry anywhere in
            // its name.
            string whitelistPattern = string.Empty;
            int wlCount = 0;
            //// This string format will match printers names with "OR" operator.
            foreach (string printerName in this.Whitelist)
            {
                if (wlCount == 0)
                {
                    whitelistPattern = "(" + printerName + ")";
                }
                else
                {
                    whitelistPattern = whitelistPattern + "|(" + printerName + ")";
                }

                wlCount++;
            }

            // Works on the Printers copy, so only printers flagged IsRealPrinter are considered.
            foreach (DevicePrinter device in this.Printers)
            {
                if (Regex.Match(device.Model, whitelistPattern).Success)
                {
                    // The privacy flag is applied before registration so the device is registered
                    // in the current anonymous mode.
                    device.HideConfidentialInformation = this.IsCipAnonymousProcess;
                    // Whitelisted printers without a serial number are not registered; they get
                    // the privacy flag only.
                    if (device.SerialNumber != null)
                    {
                        this.fibonacci.RegisterDevice(device, startTime);
                    }
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Info(@"WHITE_LIST: Printer not found into the whitelist");  
                }          
            }           
        }

        /// <summary>
        /// Refreshes the alerts of all printers, stopping at the first failure.
        /// </summary>
        /// <returns>True if the last refreshed printer succeeded, false otherwise.</returns>
        public bool RefreshAlertsAllPrinters()
        {
            // Stops at the first printer whose refresh fails. With no printers the result is
            // false.
            bool result = false;

            foreach (DevicePrinter printer in this.printers)
            {
                result = printer.Refresh(RefreshMode.RefreshAlerts);
                if (!result)
                {
                    break;
                }
            }

            return result;
        }

        #region Protected Methods

        /// <summary>
        /// Method that works with the Fibonacci engine and switch on or off the status.
        /// </summary>
        /// <param name="value">Value that reflects the status.</param>
        protected void SetFibonacciStatus(bool value)
        {
            // Nothing happens when the value is unchanged, so the engine is not restarted or
            // stopped twice.
            if (value != this.FibonacciActive)
            {
                ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciActive = value;
                // Reads back the stored setting, so start or stop follows what was written to the
                // configuration. A start also forces an immediate dispatch.
                if (this.FibonacciActive)
                {
                    this.fibonacci.Start();
                    this.fibonacci.ForceDispatch();
                }
                else
                {
                    this.fibonacci.Stop();
                }
            }
        }

        /// <summary>
        /// Method that switch on or off the status of the variable that controls the CIP Anonymous Process.
        /// </summary>
        /// <param name="value">Value that reflects the status.</param>
        protected void SetCipAnonymousProcessStatus(bool value)
        {
            // Only a real change rewrites the setting and reapplies the flag to every printer.
            if (value != this.IsCipAnonymousProcess)
            {
                ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsAnonymousProcess = value;
                this.RefreshCipAnonymousStatus();
            }
        }

        /// <summary>
        /// Method for applying Fibonacci privacy stage to all discovered printer devices.
        /// </summary>
        protected void RefreshCipAnonymousStatus()
        {
            foreach (DevicePrinter device in this.Printers)
            {
                device.HideConfidentialInformation = this.IsCipAnonymousProcess;
            }
        }

        /// <summary>
        /// Gets and sets the Discovery handle
        /// </summary>
        protected DiscoveryBase Discovery 
        {
            get
            { 
                return this.discovery; 
            }

            set
            {
                this.discovery = value;
            }
        }

        #endregion

        /// <summary>
        /// Initialize Fibonacci engine(Register and dispatch devices).
        /// </summary>
        private void InitializeFibonacci()
        {
            this.RegisterAllDevicesIntoFibonacci();

            if (this.FibonacciActive)
            {
                this.fibonacci.Start();
            }
        }

        /// <summary>
        /// Updates all supported printer models.
        /// </summary>
        private void InitiliazeModels()
        {
            this.modelsToDiscover = FuturamaConfiguration.ModelsSupported;
        }

        /// <summary>
        /// Discovery printers and Update the printer list.
        /// </summary>
        private void DiscoveryPrinters()
        {
            DevicePrinterListUpdater printerListUpdater = new DevicePrinterListUpdater();
            ICollection<DevicePrinter> tmpPrinterList = this.Discovery.RunQueuesDiscovery(this.modelsToDiscover, FuturamaConfiguration.GenericDriverModelsSupported);

            // The first discovery, when the list is empty, also loads the driverless printers
            // saved in the configuration; later passes reuse the list already held.
            if ((this.printers == null) || (this.printers.Count == 0))
            {
                this.printersDriverLess = LoadPrintersDriverless(this.modelsToDiscover);
                printerListUpdater.Update(this.printers, tmpPrinterList);
                if (this.printersDriverLess.Count > 0)
                {
                    printerListUpdater.AddList(this.printers, this.printersDriverLess);
                }
            }
            else if (tmpPrinterList != null)
            {
                // Later passes merge the fresh discovery into the existing list and re-add the
                // driverless printers, then copy connection details from each matching freshly
                // discovered printer onto the one already held. A pass whose discovery gave no
                // list keeps the list already held as it is.
                printerListUpdater.Update(this.printers, tmpPrinterList);

                printerListUpdater.AddList(this.printers, this.printersDriverLess);

                try
                {
                    foreach (DevicePrinter printer in this.printers)
                    {
                        foreach (DevicePrinter auxiliaryPrinter in tmpPrinterList)
                        {
                            if (auxiliaryPrinter.Equals(printer))
                            {
                                printer.UpdateConnectionInfo(auxiliaryPrinter);
                            }
                        }
                    }
                }
                catch (InvalidOperationException iopex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("PrinterManager --> DiscoverAndUpdate exception: " + iopex.Message);
                }
            }

            // The merge keeps only printers, so the printing system is listed again after it.
            if (!this.printers.Contains(this.printingSystem))
            {
                this.printers.Add(this.printingSystem);
            }

            // Freshly discovered printers that did not end up in the list are disposed here, since
            // nothing else keeps them.
            if (tmpPrinterList != null)
            {
                foreach (DevicePrinter printer in tmpPrinterList)
                {
                    if (false == printerListUpdater.Contains(this.printers, printer))
                    {
                        printer.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Launch an event if the number of alerts changed.
        /// </summary>
        /// <param name="alertsUpdates">Number of alerts in the alert list.</param>
        protected void LaunchAlertsChanged(int alertsUpdates)
        {
            HPDesignjetUtilityLogger.Logger.Info("New alerts available in manager!");

            if (this.NewAlertsInManager != null)
            {
                EventArgs e = new AlertsUpdatesEventArgs(alertsUpdates);
                this.NewAlertsInManager(this, e);
            }
        }

        /// <summary>
        /// Method that call the IP discovery.
        /// </summary>
        /// <param name="printerId">ID of the printer searched in the driver.</param>
        /// <returns>Information of the printer found by the discovery.</returns>
        public DeviceDiscoveryNetInfo DiscoverDriverlessPrinter(string printerId)
        {
            // Looks up a single printer by its id among the supported models.
            return this.Discovery.RunIPDiscovery(this.modelsToDiscover, printerId);
        }

        /// <summary>
        /// Method that call the discovery strategy to search all the devices in the fixed net.
        /// </summary>
        /// <returns>List of printers that im the net.</returns>
        public ICollection<DeviceDiscoveryNetInfo> DiscoverPrintersByNet()
        {
            // Searches the network for any of the supported models.
            return this.Discovery.RunNetDiscovery(this.modelsToDiscover);
        }

        #region Update

        /// <summary>
        /// Represents a thread that interact with alerts and printers
        /// </summary>
        internal sealed class UpdateWorker : IDisposable
        {
            /// <summary>
            /// Initialize an instance of an thread for printer and alerts
            /// </summary>
            /// <param name="printer">Printer that will be updated</param>
            /// <param name="isRefreshAll">Refresh all process</param>
            public UpdateWorker(DevicePrinter printer, bool isRefreshAll)
            {
                this.IsRefreshAll = isRefreshAll;

                this.Completed = false;
                this.printerObject = printer;
            }

            /// <summary>
            /// Gets or sets a value indicating whether the work has been completed
            /// </summary>
            public bool Completed { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether a full refresh must be performed
            /// </summary>
            public bool IsRefreshAll { get; set; }

            /// <summary>
            /// Finalizes an instance of the UpdateWorker class
            /// </summary>
            ~UpdateWorker()
            {
                this.Dispose(false);
            }

            /// <summary>
            /// Executes the update in a background worker and notifies of the changes in the progress
            /// </summary>
            /// <param name="refreshMode">Refresh operation to perform</param>
            public void RunUpdate(RefreshMode refreshMode)
            {
                this.worker.WorkerReportsProgress = false;
                this.worker.WorkerSupportsCancellation = false;
                HPDesignjetUtilityLogger.Logger.Debug(@"Event Subscription - PrinterManager.BackgroundWorker.DoWork");
                // Subscribes on every call, so a worker is meant to be run only once.
                this.worker.DoWork += this.InternalDoWork;
                this.worker.RunWorkerAsync(refreshMode);
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
            private void InternalDoWork(object sender, DoWorkEventArgs e)
            {
                // The refresh mode is passed as the worker argument by RunUpdate.
                RefreshMode refreshMode = (RefreshMode)e.Argument;

                try
                {
                    // USB printers whose SKU does not support USB are skipped and marked complete
                    // without a refresh.
                    if (this.printerObject.ConnectionString == "USB" && !this.printerObject.PrinterConfiguration.SkuUsbSupported)
                    {
                        this.Completed = true;
                    }
                    else
                    {
                        int numberOfRetries = 0;

                        HPDesignjetUtilityLogger.Logger.Info("PrinterManager.InternalDoWork(): Getting information of " + this.printerObject.Model);

                        // A full refresh is retried while the printer stays uninitialized, up to
                        // 10 attempts with a 1 second pause before each retry, so at most about 9
                        // seconds of waiting per printer. Status refreshes are tried once.
                        if (this.IsRefreshAll)
                        {
                            do
                            {
                                if (numberOfRetries > 0)
                                {
                                    HPDesignjetUtilityLogger.Logger.Info("PrinterManager.InternalDoWork(): Printer " + this.printerObject.Model + " not initialized. Retries = " + numberOfRetries);
                                    Thread.Sleep(1000);
                                }

                                this.printerObject.Refresh(refreshMode);
                                numberOfRetries++;

                            } while (this.printerObject.CurrentConnectionStatus == ConnectionStatus.NotInitialized && numberOfRetries < 10);
                        }
                        else
                        {
                            this.printerObject.Refresh(refreshMode);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Exceptions are logged and swallowed so that one failing printer cannot stop
                    // the pass; Completed is still set below.
                    HPDesignjetUtilityLogger.Logger.Error("####### Printer Manager - InternalDoWork ---> Exception in Refresh #######-->[" + error.Message + "]");
                    HPDesignjetUtilityLogger.Logger.Error("####### Printer Manager - InternalDoWork ---> Exception in Refresh #######-->[" + error.Source + "]");
                    HPDesignjetUtilityLogger.Logger.Error("####### Printer Manager - InternalDoWork ---> StackTrace #######-->");
                    HPDesignjetUtilityLogger.Logger.Error(error.StackTrace);
                    HPDesignjetUtilityLogger.Logger.Error("####### Printer Manager - InternalDoWork ---> StackTrace ENDED #######-->");

                    if (this.printerObject.Model != null)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("PRINTER--->[" + this.printerObject.Model + "]");
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Error("PRINTER--->[this.printerObject.Model IS NULL !!!]");
                    }
                }

                HPDesignjetUtilityLogger.Logger.Info("PRINTER--->[" + this.printerObject.Model + " | " + this.printerObject.NetworkConnection + "]");

                // Always reached, on success, skip or exception, so the waiting loop in
                // UpdateDeviceInformation always ends.
                this.Completed = true;
            }

            private readonly BackgroundWorker worker = new BackgroundWorker();

            /// <summary>
            /// Releases all the resources used by this class
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases all the resources used by this class.
            /// </summary>
            /// <param name="disposing">Whether this instance is being disposed from the finalizer or not</param>
            private void Dispose(bool disposing)
            {
                // Only an explicit Dispose releases the background worker; the finalizer path does
                // not touch other managed objects.
                if (disposing)
                {
                    this.worker.Dispose();
                }
            }

            private DevicePrinter printerObject;
        }

        /// <summary>
        /// Manages UpdateWorker instances
        /// </summary>
        internal sealed class UpdateWorkerManager : IDisposable
        {
            /// <summary>
            /// Finalizes an instance of the UpdateWorkerManager class
            /// </summary>
            ~UpdateWorkerManager()
            {
                this.Dispose(false);
            }

            /// <summary>
            /// Releases all the resources used by this class
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases all the resources used by this class.
            /// </summary>
            /// <param name="disposing">Whether this instance is being disposed from the finalizer or not</param>
            private void Dispose(bool disposing)
            {
                // Disposes every worker the manager holds; the using block in
                // UpdateDeviceInformation ends here after all have completed.
                if (disposing)
                {
                    foreach (UpdateWorker worker in this.workerList)
                    {
                        worker.Dispose();
                    }
                }
            }

            /// <summary>
            /// Add a new worker to the internal collection
            /// </summary>
            /// <param name="worker">Worker to add</param>
            public void Add(UpdateWorker worker)
            {
                this.workerList.Add(worker);
            }

            /// <summary>
            /// Run all the workers
            /// </summary>
            /// <remarks>This method doesn't wait for the workers to finish, user must check the IsCompleted property</remarks>
            public void Run()
            {
                foreach (UpdateWorker worker in this.workerList)
                {
                    // Each worker gets a full refresh or a status refresh according to the flag it
                    // was created with.
                    if (worker.IsRefreshAll)
                    {
                        worker.RunUpdate(RefreshMode.RefreshAll);
                    }
                    else
                    {
                        worker.RunUpdate(RefreshMode.RefreshStatus);
                    }

                }
            }

            /// <summary>
            /// Gets a value indicating whether all the work has been completed
            /// </summary>
            public bool IsCompleted
            {
                get
                {
                    // True when every worker has completed, and also true when there are no
                    // workers at all.
                    int completed = 0;
                    foreach (UpdateWorker worker in this.workerList)
                    {
                        if (worker.Completed)
                        {
                            completed++;
                        }
                    }

                    return completed == this.workerList.Count;
                }
            }

            private List<UpdateWorker> workerList = new List<UpdateWorker>();
        }

        #endregion

        #endregion
    }
}
