namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    #region using

    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

    #endregion

    /// <summary>
    /// ColorCenter Paper Calibration View Model Class
    /// </summary>
    public class ColorCenterPaperCalibrationVM : ViewModelBase
    {
        #region fields

        /// <summary>
        /// If true, the papers section is expanded
        /// </summary>
        private bool isExpanded = true;

        /// <summary>
        /// If true, the updating papers has been canceled
        /// </summary>
        private bool isCanceled = true;

        /// <summary>
        /// If true, the service is processing
        /// </summary>
        private bool isProcessing = true;

        /// <summary>
        /// If true, the updating papers has been failed
        /// </summary>
        private bool isFailed = true;

        /// <summary>
        /// If true, the updating papers has been finished
        /// </summary>
        private bool isFinished = true;

        private CloseViewFromVM onDisposeDelegate;
        
        private string windowTitle;
        
        private MainWindowVM mainVM;
        

        
        private bool isSelected;
        
        /// <summary>
        /// Paper identifier of the paper that user has selected
        /// </summary>
        private string currentSelectedPaperId = string.Empty;

        /// <summary>
        /// User controller reference
        /// </summary>
        private IViewController controller;

        /// <summary>
        /// The worker object
        /// </summary>
        private BackgroundWorker worker;

        private ObservableCollection<ColorCenterPapersVM> papersVM = new ObservableCollection<ColorCenterPapersVM>();

        /// <summary>
        /// Cancel Command (X clock)
        /// </summary>
        private ICommand cancelUpdatePapersCommand;

        /// <summary>
        /// Show paperCalibration wizard command
        /// </summary>
        private RelayCommand showPaperCalibrationWizardCommand;

        /// <summary>
        /// help command
        /// </summary>
        private RelayCommand showHelpPaperPropertiesCommand;

        /// <summary>
        /// When the view is initilized, set the value to false hide the close button in the dialog box
        /// </summary>
        private bool isVisibleCloseButtonCross = true;

        /// <summary>
        /// Warning's values of the view
        /// </summary>
        private WindowSeverity severity;

        /// <summary>
        /// Language translator
        /// </summary>
        private ILiteralStringLocator locator = ServiceLocator.GetService<ILiteralStringLocator>();

        #endregion fields

        #region events

        /// <summary>
        /// Handle the close the form in the VM
        /// </summary>
        public event EventHandler<EventArgs> ClosePaperPropertiesForm;

        #endregion

        #region accessors

        /// <summary>
        /// Gets or sets the OnDispose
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
        /// Gets or sets a value indicating whether a key is present in the form for IsVisibleCancelButton
        /// </summary>
        public bool IsVisibleCancelButton { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a key is present in the form for IsVisibleCloseButtonCross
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
        #endregion accessors

        #region constructors


        /// <summary>
        /// Initializes a new instance of the ColorCenterPaperCalibrationVM class.
        /// </summary>
        public ColorCenterPaperCalibrationVM()
            : base()
        {
        }

            /// <summary>
            /// Initializes a new instance of the ColorCenterPaperCalibrationVM class.
            /// </summary>
        /// <param name="mainVM">Main view model of the object</param>
        public ColorCenterPaperCalibrationVM(MainWindowVM mainVM)
            : base()
        {
            if (mainVM == null)
            {
                throw new ArgumentNullException("mainVM");
            }

            this.mainVM = mainVM;
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// procedure to initialize the object after user controller exist
        /// </summary>
        /// <param name="controllerObject">reference of user controller</param>
        public void InitializeObject(IViewController controllerObject)
        {
            this.controller = controllerObject;
            // The controller must be set before the refresh starts, because the failure paths and
            // the dialogs use it.
            this.StartPaperManagementService();
        }

        /// <summary>
        /// Gets value for Calibrate Paper Formtitle and Driver name in Calibrate Paper Form
        /// </summary>
        public string FormTitle
        {
            get
            {
                // Built once on first read and cached for the life of the object.
                if (windowTitle == null)
                {
                    windowTitle = FormBarTitle.GetFormBarTitle("litCalibratePaper", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                return windowTitle;
            }
        }
        

        /// <summary>
        /// Recogemos el driver con el que estamos trabajando
        /// </summary>
        public string DriverName
        {
            get
            {
                // Needs a view model built with MainWindowVM; with the parameterless constructor
                // mainVM is null and this throws.
                return this.mainVM.CurrentPrinter.DriverName;
            }
        }
        

        /// <summary>
        /// Gets true if the card is expanded
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Gets true if the paper management has been canceled
        /// </summary>
        public bool IsCanceled
        {
            get
            {
                return this.isCanceled;
            }

            set
            {
                this.isCanceled = value;
                this.OnPropertyChanged("IsCanceled");
            }
        }

        /// <summary>
        /// Gets true if the paper management is processing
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
        /// Gets the severity of the message to display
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
        /// Gets true if the paper management has been failed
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
                // Severity always follows IsFailed: Error when the update failed, Information
                // otherwise.
                this.Severity = value ? WindowSeverity.Error : WindowSeverity.Info;
                this.OnPropertyChanged("IsFailed");
            }
        }

        /// <summary>
        /// Gets true if the paper management has been finished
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
        /// Gets or sets the list of papers by category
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
        /// Gets or sets the paper id that user has selected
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
        /// Gets or sets a value indicating whether it is selected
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
        /// Gets the cancel process objet
        /// </summary>
        public ICommand CancelUpdatePapersCommand
        {
            get
            {
                if (this.cancelUpdatePapersCommand == null)
                {
                    // The cancel command closes the form; it does not call CancelUpdatePapers, so
                    // a running refresh is not stopped by this command.
                    this.cancelUpdatePapersCommand = new RelayCommand(param => this.CloseForm());
                }

                return this.cancelUpdatePapersCommand;
            }
        }

        /// <summary>
        /// Gets execute show paper calibration wizard command
        /// </summary>
        public ICommand ShowPaperCalibrationWizardCommand
        {
            get
            {
                if (this.showPaperCalibrationWizardCommand == null)
                {
                    this.showPaperCalibrationWizardCommand = new RelayCommand(param => this.ShowPaperCalibrationWizard());
                }
                return this.showPaperCalibrationWizardCommand;
            }
        }

        /// <summary>
        /// Gets help command
        /// </summary>
        public ICommand ShowHelpPaperPropertiesCommand
        {
            get
            {
                if (this.showHelpPaperPropertiesCommand == null)
                {
                    this.showHelpPaperPropertiesCommand = new RelayCommand(param => this.ShowHelp());
                }
                return this.showHelpPaperPropertiesCommand;
            }
        }

        /// <summary>
        /// Open the help selecting the correct topic
        /// </summary>
        public virtual void ShowHelp()
        {
            if (this.controller != null)
            {
                this.controller.ShowHelp(SectionHelpType.CalibratePaper);
            }
        }

        /// <summary>
        /// Check the current and selected papers
        /// </summary>
        /// <returns> boolean with the value when we have a paper selected</returns>
        public bool AdvicePaperNotLoaded()
        {
            // Returns false only when a paper is loaded and it is the selected one. It returns
            // true when no media id is loaded or the selection differs. For example, media "A"
            // loaded and "A" selected gives false; media "A" loaded and "B" selected gives true.
            if (!string.IsNullOrEmpty(mainVM.MediaInUse.MediaId) && !(this.CurrentSelectedPaperId != mainVM.MediaInUse.MediaId))
            {
                return false;
            }

            return true;
        }
        

        #endregion methods

        #region private methods

        /// <summary>
        /// Start the state configuration of the variables
        /// </summary>
        protected void StartConfiguration()
        {
            this.IsCanceled = false;
            this.IsProcessing = false;
            this.IsFailed = false;
            this.IsFinished = false;
            this.IsSelected = false;
            this.IsVisibleCancelButton = false;
            this.IsVisibleCloseButtonCross = false;            
        }


        /// <summary>
        /// Determine if the user want to cancel the updating papers
        /// </summary>
        /// <returns>User yes/no.</returns>
        public bool CanExecuteCancelUpdatePapers()
        {
            // Shows a Yes/No warning and returns the user's answer. It needs the controller, so it
            // must not run before InitializeObject.
            return this.controller.AdviceMessageBox(
                ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload"),
                                    ConfigurationManager.ApplicationName,
                                    WindowSeverity.Warning,
                                    ButtonType.YesNo,
                                    MessageBoxView.Default);
        }
        
        /// <summary>
        /// Execution of cancel Updating Papers process
        /// </summary>
        public void CancelUpdatePapers()
        {
            // Requires StartPaperManagementService to have run first; before that the worker is
            // null.
            if (this.worker.WorkerSupportsCancellation)
            {
                this.worker.CancelAsync();
            }
        }

        /// <summary>
        /// Start service to proccess papers updating
        /// </summary>
        protected void StartPaperManagementService()
        {
            // Sets all state flags to false before the worker starts, because every flag field
            // starts out true.
            this.StartConfiguration();
            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperCalibrationVM.StartPaperManagementService ----> Start paper management service.");
            // The worker is disposed as soon as RunWorkerAsync returns, while the work may still
            // be running. The field still points to it, and DoWorkUpdatePapers and
            // CancelUpdatePapers keep using it.
            using (this.worker = new BackgroundWorker())
            {
                this.worker.WorkerReportsProgress = false;
                this.worker.WorkerSupportsCancellation = true;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibration.worker.DoWork");
                this.worker.DoWork += new DoWorkEventHandler(this.DoWorkUpdatePapers);
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibration.worker.RunWorkerCompleted");
                this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerUpdatePapersCompleted);                
                this.worker.RunWorkerAsync();
            }            
            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperCalibrationVM.StartPaperManagementService ----> Management of the update progress.");
        }

        /// <summary>
        /// Execute calibration paper
        /// </summary>
        private void ShowPaperCalibrationWizard()
        {
            bool result = true;

            // When the selected paper is not the loaded one, the user is warned first, and the
            // wizard opens only if the message box returns true.
            if (this.AdvicePaperNotLoaded())
            {
                result = this.controller.AdviceMessageBox(
                     ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAdviceNotCalibratePaperLoaded"),
                     ConfigurationManager.ApplicationName,
                     WindowSeverity.Warning,
                     ButtonType.Close,
                     MessageBoxView.Default);
            }

            // An empty selection never opens the wizard, even after the warning was accepted.
            if (result && this.controller != null && !string.IsNullOrEmpty(this.CurrentSelectedPaperId))
            {
                this.controller.ShowColorCenterWizard(this.CurrentSelectedPaperId, HPCCSelectStepWizard.CalibratePaperStep1);
            }
        }
        /// <summary>
        /// Update papers process.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">BackgroundWorker eventArgs.</param>
        protected void DoWorkUpdatePapers(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperCalibrationVM.DoWorkUpdatePapers ----> The update papers process has failed.");
                return;
            }

            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperCalibrationVM.DoWorkUpdatePapers ----> The manager launch update papers.");
            
            this.IsProcessing = true;
            // Runs on the worker thread, so the property changes raised from here come from a
            // background thread. The result is stored in e.Result so
            // RunWorkerUpdatePapersCompleted can read it again.
            e.Result = this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.StartColorCenterService(HPCCPaperServiceType.UpdatePapersList, null, false);
            if ((HPCCError)e.Result != HPCCError.Success)
            {
                this.IsProcessing = false;
                this.IsCanceled = false;
                this.IsFailed = true;
                this.IsFinished = false;
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperCalibrationVM.DoWorkUpdatePapers ----> The connection with the printer has failed.");
            }

            // Cancellation is checked only after the service call returns, so a cancel request
            // cannot stop a call that is already running. A failed call that was also cancelled
            // ends up reported as cancelled.
            if (this.worker.CancellationPending)
            {
                this.IsProcessing = false;
                this.IsCanceled = true;
                this.IsFailed = false;
                this.IsFinished = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// When the updating papers process is completed.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">BackgroundWorker eventArgs.</param>
        protected void RunWorkerUpdatePapersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterPaperCalibrationVM.RunWorkerUpdatePapersCompleted ----> The updating papers has not been completed successfully.");
                return;
            }

            if (e.Cancelled)
            {
                HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperCalibrationVM.RunWorkerUpdatePapersCompleted ----> The updating papers has been canceled.");
            }
            else
            {
                // The list is loaded only on success. On an error, the flags set in
                // DoWorkUpdatePapers stay as they are, and the close cross stays hidden.
                if (e.Error == null && (HPCCError)e.Result == HPCCError.Success)
                {
                    HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterPaperCalibrationVM.RunWorkerUpdatePapersCompleted ----> The updating papers has been finished successfully.");
                    // The list is built here, after the work completes, and the collection is then
                    // replaced. This happens in RunWorkerCompleted, which BackgroundWorker raises
                    // on the thread that called RunWorkerAsync.
                    this.PapersByCategory = this.LoadPapersByCategory();
                    this.IsProcessing = false;
                    this.IsCanceled = false;
                    this.IsFailed = false;
                    this.IsFinished = true;
                    this.IsVisibleCancelButton = false;
                    // The close cross shows only after a successful refresh; StartConfiguration
                    // hid it when the refresh began.
                    this.IsVisibleCloseButtonCross = true;
                }
            }
        }

        /// <summary>
        /// Builds one ColorCenterPapersVM per category that has at least one paper whose
        /// calibration type is not NotSupported; categories left empty are skipped. Matching of a
        /// paper's category to the category name ignores case, so "Glossy" and "glossy" fall in the
        /// same group. A paper counts once for each category it matches, so a printer with 3
        /// categories and 10 papers gives at most 3 groups.
        /// </summary>
        protected ObservableCollection<ColorCenterPapersVM> LoadPapersByCategory()
        {
            // Clears the collection the view is bound to before the new one is built and assigned;
            // until PapersByCategory is set the view shows no papers.
            this.papersVM.Clear();
            var papersByCategory = new System.Collections.Generic.List<HPCCPaper>();
            var papersVM = new ObservableCollection<ColorCenterPapersVM>();
            foreach (string category in this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.PaperCategories)
            {
                // The same list is reused for every category; each group gets its own copy through
                // the new Collection, so clearing it here does not empty groups already built.
                papersByCategory.Clear();
                foreach (HPCCPaper paper in this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.Papers)
                {
                    if (paper.CalibrationType != HPCCCalibrationType.NotSupported)
                    {
                        if (string.Compare(paper.PaperCategory, category, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // The paper whose id equals the media in use starts selected, and its
                            // id becomes CurrentSelectedPaperId, so opening the wizard without a
                            // click targets the loaded paper.
                            if (paper.PaperId == this.mainVM.MediaInUse.MediaId)
                            {
                                paper.IsSelected = true;
                                this.CurrentSelectedPaperId = paper.PaperId;
                                this.IsSelected = true;
                            }

                            // Colour and status text are written onto the paper objects held by
                            // the manager, so they stay on those objects after this call returns.
                            paper.FillColor = FillStatusColor(paper.CalibrationType);
                            paper.Status = LocalizeStatusCompletedText(this.locator, paper.CalibrationType);
                            papersByCategory.Add(paper);
                        }
                    }
                }

                if (papersByCategory.Count > 0)
                {
                    // Each group stays alive in the returned collection, so the view can bind to
                    // it.
                    var newColorCenterPaper = new ColorCenterPapersVM(new Collection<HPCCPaper>(papersByCategory));
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibrationVM.ColorCenterPapersVM.NewPaperSelected");
                        // Every group raises NewPaperSelected into OnClickPaperSelected, which
                        // keeps a single selection across all groups.
                        newColorCenterPaper.NewPaperSelected += this.OnClickPaperSelected;
                        papersVM.Add(newColorCenterPaper);
                    }
                }
            }

            return papersVM;
        }

        protected void CloseForm()
        {
            if (this.ClosePaperPropertiesForm != null)
            {
                // Raises the close event with null arguments; handlers must not expect an
                // EventArgs instance.
                this.ClosePaperPropertiesForm(this, null);
            }
        }

        /// <summary>
        /// Fire when there is a new selection
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">EventArgs.</param>
        private void OnClickPaperSelected(object sender, System.EventArgs e)
        {
            this.IsSelected = true;
            ColorCenterPapersVM objectPaperSelected = sender as ColorCenterPapersVM;
            // Clears the selection in every other group, so only one paper stays selected across
            // categories. The check compares paper ids, not objects, so a group whose selected
            // paper has the same id as the sender keeps it.
            foreach (ColorCenterPapersVM paper in this.PapersByCategory)
            {
                if (paper.SelectedPaper != null)
                {
                    if (paper.SelectedPaper.PaperId != objectPaperSelected.SelectedPaper.PaperId)
                    {
                        paper.SelectedPaper = null;
                    }
                }
            }

            // Assumes the sender is a ColorCenterPapersVM with a selected paper; any other sender,
            // or a group with no selection, fails here.
            this.CurrentSelectedPaperId = objectPaperSelected.SelectedPaper.PaperId;
        }

        /// <summary>
        /// Select the color of the ellipse
        /// </summary>
        /// <param name="status">state of the ellipse</param>
        /// <returns>color code(HEX)</returns>
        protected static string FillStatusColor(HPCCCalibrationType status)
        {
            // Any calibration type other than Ok or Recommended, such as Obsolete, gets the same
            // third colour.
            string fill = string.Empty;
            switch (status)
            {
                case HPCCCalibrationType.Ok:
                    fill = "#45CF31";   
                    break;

                case HPCCCalibrationType.Recommended:
                    fill = "#FFF600";
                    break;

                default:
                    fill = "#D5410B";
                    break;
            }

            return fill;
        }

        /// <summary>
        /// Returns the status of the paper
        /// </summary>
        /// <param name="locator">Language translator</param>
        /// <param name="status">Calibration status</param>
        /// <returns>status string</returns>
        protected static string LocalizeStatusCompletedText(ILiteralStringLocator locator, HPCCCalibrationType status)
        {
            string text = string.Empty;
            // With no locator, or with a calibration type not listed below, the status text is
            // empty. Each localized text gets the application name as its format argument.
            if (locator != null)
            {
                switch (status)
                {
                    case HPCCCalibrationType.Ok:
                        text = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litCalibrationOk"), ConfigurationManager.ApplicationName);
                        break;

                    case HPCCCalibrationType.Recommended:
                        text = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litCalibrationRecommended2"), ConfigurationManager.ApplicationName);
                        break;

                    case HPCCCalibrationType.Obsolete:
                        text = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litCalibrationObsolete2LowerCase"), ConfigurationManager.ApplicationName);
                        break;

                    case HPCCCalibrationType.NotSupported:
                        text = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litCalibrationNotApplicable"), ConfigurationManager.ApplicationName);
                        break;

                    default:
                        break;
                }
            }

            return text;
        }
        #endregion Private Methods

        #region ViewModelBase-impl

        /// <summary>
        /// If true, the object has been disposed
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Field only used by the implementation of the IDisposable interface, so it is declared here for locality.")]
        private bool disposed;

        /// <summary>
        /// Dispose all managed resources held by this object.
        /// </summary>
        /// <param name="disposing">True if called programatically, otherwise false.</param>
        [SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose", Justification = "There is no need to call base method. We are overriding it.")]
        protected override void Dispose(bool disposing)
        {
            // The dispose delegate runs at most once. The base Dispose is not called.
            if (!this.disposed)
            {
                if (this.onDisposeDelegate != null)
                {
                    this.onDisposeDelegate();
                }

                this.disposed = true;
            }
        }

        #endregion ViewModelBase-impl
    }
}
