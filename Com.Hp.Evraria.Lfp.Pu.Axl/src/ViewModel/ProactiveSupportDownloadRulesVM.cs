namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// The Class is used to Manage the proactive support prescription's download process.
    /// </summary>
    public class ProactiveSupportDownloadRulesVM : ViewModelBase, IHPPSUpdateCallback
    {
        #region privatedata

        /// <summary>
        /// Represent an instance of the view window title.
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// Internal value of defined state.
        /// </summary>
        private bool checking = false;

        /// <summary>
        /// Internal value of defined state.
        /// </summary>
        private bool downloading = false;

        /// <summary>
        /// Internal value of defined state.
        /// </summary>
        private bool finished = false;

        /// <summary>
        /// Internal value of defined state.
        /// </summary>
        private bool openRadarScanSystemForm = false;

        /// <summary>
        /// Represent an instance of the manager's proactive support.
        /// </summary>
        private BELNERELManager radarManager = new BELNERELManager();

        /// <summary>
        /// Represent an instance of the command to cancel the download process.
        /// </summary>
        private ICommand cancelDownloadCommand;

        /// <summary>
        /// Represent an instance of the command to start the scanning process.
        /// </summary>
        private ICommand startScanSystemCommand;

        /// <summary>
        /// Represent an instance of the command to close the form.
        /// </summary>
        private ICommand closeFormCommand;

        /// <summary>
        /// Internal value of defined state.
        /// </summary>
        private bool connecting = true;

        /// <summary>
        /// Internal value of reflected property.
        /// </summary>
        private IViewControllerRadar controller;

        /// <summary>
        /// The advanced window severity (error or normal)
        /// </summary>
        private WindowSeverity advancedWindowSeverity;

        /// <summary>
        /// Internal value of max size.
        /// </summary>
        private double maxDownloadSize = 100.0;

        /// <summary>
        /// Internal value of reflected property.
        /// </summary>
        private double currentDownloadProgress = 0;
        #endregion

        /// <summary>
        /// Raised to ask the view to close the form.
        /// </summary>
        public event EventHandler<EventArgs> CloseRadarUpdateForm;

        /// <summary>
        /// Method to set the controller and also kick off the radar process
        /// </summary>
        /// <param name="controllerObject">controller instance</param>
        public void InitializeObject(IViewControllerRadar controllerObject)
        {
            // The controller has to be stored before Start runs, because the update callbacks and
            // the closing prompt go through it.
            this.controller = controllerObject;
            // Start begins the rules update right away, so the view should call this only once it
            // is ready to handle the property change notifications.
            this.Start();
        }

        #region publicatributes

        /// <summary>
        /// Propert that gets the window title
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (this.windowTitle == null)
                {
                    // The title is built on first read and then cached, so a change of language
                    // after that does not change it.
                    this.windowTitle = FormBarTitle.GetFormBarTitle(
                                                      "litRadarUpdateLowerCase",
                                                      ServiceLocator.GetService<ILiteralStringLocator>(),
                                                      false);
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether download proccess has cancel.
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether download proccess has failed.
        /// </summary>
        public bool Failed { get; set; }

        /// <summary>
        ///  Using the WindowSeverity Enum, we can adjust the title bar of a window to display critical level
        /// </summary>
        public WindowSeverity AdvancedWindowSeverity
        {
            get
            {
                return this.advancedWindowSeverity;
            }

            set
            {
                this.advancedWindowSeverity = value;
                // The setter raises a notification so the title bar can switch to the error look
                // once StartRadarManager reports a failure.
                this.OnPropertyChanged("AdvancedWindowSeverity");
            }
        }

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
        /// Represent the max size of the recommendation.
        /// </summary>
        public double MaxDownloadSize
        {
            get
            {
                return this.maxDownloadSize;
            }
        }

        /// <summary>
        /// Represent the current size of the recommendation.
        /// </summary>
        public double CurrentDownloadProgress
        {
            get
            {
                return this.currentDownloadProgress;
            }

            set
            {
                // No notification is raised here; the progress bar refreshes only when
                // IsDownloading is set, because that setter also raises CurrentDownloadProgress.
                this.currentDownloadProgress = value;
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
        /// Gets a value indicating whether the scan system form can open.
        /// </summary>
        public bool CanOpenRadarScanSystemForm
        {
            get
            {
                return this.openRadarScanSystemForm;
            }
        }
        #endregion

        /// <summary>
        ///  Gets or sets a value indicating whether manager is connecting.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return this.connecting;
            }

            set
            {
                // IsConnecting, IsChecking, IsDownloading and IsFinished behave as a single state:
                // setting one to true clears the other three through their setters. Setting one to
                // false clears nothing, so all four can end up false.
                this.connecting = value;

                // When the value have true then the rest properties should be false.
                if (value)
                {
                    // Each of these setters runs its own clearing step only on true, and this call
                    // passes false, so the chain stops after one level.
                    this.IsChecking = false;
                    this.IsDownloading = false;
                    this.IsFinished = false;
                }

                this.OnPropertyChanged("IsConnecting");
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether manager is checking.
        /// </summary>
        public bool IsChecking
        {
            get
            {
                return this.checking;
            }

            set
            {
                this.checking = value;

                // When the value have true then the rest properties should be false.
                if (value)
                {
                    this.IsConnecting = false;
                    this.IsDownloading = false;
                    this.IsFinished = false;
                }

                this.OnPropertyChanged("IsChecking");
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether manager is downloading.
        /// </summary>
        public bool IsDownloading
        {
            get
            {
                return this.downloading;
            }

            set
            {
                this.downloading = value;

                // When the value have true then the rest properties should be false.
                if (value)
                {
                    this.IsConnecting = false;
                    this.IsChecking = false;
                    this.IsFinished = false;
                }

                this.OnPropertyChanged("IsDownloading");
                // Downloading events store the new percent before they set this flag, and this
                // raise is what makes the progress bar show that percent.
                this.OnPropertyChanged("CurrentDownloadProgress");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether process of proactive support is finished.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return this.finished;
            }

            set
            {
                this.finished = value;

                // When the value have true then the rest properties should be false.
                if (value)
                {
                    this.IsConnecting = false;
                    this.IsChecking = false;
                    this.IsDownloading = false;
                }

                this.OnPropertyChanged("IsFinished");
            }
        }

        #region callbackevents

        /// <summary>
        /// Implement of the callback to show update progress.
        /// </summary>
        /// <param name="eventData">With the current state of the download process.</param>
        public void OnUpdateEvent(BELNERELUpdateEvent eventData)
        {           
            // A null event is ignored, so the shown state stays as it was.
            if (eventData != null)
            {
                switch (eventData.Status)
                {
                    case BELNERELUpdateStatus.Connecting:
                        {
                            // A Connecting status from the manager is shown as the checking step.
                            // The connecting step is shown only by Start.
                            this.IsChecking = true;
                            break;
                        }

                    case BELNERELUpdateStatus.Downloading:
                        {
                            // The percent has to be stored before IsDownloading is set, because
                            // that setter tells the view to redraw the progress.
                            this.CurrentDownloadProgress = eventData.Percent;
                            this.IsDownloading = true;
                            break;
                        }

                    case BELNERELUpdateStatus.Completed:
                        {
                            // IsFinished is raised before Canceled and Failed are copied, and
                            // those two raise no change event, so a view that reads them at the
                            // moment of the IsFinished notification still sees the earlier values.
                            this.IsFinished = true;
                            this.Canceled = eventData.Canceled;
                            this.Failed = eventData.Failed;
                            break;
                        }

                    // Any other status leaves the current state unchanged.
                    default:
                        {
                            break;
                        }
                }
            }
        }
        #endregion

        #region Public methods Command

        /// <summary>
        /// Method to cancel the downloading
        /// </summary>
        public void CancelRadarManagerUpdate()
        {
            this.radarManager.CancelUpdate();
        }
        #endregion

        #region command

        /// <summary>
        /// Gets the command to cancel the download process.
        /// </summary>
        public ICommand CancelDownloadCommand
        {
            get
            {
                if (this.cancelDownloadCommand == null)
                {
                    this.cancelDownloadCommand = new RelayCommand(
                        param => this.TryToCancelDownload(),
                        param => true);
                }

                return this.cancelDownloadCommand;
            }
        }

        /// <summary>
        /// Gets the command to start the scanning process.
        /// </summary>
        public ICommand StartScanSystemCommand
        {
            get
            {
                if (this.startScanSystemCommand == null)
                {
                    this.startScanSystemCommand = new RelayCommand(
                        param => this.StartScanSystem(),
                        param => true);
                }

                return this.startScanSystemCommand;
            }
        }

        /// <summary>
        /// Gets the command to close the form.
        /// </summary>
        public ICommand CloseFormCommand
        {
            get
            {
                if (this.closeFormCommand == null)
                {
                    this.closeFormCommand = new RelayCommand(
                        param => this.CloseForm(),
                        param => true);
                }

                return this.closeFormCommand;
            }
        }

        /// <summary>
        /// Method that executes verification before closing while download have no finished yet.
        /// </summary>
        /// <returns>If we can close the window.</returns>
        public bool CanExecuteClosing()
        {
            string questionMessage = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload");
            // A Yes answer lets the window close and a No keeps it open. The controller has to be
            // set by InitializeObject first.
            bool answer = this.controller.AdviceMessageBox(questionMessage, ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default);

            return answer;
        }
        #endregion

        /// <summary>
        /// Method to manage the view initialization.
        /// </summary>
        protected void Start()
        {
            // First we put the values.
            this.IsConnecting = true;
            // These are cleared on each start so that the results of an earlier run do not carry
            // over.
            this.Canceled = false;
            this.Failed = false;
            this.StartRadarManager();
        }

        /// <summary>
        ///  Delegation of the update now verb on the manager's object.
        /// </summary>
        /// <remarks>
        ///  Specific problem:
        ///      We have observed a few occasions where the UpdateNowif the manager is busy causes execptions.
        /// </remarks>
        protected void StartRadarManager()
        {
            // UpdateNow returns right away with a status, and progress then arrives through
            // OnUpdateEvent. NotIdle means another update is already running.
            BELNERELError result = this.radarManager.UpdateNow(this);
            HPDesignjetUtilityLogger.Logger.Info("BELNERELManager - ProactiveSupportDownloadRulesVM.Start ----> Radar manager launch UpdateNow.");

            using (BackgroundWorker worker = new BackgroundWorker())
            {
                // When the manager is busy, the running update is cancelled and retried on a
                // worker thread, so the UI thread is not blocked while it waits for up to 20
                // seconds.
                if (result == BELNERELError.NotIdle)
                {
                    this.IsDownloading = true;
                    worker.WorkerReportsProgress = false;
                    worker.WorkerSupportsCancellation = false;
                    worker.DoWork += new DoWorkEventHandler(this.CancelAndLaunchNewUpdate);
                    worker.RunWorkerAsync();
                }
            }

            // The busy case is left to the worker, which reports the outcome of its retry.
            if (result != BELNERELError.Success && result != BELNERELError.NotIdle)
            {
                this.Failed = true;
                this.IsFinished = true;
                // Failed was set to true just above, so only the Error branch runs at this point.
                if (this.Failed)
                {
                    this.AdvancedWindowSeverity = WindowSeverity.Error;
                }
                else
                {
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                }

                // The IsFinished setter has already raised this notification; this call raises it
                // a second time.
                this.OnPropertyChanged("IsFinished");
            }
        }

        /// <summary>
        /// Method to cancel a task and launch a new one.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        protected void CancelAndLaunchNewUpdate(object sender, DoWorkEventArgs e)
        {
            HPDesignjetUtilityLogger.Logger.Info("BELNERELManager - ProactiveSupportDownloadRulesVM.StartRadarManager ----> Canceling update.");

            // Starting from NotIdle makes the loop run at least once after the cancel request.
            BELNERELError result = BELNERELError.NotIdle;
            int count = 0;
            this.CancelRadarManagerUpdate();

            // The loop retries every 500 ms and stops once UpdateNow is no longer NotIdle or after
            // 40 tries, which is 20000 ms.
            while ((result == BELNERELError.NotIdle) && (count < 20000))
            {
                HPDesignjetUtilityLogger.Logger.Info("BELNERELManager - ProactiveSupportDownloadRulesVM.StartRadarManager ----> While cancel update.");
                count += 500;
                System.Threading.Thread.Sleep(500);
                // This runs on the worker thread, so any callbacks from the new update can be
                // raised from outside the UI thread.
                result = this.radarManager.UpdateNow(this);
            }

            // A retry that started the update is reported through OnUpdateEvent; one that did
            // not ends the form as failed.
            if (result != BELNERELError.Success)
            {
                this.Failed = true;
                this.IsFinished = true;
                this.AdvancedWindowSeverity = WindowSeverity.Error;
            }
        }

        /// <summary>
        /// Method to invoke the event with the close command.
        /// </summary>
        protected void CloseForm()
        {
            if (this.CloseRadarUpdateForm != null)
            {
                // The sender and the event args are both null, so handlers must not read them.
                this.CloseRadarUpdateForm.Invoke(null, null);
            }
        }

        /// <summary>
        /// Method that handles the user cancel operation.
        /// </summary>
        protected void TryToCancelDownload()
        {
            // Canceled is set before the close is raised so that the close handler can tell a user
            // cancel from a normal close.
            this.Canceled = true;
            this.CloseForm();
        }

        /// <summary>
        /// Method that open the scan system form.
        /// </summary>
        protected void StartScanSystem()
        {
            // The flag is set before the close is raised, so the handler can read
            // CanOpenRadarScanSystemForm and open the scan form next.
            this.openRadarScanSystemForm = true;
            this.CloseForm();
        }
    }
}
