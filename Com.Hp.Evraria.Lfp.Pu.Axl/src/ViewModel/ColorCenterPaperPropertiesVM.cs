namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

    /// <summary>
    /// ColorCenter paper properties ViewModel class.
    /// </summary>
    public class ColorCenterPaperPropertiesVM : ViewModelBase
    {
        /// <summary>
        /// Delegate for dispose this
        /// </summary>
        private CloseViewFromVM onDisposeDelegate;

        /// <summary>
        /// Gets or sets OnDispose delegate property
        /// </summary>
        public CloseViewFromVM OnDisposeDelegate
        {
            get
            {
                return this.onDisposeDelegate;
            }

            set
            {
                this.onDisposeDelegate = value;
            }
        }

        /// <summary>
        /// Event raised to close the paper properties form.
        /// </summary>
        public event EventHandler<EventArgs> ClosePaperPropertiesForm;

        /// <summary>
        /// Variable with the title of the window
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// Variable with the title of the form
        /// </summary>
        private string title;

        /// <summary>
        /// Gets or sets a value indicating whether Processing flag.
        /// </summary>
        private bool isProcessing;

        /// <summary>
        /// Gets or sets a value indicating whether Failed flag.
        /// </summary>
        private bool isFailed;

        /// <summary>
        /// Gets or sets a value indicating whether Finished flag.
        /// </summary>
        private bool isFinished;

        /// <summary>
        /// Severity level variable.
        /// </summary>
        private WindowSeverity severity;

        /// <summary>
        /// Gets or sets a value indicating whether IsSelected flag.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether CustomPaperSelected flag.
        /// </summary>
        private bool isCustomPaperSelected;

        /// <summary>
        /// Variable for the visibility of the modify and create paper properties area.
        /// </summary>
        private bool isVisibleModifyAndCreatePaperProperties;

        /// <summary>
        /// Variable for the visibility of the cross.
        /// </summary>
        private bool isVisibleCloseButtonCross = true;

        /// <summary>
        /// Interface for the interactions with the view.
        /// </summary>
        private IViewController controller;

        /// <summary>
        /// The background worker for the papers service operations.
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Main menu ViewModel object.
        /// </summary>
        private MainWindowVM mainVM;

        /// <summary>
        /// Identifier of the currently selected paper.
        /// </summary>
        private string currentSelectedPaperId = string.Empty;

        /// <summary>
        /// Command for Cancel button to close this window.
        /// </summary>
        private ICommand cancelUpdatePapersCommand;

        /// <summary>
        /// RelayCommand for the Properties or Edit button.
        /// </summary>
        private RelayCommand showChangePaperPropertiesCommand;

        /// <summary>
        /// RelayCommand for the Next button used in create paper preset.
        /// </summary>
        private RelayCommand showCreatePaperPresetCommand;

        /// <summary>
        /// RelayCommand for the Help button.
        /// </summary>
        private RelayCommand showHelpPaperPropertiesCommand;

        /// <summary>
        /// RelayCommand for the Remove button.
        /// </summary>
        private RelayCommand removePaperCommand;

        /// <summary>
        /// RelayCommand for navigation through the links.
        /// </summary>
        private RelayCommand openNavigationCommand;

        /// <summary>
        /// Variable to save the selected paper for remove
        /// </summary>
        private HPCCPaper selectedPaper;

        /// <summary>
        /// Collection of papers grouped by category.
        /// </summary>
        private ObservableCollection<ColorCenterPapersVM> papersVM = new ObservableCollection<ColorCenterPapersVM>();

        /// <summary>
        /// Variable that defines which kind of window has to launch
        /// </summary>
        private HPCCViewType viewType;

        [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Field only used by the implementation of the IDisposable interface, so it is declared here for locality.")]
        private bool disposed;

        private ColorCenterChangePaperPropertiesVM paperChangePropertiesVM;

        /// <summary>
        /// Initializes a new instance of the ColorCenterPaperPropertiesVM class.
        /// </summary>
        public ColorCenterPaperPropertiesVM()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ColorCenterPaperPropertiesVM class.
        /// </summary>
        public ColorCenterPaperPropertiesVM(MainWindowVM mainVM, HPCCViewType viewType)
        {
            // The main view model is required, since titles, printer data and paper lists are all
            // read through it.
            if (mainVM != null)
            {
                this.mainVM = mainVM;
            }
            else
            {
                throw new ArgumentNullException("mainVM");
            }

            this.viewType = viewType;

            // The child view model is created right away, so the current printer and its device
            // must already be available when this constructor runs.
            this.paperChangePropertiesVM = new ColorCenterChangePaperPropertiesVM(this.mainVM, this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager, this.viewType);
        }

        /// <summary>
        /// InitializeObject method
        /// </summary>
        /// <param name="controllerObject">References to the calling view.</param>
        public void InitializeObject(IViewController controllerObject)
        {
            this.controller = controllerObject;

            // Loading the paper list starts as soon as the controller is set; the controller must
            // be set before any removal or change, because both rely on it for message boxes and
            // views.
            this.StartPapersService(HPCCPaperServiceType.UpdatePapersList);
        }

        /// <summary>
        /// Gets the window title property.
        /// </summary>
        public string FormTitle
        {
            get
            {
                // For a view type that none of these branches covers, the last stored title is
                // returned, which starts as null.
                if (this.ViewType == HPCCViewType.ChangePaperProperties)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle("litChangePaperPropertiesLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                else if (this.ViewType == HPCCViewType.PaperPresetManagement)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle("litPaperPresetsManagementLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                else if (this.ViewType == HPCCViewType.CreatePaper)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle("litCreatePaperPresetLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets the title property.
        /// </summary>
        public string Title
        {
            get
            {
                if (this.ViewType == HPCCViewType.ChangePaperProperties)
                {
                    this.title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litChangePaperPropertiesLowerCase");
                }
                else if (this.ViewType == HPCCViewType.PaperPresetManagement)
                {
                    this.title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litPaperPresetsManagementLowerCase");
                }
                else if (this.ViewType == HPCCViewType.CreatePaper)
                {
                    this.title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litCreatePaperPresetLowerCase");
                }

                return this.title;
            }
        }

        /// <summary>
        /// Gets the driver for the view
        /// </summary>
        public string DriverName
        {
            get
            {
                return this.mainVM.CurrentPrinter.DriverName;
            }
        }

        /// <summary>
        /// Gets the networkConnection by the view
        /// </summary>
        public string NetworkConnection
        {
            get
            {
                return this.mainVM.CurrentPrinter.NetworkConnection;
            }
        }

        /// <summary>
        /// Gets or sets a IsProcessing property.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return this.isProcessing;
            }

            set
            {
                this.isProcessing = value;
                this.OnPropertyChanged("IsProcessing");
            }
        }

        /// <summary>
        /// Gets or sets a IsFailed property.
        /// </summary>
        public bool IsFailed
        {
            get
            {
                return this.isFailed;
            }

            set
            {
                this.isFailed = value;

                // Setting this flag also overwrites Severity, so any severity assigned earlier is
                // replaced by Error or Success.
                this.Severity = value ? WindowSeverity.Error : WindowSeverity.None;

                this.OnPropertyChanged("IsFailed");
            }
        }

        /// <summary>
        /// Gets or sets the severity level.
        /// </summary>
        public WindowSeverity Severity
        {
            get
            {
                return this.severity;
            }

            set
            {
                this.severity = value;

                this.OnPropertyChanged("Severity");
            }
        }

        /// <summary>
        /// Gets or sets a IsVisibleCloseButtonCross property.
        /// </summary>
        public bool IsVisibleCloseButtonCross
        {
            get
            {
                return this.isVisibleCloseButtonCross;
            }

            set
            {
                this.isVisibleCloseButtonCross = value;
                this.OnPropertyChanged("IsVisibleCloseButtonCross");
            }
        }

        /// <summary>
        /// Gets or sets a IsFinished property.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return this.isFinished;
            }

            set
            {
                this.isFinished = value;
                this.OnPropertyChanged("IsFinished");
            }
        }

        /// <summary>
        /// Gets or sets the list of paper VMs grouped by category.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "In this case is necesary to encapsule funcionality")]
        public ObservableCollection<ColorCenterPapersVM> PapersByCategory
        {
            get
            {
                return this.papersVM;
            }

            set
            {
                this.papersVM = value;

                this.OnPropertyChanged("PapersByCategory");
            }
        }

        /// <summary>
        /// Gets or sets the CurrentSelectedPaperId property.
        /// </summary>
        public string CurrentSelectedPaperId
        {
            get
            {
                return this.currentSelectedPaperId;
            }

            set
            {
                this.currentSelectedPaperId = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsSelected property.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Gets or sets the IsCustomPaperSelected property.
        /// </summary>
        public bool IsCustomPaperSelected
        {
            get
            {
                return this.isCustomPaperSelected;
            }

            set
            {
                this.isCustomPaperSelected = value;
                this.OnPropertyChanged("IsCustomPaperSelected");
                // The two combined properties depend on this flag, so they are notified together
                // with it.
                this.OnPropertyChanged("IsCustomPaperSelectedAndCanExportPaperPreset");
                this.OnPropertyChanged("IsCustomPaperSelectedAndCanCreatePaperPreset");
            }
        }

        /// <summary>
        /// Gets a value indicating whether a custom paper is selected and the paper preset can be exported.
        /// </summary>
        public bool IsCustomPaperSelectedAndCanExportPaperPreset
        {
            get
            {
                return this.IsCustomPaperSelected && this.mainVM.IsEnableCCDialogExportPaperPreset;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a custom paper is selected and a paper preset can be created.
        /// </summary>
        public bool IsCustomPaperSelectedAndCanCreatePaperPreset
        {
            get
            {
                return this.IsCustomPaperSelected && this.mainVM.IsEnableCCDialogCreatePaperPreset;
            }
        }

        /// <summary>
        /// Gets or sets the IsVisibleModifyAndCreatePaperProperties property.
        /// </summary>
        public bool IsVisibleModifyAndCreatePaperProperties
        {
            get
            {
                return this.isVisibleModifyAndCreatePaperProperties;
            }

            set
            {
                this.isVisibleModifyAndCreatePaperProperties = value;
                this.OnPropertyChanged("IsVisibleModifyAndCreatePaperProperties");
            }
        }

        /// <summary>
        /// Gets or sets a boolean that show or hide the help button.
        /// </summary>
        public bool IsVisibleHelpButton { get; set; }

        /// <summary>
        /// Gets or sets a boolean that show or hide the remove button.
        /// </summary>
        public bool IsVisibleRemoveButton { get; set; }

        /// <summary>
        /// Gets or sets a boolean that show or hide the export button.
        /// </summary>
        public bool IsVisibleExportButton { get; set; }

        /// <summary>
        /// Gets or sets a boolean that show or hide the properties button.
        /// </summary>
        public bool IsVisiblePropertiesButton { get; set; }

        /// <summary>
        /// Gets or sets a boolean that show or hide the cancel button.
        /// </summary>
        public bool IsVisibleCancelButton { get; set; }

        /// <summary>
        /// Gets or sets a boolean that show or hide the next button.
        /// </summary>
        public bool IsVisibleNextButton { get; set; }

        /// <summary>
        /// Gets or sets a value indicating which paper service has to be used.
        /// </summary>
        public HPCCPaperServiceType PaperServiceType { get; set; }

        /// <summary>
        /// Gets or sets the selected paper.
        /// </summary>
        public HPCCPaper SelectedPaper
        {
            get
            {
                return this.selectedPaper;
            }

            set
            {
                this.selectedPaper = value;
            }
        }

        /// <summary>
        /// Gets The parameter to launch Help Viewer for export paper preset.
        /// </summary>        
        public string ExportPaperPresetParameter
        {
            get
            {
                string exportPaperPreset = "ExportPaperPreset";
                // Printers that support SDK models use a different help topic for exporting.
                if (this.mainVM.IsSdkModelsSupported)
                {
                   exportPaperPreset = "ExportPaperPresetJaguar";
                }

                return exportPaperPreset;
            }
        }

        /// <summary>
        /// Gets the ViewType property.
        /// </summary>
        public HPCCViewType ViewType
        {
            get
            {
                return this.viewType;
            }
        }
        
        /// <summary>
        /// Gets the PaperChangePropertiesVM property.
        /// </summary>
        public ColorCenterChangePaperPropertiesVM PaperChangePropertiesVM
        {
            get
            {
                return this.paperChangePropertiesVM;
            }
        }

        /// <summary>
        /// Gets CancelUpdatePapersCommand.
        /// </summary>
        public ICommand CancelUpdatePapersCommand
        {
            get
            {
                if (this.cancelUpdatePapersCommand == null)
                {
                    this.cancelUpdatePapersCommand = new RelayCommand(param =>
                        {
                            this.CloseForm();
                        });
                }

                return this.cancelUpdatePapersCommand;
            }
        }

        public ICommand ShowChangePaperPropertiesCommand
        {
            get
            {
                if (this.showChangePaperPropertiesCommand == null)
                {
                    this.showChangePaperPropertiesCommand = new RelayCommand(param =>
                    {
                        this.ShowChangePaperProperties();
                    });
                }

                return this.showChangePaperPropertiesCommand;
            }
        }
        
        public ICommand ShowCreatePaperPresetCommand
        {
            get
            {
                if (this.showCreatePaperPresetCommand == null)
                {
                    this.showCreatePaperPresetCommand = new RelayCommand(param =>
                    {
                        this.ShowChangePaperProperties();
                    });
                }

                return this.showCreatePaperPresetCommand;
            }
        }

        public ICommand ShowHelpPaperPropertiesCommand
        {
            get
            {
                if (this.showHelpPaperPropertiesCommand == null)
                {
                    this.showHelpPaperPropertiesCommand = new RelayCommand(param =>
                    {
                        this.ShowHelp();
                    });
                }

                return this.showHelpPaperPropertiesCommand;
            }
        }

        public ICommand RemovePaperCommand
        {
            get
            {
                if (this.removePaperCommand == null)
                {
                    this.removePaperCommand = new RelayCommand(param =>
                    {
                        this.StartPapersService(HPCCPaperServiceType.RemoveSelectedPaper);
                    });
                }

                return this.removePaperCommand;
            }
        }

        /// <summary>
        /// Gets the navigation command
        /// </summary>
        public ICommand OpenNavigationCommand
        {
            get
            {
                if (this.openNavigationCommand == null)
                {
                    this.openNavigationCommand = new RelayCommand(param =>
                    {
                        MetricNavigation(param);
                    });
                }

                return this.openNavigationCommand;
            }
        }

        /// <summary>
        /// Registers the navigation metric and opens the given link.
        /// </summary>
        /// <param name="url">Link to open.</param>
        public static void MetricNavigation(object url)
        {
            // Only string values are accepted; any other value throws before a metric is recorded
            // or a link is opened.
            if (!(url is string))
            {
                throw new InvalidCastException("Conversion source type: string");
            }

            string address = url.ToString();
            // The click is recorded before the link opens.
            PrivoNia.MetricService.Instance.AddButtonClick("Navigate to " + address, string.Empty, string.Empty, 1, string.Empty);
            new OpenNavigationCommand().DoDisplayUrl(url);
        }

        /// <summary>
        /// Launch a new pop-up form to change the properties of a selected paper
        /// </summary>
        public void ShowChangePaperProperties()
        {
            if (this.controller != null)
            {
                if (!string.IsNullOrEmpty(this.CurrentSelectedPaperId))
                {
                    // The list buttons are hidden while the change-properties area is shown.
                    this.StartConfiguration();
                    this.IsVisibleModifyAndCreatePaperProperties = true;

                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterChangePaperProperties.UpdateWindowState");
                    // The handlers are attached before the child is initialized, so events the
                    // child raises during initialization already reach this window.
                    this.paperChangePropertiesVM.UpdateWindowSate += this.OnUpdateWindowSate;
                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterChangePaperProperties.UpdateWindowClose");
                    this.paperChangePropertiesVM.UpdateWindowClose += this.OnUpdateWindowClose;
                    // This only runs when a view controller exists and a paper is selected; an
                    // empty identifier does nothing.
                    this.paperChangePropertiesVM.InitializeObject(this.controller, this.CurrentSelectedPaperId);
                }
            }
        }

        private void OnUpdateWindowSate(object sender, EventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperPropertiesVM.OnUpdateWindowSate ----> The updating of the window state has failed.");
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.OnUpdateWindowSate ----> Updating window state.");
                // The child view model decides the severity, and this window copies it so both
                // show the same state.
                this.Severity = this.paperChangePropertiesVM.Severity;
            }
        }

        private void OnUpdateWindowClose(object sender, EventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperPropertiesVM.OnUpdateWindowClose ----> The updating of the window close image has failed.");
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.OnUpdateWindowClose ----> Updating window close image.");
                // The child view model decides whether the close cross is visible.
                this.IsVisibleCloseButtonCross = this.paperChangePropertiesVM.IsVisibleCloseButtonCross;
            }
        }

        public void UnregisterEvents()
        {
            // The handlers attached in ShowChangePaperProperties are detached here, which keeps
            // the child from calling back into this window.
            this.paperChangePropertiesVM.UpdateWindowSate -= this.OnUpdateWindowSate;
            this.paperChangePropertiesVM.UpdateWindowClose -= this.OnUpdateWindowClose;
        }

        public virtual void ShowHelp()
        {
            if (this.controller != null)
            {
                // The help section follows the same view type that chooses the title.
                if (this.ViewType == HPCCViewType.ChangePaperProperties)
                {
                    this.controller.ShowHelp(SectionHelpType.ChangePaperProperties);
                }
                else if (this.ViewType == HPCCViewType.PaperPresetManagement)
                {
                    this.controller.ShowHelp(SectionHelpType.PaperPresetsManagement);
                }
                else if (this.ViewType == HPCCViewType.CreatePaper)
                {
                    this.controller.ShowHelp(SectionHelpType.CreatePaperPreset);
                }
            }
        }

        public void StartConfiguration()
        {
            // Every state flag and button is reset at once so that no button from an earlier state
            // stays active.
            this.IsProcessing = false;
            this.IsFailed = false;
            this.IsFinished = false;
            this.IsSelected = false;
            this.IsCustomPaperSelected = false;

            this.IsVisibleHelpButton = false;
            this.IsVisiblePropertiesButton = false;
            this.IsVisibleCancelButton = false;
            this.IsVisibleRemoveButton = false;
            this.IsVisibleExportButton = false;
            this.IsVisibleNextButton = false;
            // The close cross is hidden here, and only some view types turn it back on.
            this.IsVisibleCloseButtonCross = false;

            this.UpdateOnButtonsProperties();
        }

        /// <summary>
        /// Help and Properties are shown first; the CreatePaper case then hides Properties again.
        /// Any other view type shows only Help and Properties.
        /// </summary>
        public void StartVisualComponents(HPCCViewType selectViewType)
        {
            this.IsVisibleHelpButton = true;
            this.IsVisiblePropertiesButton = true;
            switch (selectViewType)
            {
                // This case leaves the close cross as StartConfiguration left it, which is hidden.
                case HPCCViewType.ChangePaperProperties:
                    this.IsVisibleRemoveButton = false;
                    this.IsVisibleExportButton = false;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleNextButton = false;
                    break;
                case HPCCViewType.PaperPresetManagement:
                    this.IsVisibleRemoveButton = true;
                    this.IsVisibleExportButton = true;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleNextButton = false;
                    this.IsVisibleCloseButtonCross = true;
                    break;
                case HPCCViewType.CreatePaper:
                    this.IsVisibleRemoveButton = false;
                    this.IsVisibleExportButton = false;
                    this.IsVisiblePropertiesButton = false;
                    this.IsVisibleNextButton = true;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButtonCross = true;
                    break;
            }
            
            this.UpdateOnButtonsProperties();
        }

        protected void UpdateOnButtonsProperties()
        {
            // The button visibility flags are automatic properties that raise no notification, so
            // this method must be called after any change to them.
            this.OnPropertyChanged("IsVisibleHelpButton");
            this.OnPropertyChanged("IsVisibleRemoveButton");
            this.OnPropertyChanged("IsVisibleExportButton");
            this.OnPropertyChanged("IsVisiblePropertiesButton");
            this.OnPropertyChanged("IsVisibleCancelButton");
            this.OnPropertyChanged("IsVisibleNextButton");
        }

        /// <summary>
        /// Returns the user's yes or no answer to the cancel question shown by the controller.
        /// </summary>
        public bool CanExecuteClosing()
        {
            return this.controller.AdviceMessageBox(
                ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload"),
                ConfigurationManager.ApplicationName,
                WindowSeverity.Warning,
                ButtonType.YesNo,
                MessageBoxView.Default);
        }

        public bool CanExecuteRemovePaper()
        {
            // Removal is allowed only when running as administrator or on a driverless printer; in
            // any other case the user is offered elevation instead.
            if (ElevationManager.IsRunAsAdmin() || this.mainVM.CurrentPrinter.IsDriverlessPrinter)
            {
                // A paper the printer is currently using cannot be removed; the message box shows
                // only a Close button, and its result is returned as the answer.
                if (this.mainVM.CurrentPrinter.IsMediaUsedByPrinter(this.SelectedPaper.PaperId))
                {
                    return this.controller.AdviceMessageBox(
                        ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litPaperCannotBeDelete"),
                        ConfigurationManager.ApplicationName,
                        WindowSeverity.Warning,
                        ButtonType.Close,
                        MessageBoxView.Default);
                }
                else
                {
                    return this.controller.AdviceMessageBox(
                        ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litRemovePaperQuestion"),
                        ConfigurationManager.ApplicationName,
                        WindowSeverity.Warning,
                        ButtonType.YesNo,
                        MessageBoxView.Default);
                }
            }
            else if (this.controller.AdviceMessageBox(
                    ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskElevate"),
                    ConfigurationManager.ApplicationName,
                    WindowSeverity.Info,
                    ButtonType.YesNo,
                    MessageBoxView.Default))
            {
                // The elevation path always ends in false, so no removal starts from this window
                // after elevating.
                ElevationManager.Elevate();
            }

            return false;
        }

        public void CancelUpdatePapers()
        {
            // This only requests a cancel; the worker acts on it after the printer call returns.
            if (this.worker.WorkerSupportsCancellation)
            {
                this.worker.CancelAsync();
            }
        }

        /// <summary>
        /// Start a background worker to run the selected papers service.
        /// </summary>
        /// <param name="paperServiceType">Type of paper service to start.</param>
        protected void StartPapersService(HPCCPaperServiceType paperServiceType)
        {
            bool performOperation = true;

            this.PaperServiceType = paperServiceType;
            // Removal asks the user first; when the answer is no, nothing starts and the current
            // flags and list stay untouched.
            if (paperServiceType == HPCCPaperServiceType.RemoveSelectedPaper)
            {
                performOperation = this.CanExecuteRemovePaper();
            }

            if (performOperation)
            {
                // Resetting every flag and hiding the buttons before the run keeps the user from
                // launching a second operation while this one is in progress.
                this.StartConfiguration();

                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.StartPapersService ----> Start paper management service.");

                // For monitoring the chance to stop the thread.
                using (this.worker = new BackgroundWorker())
                {
                    this.worker.WorkerReportsProgress = false;
                    // Cancellation support is turned on so that CancelUpdatePapers can request a
                    // stop.
                    this.worker.WorkerSupportsCancellation = true;

                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesVM.worker.DoWork");
                    this.worker.DoWork += new DoWorkEventHandler(this.DoWorkPapers);
                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesVM.worker.RunWorkerCompleted");
                    this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerPapersCompleted);
                    this.worker.RunWorkerAsync();
                }

                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.StartPapersService ----> The papers service has been launched.");
            }
        }

        /// <summary>
        /// This event handler is where the actual, potentially time-consuming, work is done.
        /// </summary>
        /// <param name="sender">worker object.</param>
        /// <param name="e">DoWorkEventArgs args.</param>
        protected void DoWorkPapers(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperPropertiesVM.DoWorkPapers ----> The papers process has failed.");
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.DoWorkPapers ----> The manager launch the paper service.");

                // Start service papers
                this.IsProcessing = true;

                switch (this.PaperServiceType)
                {
                    case HPCCPaperServiceType.UpdatePapersList:
                        // A list refresh sends no paper; only removal passes the selected paper.
                        e.Result = this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.StartColorCenterService(this.PaperServiceType, null, false);
                        break;

                    case HPCCPaperServiceType.RemoveSelectedPaper:
                        // The metric is recorded before the printer call, so it counts attempts
                        // whether or not the removal succeeds.
                        PrivoNia.MetricService.Instance.AddButtonClick("RemovePaperLaunched", this.mainVM.SelectedTab, this.CurrentSelectedPaperId, 1, this.mainVM.CurrentPrinter.MD5Id);
                        e.Result = this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.StartColorCenterService(this.PaperServiceType, this.SelectedPaper, false);
                        break;
                }

                if ((HPCCError)e.Result != HPCCError.Success)
                {
                    // On failure the buttons are hidden again and the error flag is raised;
                    // IsFailed is set after StartConfiguration so that the error severity is not
                    // reset back to success.
                    this.StartConfiguration();
                    this.IsFailed = true;
                    HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperPropertiesVM.DoWorkPapers ----> The connection with the printer has failed.");
                }

                // If we cancel the thread then we must not start the setup.
                if (this.worker.CancellationPending)
                {
                    // Cancelling clears the error set just above, so a cancelled run that also
                    // failed shows no error.
                    this.IsProcessing = false;
                    this.IsFailed = false;
                    // Setting Cancel sends the completion handler down its cancelled branch, which
                    // leaves the paper list and buttons as they are.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Event raised when worker thread is completed.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">RunWorkerCompletedEventArgs args.</param>
        protected void RunWorkerPapersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperPropertiesVM.RunWorkerPapersCompleted ---->The papers process has not been completed successfully.");
            }
            else if (e.Cancelled)
            {
                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.RunWorkerPapersCompleted ---->The papers process has been canceled.");
            }
            else if (e.Error == null && (HPCCError)e.Result == HPCCError.Success)
            {
                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperPropertiesVM.RunWorkerPapersCompleted ---->The papers process has been finished successfully.");
            
                this.IsProcessing = false;
                this.IsFailed = false;
                this.IsFinished = true;

                // Buttons are made visible before the list is loaded, because loading the list
                // then sets the selection flags that the view combines with these buttons.
                this.StartVisualComponents(this.ViewType);

                // The new collection replaces the old one through the setter so the view is
                // notified of the change.
                this.PapersByCategory = this.LoadPapersByCategory();
            }
        }

        /// <summary>
        /// Grouped papers by category and identify the current selected paper
        /// </summary>
        protected ObservableCollection<ColorCenterPapersVM> LoadPapersByCategory()
        {
            // Clean previous data
            this.papersVM.Clear();

            // Add item to show grouped by category
            List<HPCCPaper> subSetList = new List<HPCCPaper>();
            ObservableCollection<ColorCenterPapersVM> vmset = new ObservableCollection<ColorCenterPapersVM>();
            foreach (string category in this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.PaperCategories)
            {
                subSetList.Clear();
                foreach (HPCCPaper paper in this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.Papers)
                {
                    // Categories are matched ignoring case, so a paper is listed under every
                    // category name that matches it. A paper whose category appears in no category
                    // name is never listed.
                    if (string.Compare(paper.PaperCategory, category, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        subSetList.Add(paper);
                        // The paper in use is matched by an exact, case-sensitive comparison of
                        // its identifier with the current media identifier; when nothing matches,
                        // the selection stays as StartConfiguration reset it.
                        if (paper.PaperId == this.mainVM.MediaInUse.MediaId)
                        {
                            // The custom category is recognised only by the exact upper-case
                            // identifier.
                            if (paper.PaperCategoryId == "CUSTOM")
                            {
                                this.IsCustomPaperSelected = true;
                            }
                            else
                            {
                                this.IsCustomPaperSelected = false;
                            }

                            paper.IsSelected = true;
                            this.CurrentSelectedPaperId = paper.PaperId;
                            this.IsSelected = true;
                            this.SelectedPaper = paper;
                        }
                    }
                }

                // Empty categories produce no group, so the number of groups can be smaller than
                // the number of categories.
                if (subSetList.Count > 0)
                {
                    ColorCenterPapersVM vm = new ColorCenterPapersVM(new Collection<HPCCPaper>(subSetList));
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesVM.ColorCenterPapersVM.NewPaperSelected");
                        // Each group reports its selections back here so that only one paper stays
                        // selected across all groups.
                        vm.NewPaperSelected += this.OnClickPaperSelected;
                        vmset.Add(vm);
                    }
                }
            }

            return vmset;
        }

        /// <summary>
        /// Close WPF form
        /// </summary>
        protected void CloseForm()
        {
            if (this.ClosePaperPropertiesForm != null)
            {
                // Handlers receive null event arguments and must not depend on them.
                this.ClosePaperPropertiesForm.Invoke(this, null);
            }
        }

        /// <summary>
        /// Event launched when a paper was selected in another tab
        /// </summary>
        private void OnClickPaperSelected(object sender, EventArgs e)
        {
            ColorCenterPapersVM senderVM = sender as ColorCenterPapersVM;

            // If an item from the other tabs was selected unselect items from this tab
            foreach (ColorCenterPapersVM otherVM in this.PapersByCategory)
            {
                // Every other group whose selected paper differs from the sender's loses its
                // selection; the sender keeps its own.
                if (otherVM.SelectedPaper != null && otherVM.SelectedPaper.PaperId != senderVM.SelectedPaper.PaperId)
                {
                    otherVM.SelectedPaper = null;
                }
            }

            // Enable properties button because selection has been changed in another tab.
            if (senderVM.SelectedPaper.PaperCategoryId == "CUSTOM")
            {
                this.IsCustomPaperSelected = true;
            }
            else
            {
                this.IsCustomPaperSelected = false;
            }

            this.IsSelected = true;
            this.CurrentSelectedPaperId = senderVM.SelectedPaper.PaperId;
            this.SelectedPaper = senderVM.SelectedPaper;
        }

        /// <summary>
        /// Method to dispose.
        /// </summary>
        /// <param name="disposing">Flag to indicate explicit calling.</param>
        [SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose", Justification = "There is no need to call base method. We are overriding it.")]
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing; the child view model is disposed before
            // the owner's dispose delegate runs.
            if (!this.disposed)
            {
                this.paperChangePropertiesVM.Dispose();
                if (this.onDisposeDelegate != null)
                {
                    this.onDisposeDelegate();
                }
                
                this.disposed = true;
            }
        }
    }
}
