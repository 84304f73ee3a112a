namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// The Class is used to Manage the proactive support scanning process.
    /// </summary>
    public class ProactiveSupportScanRulesVM : ViewModelBase, IHPPSCheckCallback
    {
        #region privatedata

         /// <summary>
        /// Represent an instance of the manager's proactive support.
        /// </summary>
        private BELNERELManager radarManager = new BELNERELManager();

        /// <summary>
        /// Represent an instance of the window's title.
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// Represent the devices being scanned, indexed by their unique id.
        /// </summary>
        private Dictionary<string, RadarCheckDevice> devicesList = new Dictionary<string, RadarCheckDevice>();

        /// <summary>
        /// Represent an instance of the device controller.
        /// </summary>
        private IViewControllerRadar controller;

        /// <summary>
        /// Represent an instance of the literal locator which is used to get current locale.
        /// </summary>
        private ILiteralStringLocator locator = ServiceLocator.GetService<ILiteralStringLocator>();

        /// <summary>
        /// Represent an instance of the manager which is used to retrieve the devices.
        /// </summary>
        private IPrinterManager printerManager;
        #endregion

        /// <summary>
        /// Raised to ask the view to close the form.
        /// </summary>
        public event EventHandler<EventArgs> CloseRadarCheckForm;

        /// <summary>
        /// Generic method to initialize object and start the scanning process.
        /// </summary>
        /// <param name="printerManagerInstance">Reference to the printer manager instance.</param>
        /// <param name="controllerObject">Controller instance reference.</param>
        public void InitializeObject(IPrinterManager printerManagerInstance, IViewControllerRadar controllerObject)
        {
            // The printer manager has to be set before Start, because Start builds the device rows
            // from it and OnDeviceQuery passes it on.
            this.printerManager = printerManagerInstance;
            this.controller = controllerObject;
            this.Start();
        }

        #region publicatributes

        /// <summary>
        /// Indicate if ModalWindow need to show the close button.
        /// </summary>
        public static bool ModalWindowCloseButtonVisibility
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the window title
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (this.windowTitle == null)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle(
                                                        "litIndexText2HelpLowerCase",
                                                        ServiceLocator.GetService<ILiteralStringLocator>(),
                                                        false);
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets a reference the device controller.
        /// </summary>
        public IViewControllerRadar Controller
        {
            get
            {
                return this.controller;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if Radar's scanning process is finished.
        /// </summary>
        public bool IsFinished { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if Radar's scanning process has been canceled.
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if Radar's scanning process has failed.
        /// </summary>
        public bool IsFailed { get; set; }

        /// <summary>
        /// Gets or sets the Proactive support notification test.
        /// </summary>
        public string BELNERELNotificationText { get; set; }
        #endregion

        /// <summary>
        /// Implement of the callback method to show the scanning progress.
        /// </summary>
        /// <param name="eventData">With the current state of the scanning process.</param>
        public void OnCheckEvent(BELNERELCheckEvent eventData)
        {
            if (eventData != null)
            {
                switch (eventData.Status)
                {
                    case BELNERELCheckStatus.Scanning:
                    case BELNERELCheckStatus.DeviceCompleted:
                        {
                            if (eventData.Device != null)
                            {
                                // Events for devices that were not added by
                                // InitializeScanningDevices, or that have a null id, model or
                                // name, are skipped without a message.
                                if (this.IsValidDeviceContent(eventData.Device))
                                {
                                    // Key lookup by the device's Id assumes it matches the
                                    // GetUniqueId value used as the key when the list was built.
                                    this.devicesList[eventData.Device.Id].Status = LocalizeStatusCompletedText(this.locator, eventData.Status);
                                    this.devicesList[eventData.Device.Id].FillColor = FillStatusColor(eventData.Status);
                                }
                            }
                            else if (this.devicesList.ContainsKey("Printing System"))
                            {
                                // An event with no device goes to the printing system's row, whose
                                // unique id is "Printing System"; with no such row it is skipped.
                                this.devicesList["Printing System"].Status = LocalizeStatusCompletedText(this.locator, eventData.Status);
                                this.devicesList["Printing System"].FillColor = FillStatusColor(eventData.Status);
                            }

                            // DevicesList builds a new collection on each read, so this
                            // notification is what makes the view pick up the changed rows.
                            this.OnPropertyChanged("DevicesList");

                            break;
                        }

                    case BELNERELCheckStatus.CheckCompleted:
                        {
                            HPDesignjetUtilityLogger.Logger.Info("Radar's scanning process finish.");

                            this.IsFinished = true;
                            this.IsFailed = eventData.Failed;
                            this.IsCanceled = eventData.Canceled;
                            this.OnPropertyChanged("IsFinished");

                            break;
                        }

                    default:
                        {
                            // Any status other than the three above ends the whole scan as failed.
                            HPDesignjetUtilityLogger.Logger.Error("Radar's scanning callback returns an unknow eventData.Status value.");

                            this.FinalizeWithError();
                            this.OnPropertyChanged("IsFinished");

                            break;
                        }
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("Radar's scanning callback returns a null eventData.");

                // This path raises no IsFinished notification, unlike the default branch above.
                this.FinalizeWithError();
            }
        }

        /// <summary>
        ///  Delegates on the scanning modules to obtain the devices and recommendations.
        /// </summary>
        /// <param name="type">
        ///  Type of data query that is being requested (Generic by now).
        /// </param>
        /// <param name="location">
        ///  Identifies the code location that is performing the query and which may need to determine availability. Reserved value '' means unspecified
        /// </param>
        /// <param name="device">
        ///  Specifies a device context when needed.
        /// </param>
        /// <returns>
        ///  An XML document containing the data being queried, or empty 
        /// </returns>
        public string OnDeviceQuery(BELNERELDeviceQueryType type, string location, BELNERELDevice device)
        {
            // Both the query and the returned XML are handled by RadarImplementEvents, and this
            // method only passes the printer manager along.
            return RadarImplementEvents.GetDataQueryTree(type, location, device, this.printerManager);
        }

        /// <summary>
        ///  Gets a list of devices to show.
        /// </summary>
        public ObservableCollection<RadarCheckDevice> DevicesList
        {
            get
            {
                // Each read returns a new copy, so items added to it are not kept. The values are
                // listed in dictionary order.
                ObservableCollection<RadarCheckDevice> result = new ObservableCollection<RadarCheckDevice>();
                foreach (RadarCheckDevice item in this.devicesList.Values)
                {
                    result.Add(item);
                }

                return result;
            }
        }

        #region Public methods Command

        /// <summary>
        /// Cancels the scanning process.
        /// </summary>
        public void CancelRadarManagerCheck()
        {
            this.radarManager.CancelCheck();
        }

        #endregion

        #region Genericmethods

        /// <summary>
        /// Method that executes verification before closing while update have no finished yet.
        /// </summary>
        /// <returns>If we can close the window.</returns>
        public bool CanExecuteClosing()
        {
            // This uses the same cancel prompt text as the download window. The controller has to
            // be set first.
            string questionMessage = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload");
            bool answer = this.controller.AdviceMessageBox(questionMessage, ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default);

            return answer;
        }

        /// <summary>
        /// Method that handles the user cancel operation.
        /// </summary>
        protected void TryToCancelCheck()
        {
            this.IsCanceled = true;
            this.CloseForm();
        }

        /// <summary>
        /// Method to invoke the event with the close command.
        /// </summary>
        protected void CloseForm()
        {
            if (this.CloseRadarCheckForm != null)
            {
                this.CloseRadarCheckForm.Invoke(null, null);
            }
        }

        /// <summary>
        /// Method to manage the view initialization.
        /// </summary>
        protected void Start()
        {
            // The text and the device rows have to be ready before CheckNow, because scan events
            // update rows that already exist.
            this.BELNERELNotificationText = LocalizeBELNERELNotificationText(this.locator);
            this.InitializeScanningDevices(this.locator);

            // Initialice flags.
            this.IsFinished = false;
            this.IsCanceled = false;
            this.IsFailed = false;

            HPDesignjetUtilityLogger.Logger.Info("BELNERELManager - ProactiveSupportScanRulesVM.Start ----> Radar manager launch CheckNow.");
            // NotIdle means another check is running. It is cancelled and retried on a worker
            // thread, which reports the outcome of its retry.
            BELNERELError result = this.radarManager.CheckNow(this);

            using (BackgroundWorker worker = new BackgroundWorker())
            {
                if (result == BELNERELError.NotIdle)
                {
                    worker.WorkerReportsProgress = false;
                    worker.WorkerSupportsCancellation = false;
                    worker.DoWork += new DoWorkEventHandler(this.CancelAndLaunchNewCheck);
                    worker.RunWorkerAsync();
                }
            }

            // Any other failure marks every row as completed and the scan as failed.
            if (result != BELNERELError.Success && result != BELNERELError.NotIdle)
            {
                this.FinalizeWithError();
            }
        }

        /// <summary>
        /// Method to cancel a task and launch a new one.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        protected void CancelAndLaunchNewCheck(object sender, DoWorkEventArgs e)
        {
            HPDesignjetUtilityLogger.Logger.Info("BELNERELManager - ProactiveSupportScanRulesVM.Start ----> Canceling check.");

            BELNERELError result = BELNERELError.NotIdle;
            int count = 0;
            this.CancelRadarManagerCheck();

            // The loop retries every 500 ms until CheckNow is no longer NotIdle, for at most 40
            // tries, which is 20000 ms.
            while ((result == BELNERELError.NotIdle) && (count < 20000))
            {
                HPDesignjetUtilityLogger.Logger.Info("BELNERELManager - ProactiveSupportScanRulesVM.Start ----> While cancel check.");
                count += 500;
                System.Threading.Thread.Sleep(500);
                result = this.radarManager.CheckNow(this);
            }

            // A retry that started the check is reported through OnCheckEvent; one that did not
            // ends the scan as failed.
            if (result != BELNERELError.Success)
            {
                this.FinalizeWithError();
                this.OnPropertyChanged("IsFinished");
            }
        }

        /// <summary>
        /// Method to validate device's id, model and name.
        /// </summary>
        /// <param name="device">
        ///  Represents the device to check.
        /// </param>
        /// <returns>
        ///  True if the device has valid content, false otherwise.
        /// </returns>
        protected bool IsValidDeviceContent(BELNERELDevice device)
        {
            bool result = false;

            if (device != null && device.Id != null && device.Model != null && device.Name != null)
            {
                // Even a device with full content is rejected when it was not added at start.
                result = this.devicesList.ContainsKey(device.Id);
            }

            return result;
        }

        /// <summary>
        /// Finalizes scanning process with a status error in all devices list.
        /// </summary>
        protected void FinalizeWithError()
        {
            HPDesignjetUtilityLogger.Logger.Error("Radar's scanning process has finished with error.");

            foreach (RadarCheckDevice item in this.devicesList.Values)
            {
                // On failure every row shows the completed text and the completed colour, not a
                // distinct error look.
                item.Status = LocalizeStatusCompletedText(this.locator, BELNERELCheckStatus.DeviceCompleted);
                item.FillColor = FillStatusColor(BELNERELCheckStatus.DeviceCompleted);
            }

            // The check is cancelled so that no further callbacks change the rows after the
            // failure.
            this.CancelRadarManagerCheck();
            this.IsFailed = true;
            this.IsFinished = true;
        }

        /// <summary>
        /// Method to localice a BELNEREL notification text.
        /// </summary>
        /// <param name="locator">
        /// Represent an instance of the literal string locator to obtain the current language.
        /// </param>
        /// <returns>
        /// The notification translated to current language.
        /// </returns>
        protected static string LocalizeBELNERELNotificationText(ILiteralStringLocator locator)
        {
            if (locator != null)
            {
                return string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litRadarCheckRulesNotification"), ConfigurationManager.ApplicationName);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Method which return a color hexadecimal code based on BELNERELCheckStatus values.
        /// </summary>
        /// <param name="status">
        ///  Radar manager's status check value.
        /// </param>
        /// <returns>
        ///  A string which contains a color hexadecimal code.
        /// </returns>
        protected static string FillStatusColor(BELNERELCheckStatus status)
        {
            string result = string.Empty;
            switch (status)
            {
                // Scanning gives yellow, DeviceCompleted gives green, and any other status gives
                // the same red that new rows start with.
                case BELNERELCheckStatus.Scanning:
                    {
                        result = "#FFF600";
                        break;
                    }

                case BELNERELCheckStatus.DeviceCompleted:
                    {
                        result = "#45CF31";
                        break;
                    }

                default:
                    {
                        result = "#D5410B";
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Method which return the text localized in the selected language by user based on BELNERELCheckStatus values.
        /// </summary>
        /// <param name="locator">
        ///  Represents a reference of the locator class.
        /// </param>
        /// <param name="status">
        ///  Radar manager's status check value.
        /// </param>
        /// <returns>
        ///  A string which contains the text localized, empty if there isn't a match.
        /// </returns>
        protected static string LocalizeStatusCompletedText(ILiteralStringLocator locator, BELNERELCheckStatus status)
        {
            string result = string.Empty;

            if (locator != null)
            {
                switch (status)
                {
                    // Any other status, or a null locator, gives an empty string. The application
                    // name fills {0} when the text has one.
                    case BELNERELCheckStatus.Scanning:
                        {
                            result = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litScanning"), ConfigurationManager.ApplicationName);
                            break;
                        }

                    case BELNERELCheckStatus.DeviceCompleted:
                        {
                            result = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litCompleted"), ConfigurationManager.ApplicationName);
                            break;
                        }
                }
            }

            return result;
        }

        /// <summary>
        /// Method to indicate the View to update the DevicesList Property value which is wrapped by the View Model.
        /// </summary>
        protected void UpdateDevicesListProperty()
        {
            this.OnPropertyChanged("DevicesList");
        }

        /// <summary>
        /// Method to initialize scanning devices.
        /// </summary>
        /// <param name="locatorToUse">
        /// Literal locator used to localize the default device name.
        /// </param>
        protected void InitializeScanningDevices(ILiteralStringLocator locatorToUse)
        {
            // With no printers, or with no printer manager, the list stays empty and scan events
            // for devices are ignored.
            if (this.printerManager != null && this.printerManager.Devices.Count > 0)
            {
                string notDefinedName = locatorToUse != null ? locatorToUse.GetStringNames("litPrintingSystemLowerCase") : "Printing System";
                RadarCheckDevice newDevice = null;
                foreach (DevicePrinter item in this.printerManager.Devices)
                {
                    // A printer with no driver name is shown under the localized default name.
                    // Each row starts with no status and the red colour.
                    newDevice = new RadarCheckDevice((!string.IsNullOrEmpty(item.DriverName) ? item.DriverName : notDefinedName), string.Empty, "#D5410B");
                    // Printers that share a unique id end up as one row, and the last one wins.
                    this.devicesList[item.GetUniqueId()] = newDevice;
                }
            }
        }
        #endregion
    }
}
