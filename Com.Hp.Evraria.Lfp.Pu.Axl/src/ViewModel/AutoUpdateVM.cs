namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Input;
    using System.Net;

    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Model;

    /// <summary>
    /// View model of auto update form. 
    /// </summary>
    public class AutoUpdateVM : ViewModelBase
    {
        /// <summary>
        /// Title of view.
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// Object for translate.
        /// </summary>
        private ILiteralStringLocator locator;

        /// <summary>
        /// Object for operate view.
        /// </summary>
        private IViewController controller;

        /// <summary>
        /// Indicates that the program is updating
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Command for start update
        /// </summary>
        private ICommand startUpdateCommand;

        /// <summary>
        /// Command for remind me later.
        /// </summary>
        private ICommand remindMeLater;

        /// <summary>
        /// Command for closing the form
        /// </summary>
        private RelayCommand closingCommand;

        /// <summary>
        /// Updater object
        /// </summary>
        private DownloadMgr downloadMgr = new DownloadMgr();

        /// <summary>
        /// store update information.
        /// </summary>
        private ParsedUpdateInformation updateInfo;

        /// <summary>
        /// Store download max size.
        /// </summary>
        private double maxDownloadSize = 100d;

        /// <summary>
        /// Store current download progress.
        /// </summary>
        private double currentDownloadProgress;
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoUpdateVM"/> class.
        /// </summary>
        /// <param name="updateInfo">Update info.</param>
        public AutoUpdateVM(ParsedUpdateInformation updateInfo)
        {
            if (updateInfo != null)
            {
                this.updateInfo = updateInfo;
                this.ApplicationShouldShutdown = false;

            }
            else
            {
                throw new ArgumentNullException("updateInfo");
            }
        }

        /// <summary>
        /// Event close auto update form
        /// </summary>
        public event EventHandler<EventArgs> CloseAutoUpdateForm;

        /// <summary>
        /// Initializes all types of objects in VM.
        /// </summary>
        /// <param name="controllerObject">View controller.</param>
        public void InitializeObject(IViewController controllerObject)
        {
            this.controller = controllerObject;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the application should be closed
        /// </summary>
        public bool ApplicationShouldShutdown { get; set; }

        /// <summary>
        /// Gets the title for this form
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (this.windowTitle == null)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle(
                        "litSoftwareUpdateLowerCase",
                        ServiceLocator.GetService<ILiteralStringLocator>(),
                        withSuffix: false);
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets introducing text.
        /// </summary>
        public string IntroducingText
        {
            get
            {
                string newVersionLabel = string.Format(
                    CultureInfo.InvariantCulture,
                    this.GetTranslatedString("litNewVersionAvailable"), ConfigurationManager.ApplicationName);
                string version = this.NewVersionAvailable;
                return newVersionLabel + ": " + version;
            }
        }

        /// <summary>
        /// Gets NewVersionAvailable
        /// </summary>
        public string NewVersionAvailable
        {
            get
            {
                return this.updateInfo.Version;
            }
        }

        /// <summary>
        /// Gets UpdateNews
        /// </summary>
        public string UpdateNews
        {
            get
            {
                return this.updateInfo.News;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsUpdating.
        /// </summary>
        public bool IsUpdating
        {
            get
            {
                return this.isUpdating;
            }
        }

        /// <summary>
        /// Gets StartUpdateCommand
        /// </summary>
        public ICommand StartUpdateCommand
        {
            get
            {
                if (this.startUpdateCommand == null)
                {
                    this.startUpdateCommand = new RelayCommand(
                      param => this.StartUpdate(),
                      param => true);
                }

                return this.startUpdateCommand;
            }
        }
        /// <summary>
        /// Gets RemindMeLater
        /// </summary>
        public ICommand RemindMeLater
        {
            get
            {
                if (this.remindMeLater == null)
                {
                    this.remindMeLater = new RelayCommand(
                        param => this.SetNextAutoUpdateLaunchTime(),
                        param => true);
                }

                return this.remindMeLater;
            }
        }

        /// <summary>
        /// Gets or sets the download max size.
        /// </summary>
        public double MaxDownloadSize
        {
            get
            {
                return this.maxDownloadSize;
            }

            set
            {
                this.maxDownloadSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the current size that has been downloaded.
        /// </summary>
        public double CurrentDownloadProgress
        {
            get
            {
                return this.currentDownloadProgress;
            }

            set
            {
                this.currentDownloadProgress = value;
            }
        }

        /// <summary>
        /// Gets the command for the form closing.
        /// </summary>
        public ICommand ClosingCommand
        {
            get
            {
                if (this.closingCommand == null)
                {
                    this.closingCommand = new RelayCommand(
                        param => this.ExecuteClosing());
                }

                return this.closingCommand;
            }
        }

        /// <summary>
        /// Asks the user whether the running download should be cancelled.
        /// </summary>
        /// <returns> Return true if the user agrees. if not return false.</returns>
        public bool CanExecuteClosing()
        {
            
            bool isQuitOpt;
            isQuitOpt = this.controller.AdviceMessageBox(ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload"), ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.AutoUpdate);
            return isQuitOpt;
        }

        /// <summary>
        /// Start to update the software. The updater will start to work.
        /// </summary>
        protected void StartUpdate()
        {
            PrivoNia.MetricService.Instance.AddButtonClick("UpdateRunning", "AutoUpdate", this.NewVersionAvailable, 1, "");
            this.SetUpdateInProcess();

            this.StartDownload();

        }

        /// <summary>
        /// Start download new version.
        /// </summary>
        private void StartDownload()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(
                (s, args) =>
                {
                    this.downloadMgr.SetDownloadEndEventHandler(this.DownloadFileCompleted);
                    this.downloadMgr.SetDownloadProgressEventHandler(this.DownloadProgressChanged);

                    if (!this.downloadMgr.Download(new Uri(this.updateInfo.UpdateAddress), this.updateInfo.UserAgent))
                    {
                        throw new WebException("The process can't start to download the update file");
                    }
                });

            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
                    (s, e) =>
                    {
                        if (e.Error != null)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("Error occurred when trying to start the download of a new version");
                            this.CloseForm();
                        }

                        worker.Dispose();
                    });
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Set next update time to five days later
        /// </summary>
        private void SetNextAutoUpdateLaunchTime()
        {
            PrivoNia.MetricService.Instance.AddButtonClick("RemindLaterUpdate", "AutoUpdate", this.NewVersionAvailable, 1, "");
            ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig.AutoUpdateLaunchTime = System.DateTime.Now.AddDays(5);

            this.CloseForm();
        }

        /// <summary>
        /// Set status update
        /// </summary>
        protected void SetUpdateInProcess()
        {
            this.isUpdating = true;

            // Notifiy the program to change the UI.
            this.OnPropertyChanged("IsUpdating");
        }

        /// <summary>
        /// get the translated string.
        /// </summary>
        /// <param name="identifier">identifier in dictionary.</param>
        /// <returns>string</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "locStringDic, reviewed. It is OK")]
        protected string GetTranslatedString(string identifier)
        {
            if (this.locator == null)
            {
                this.SetLocator(ServiceLocator.GetService<ILiteralStringLocator>());
            }

            if (this.locator == null)
            {
                return null;
            }

            return this.locator.GetStringNames(identifier);
        }

        /// <summary>
        /// set the string locator.
        /// </summary>
        /// <param name="locatorInstance">locator</param>
        protected void SetLocator(ILiteralStringLocator locatorInstance)
        {
            this.locator = locatorInstance;
        }

        /// <summary>
        /// Progress event call backs
        /// </summary>
        /// <param name="sender">instance.</param>
        /// <param name="eventArgs">Args</param>
        protected void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                this.maxDownloadSize = eventArgs.TotalBytesToReceive;
                this.currentDownloadProgress = eventArgs.BytesReceived;

                this.OnPropertyChanged("MaxDownloadSize");
                this.OnPropertyChanged("CurrentDownloadProgress");
            }
            else
            {
                throw new ArgumentNullException("eventArgs");
            }
        }

        /// <summary>
        /// Execute event call backs.
        /// </summary>
        /// <param name="sender">Instance/</param>
        /// <param name="eventArgs">Args.</param>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "I need this.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "I need catch all exceptions.")]
        protected void DownloadFileCompleted(object sender, AsyncCompletedEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                if (!eventArgs.Cancelled)
                {
                    if (eventArgs.Error != null)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("Error occurred when downloading the installer of a new version");
                    }
                    else
                    {
                        try
                        {
                            Process.Start(this.downloadMgr.FileDownloadedPath);
                            this.ApplicationShouldShutdown = true;
                        }
                        catch (Exception)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("Error occurred when trying to execute the installer of a new version");
                        }
                    }

                    this.CloseForm();
                }
            }
            else
            {
                throw new ArgumentNullException("eventArgs");
            }
        }

        private void ExecuteClosing()
        {
            this.downloadMgr.CancelDownload();
        }

        /// <summary>
        /// Close this form, event call back.
        /// </summary>
        protected void CloseForm()
        {
            this.isUpdating = false;
            if (this.CloseAutoUpdateForm != null)
            {
                this.CloseAutoUpdateForm(null, null);
            }
        }
    }
}
