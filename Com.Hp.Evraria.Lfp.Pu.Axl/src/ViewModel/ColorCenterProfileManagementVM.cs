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
  using PrivoNia;
  using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
  
  /// <summary>
    /// Defines the ColorCenter profile management view model.
    /// </summary>
    public class ColorCenterProfileManagementVM : ViewModelBase
    {
      /// <summary>
        /// Color Center Papers View Model.
        /// </summary>
      private ObservableCollection<ColorCenterPapersVM> papersVM = new ObservableCollection<ColorCenterPapersVM>();

      /// <summary>
      /// Save the CloseViewFromVM delegate.
      /// </summary>
      private CloseViewFromVM onDisposeDelegate;

      /// <summary>
      /// Save the window title
      /// </summary>
      private string windowTitle;
      private string title;

      /// <summary>
      /// Main Window View Model.
      /// </summary>
      private MainWindowVM mainVM = null;

      /// <summary>
      /// Save the paper configuration process status.
      /// </summary>
      private bool isProcessing;

      /// <summary>
      /// Save the paper management process failed.
      /// </summary>
      private bool isFailed;

      /// <summary>
      /// Save the paper management process status.
      /// </summary>
      private bool isFinished;

      /// <summary>
      /// Selected state.
      /// </summary>
      private bool isSelected;

      /// <summary>
      /// Controller.
      /// </summary>
      private IViewController controller;

      /// <summary>
      /// The background worker.
      /// </summary>
      private BackgroundWorker worker;

      /// <summary>
      /// Cancel Update Papers Command attribute.
      /// </summary>
      private ICommand cancelUpdatePapersCommand = null;

      /// <summary>
      /// Show Help Paper Properties Command attribute.
      /// </summary>
      private RelayCommand showHelpPaperPropertiesCommand = null;

      /// <summary>
      /// Restore Profile Properties Command attribute.
      /// </summary>
      private RelayCommand restoreProfilePropertiesCommand = null;

      /// <summary>
      /// Export Paper Command attribute.
      /// </summary>
      private RelayCommand exportPaperCommand = null;

      /// <summary>
      /// Import Paper Command attribute.
      /// </summary>
      private RelayCommand importPaperCommand = null;

      /// <summary>
      /// Show Profile Paper Wizard Command attribute.
      /// </summary>
      private RelayCommand showProfilePaperWizardCommand = null;

     
      /// <summary>
      /// Selected Paper.
      /// </summary>
      private HPCCPaper selectedPaper;

     
      /// <summary>
      /// Save the current selected paper id.
      /// </summary>
      private string currentSelectedPaperId = string.Empty;

      /// <summary>
      /// ViewType.
      /// </summary>
      private HPCCViewType viewType = HPCCViewType.ProfileManagement;

      /// <summary>
      /// SelectedPath.
      /// </summary>
      private string selectedPath = string.Empty;

      /// <summary>
      /// Visibility of close button of top right corner of the window
      /// </summary>
      private bool isVisibleCloseButtonCross = true;

      /// <summary>
      /// Window severity.
      /// </summary>
      private WindowSeverity severity;
     

      /// <summary>
      /// Available supported papers.
      /// </summary>
      private bool areSupportedPapers = true;
      #region Public common attributes.

      [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Field only used by the implementation of the IDisposable interface, so it is declared here for locality.")]
      private bool disposed;

      /// <summary>
      /// Gets or sets Close Profile Management Form event handler.
      /// </summary>
      public event EventHandler<EventArgs> CloseProfileManagementForm;

      /// <summary>
      /// Gets or sets OnDisposeDelegate.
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
      /// Gets Form Title.
      /// </summary>
      public string FormTitle
      {
        get
        {
          // Only the two known view types compute a title. Any other type returns the last value
          // stored, which is null until one has been computed.
          if (this.ViewType == HPCCViewType.ProfileManagement)
          {
            this.windowTitle = FormBarTitle.GetFormBarTitle("litProfileManagementLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
          }
          else if (this.ViewType == HPCCViewType.ProfilePaper)
          {
            this.windowTitle = FormBarTitle.GetFormBarTitle("litProfilePaperLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
          }

          return this.windowTitle;
        }
      }
     /// <summary>
      /// Gets Form Title.
      /// </summary>
      public string Title
      {
        get
        {
          if (this.ViewType == HPCCViewType.ProfileManagement)
          {
            this.title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litProfileManagementLowerCase");
          }
          else if (this.ViewType == HPCCViewType.ProfilePaper)
          {
            this.title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litProfilePaperLowerCase");
          }

          return this.title;
        }
      }

      /// <summary>
      /// Gets Printer driver name.
      /// </summary>
      public string DriverName
      {
        get
        {
          return this.mainVM.CurrentPrinter.DriverName;
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether sets paper configuration is processing.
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
      /// Gets or sets Window severity.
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
      /// Gets or sets a value indicating whether paper configuration process has failed.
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

          // Severity follows IsFailed: Error when the run failed, Warning otherwise.
          if (value == true)
          {
            this.Severity = WindowSeverity.Error;
          }
          else
          {
            this.Severity = WindowSeverity.Warning;
          }

          this.OnPropertyChanged("IsFailed");
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether paper configuration process has been finished.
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
      /// Gets or sets PapersByCategory.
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
      /// Gets or sets CurrentSelectedPaperId.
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
      /// Gets or sets a value indicating whether gets or sets IsSelected show.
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
      /// Gets or sets SelectedPath.
      /// </summary>
      public string SelectedPath
      {
        get
        {
          return this.selectedPath;
        }

        set
        {
          this.selectedPath = value;
          this.OnPropertyChanged("SelectedPath");
        }
      }

      /// <summary>
      /// Gets or sets SelectedPaper.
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
      /// Gets ViewType.
      /// </summary>
      public HPCCViewType ViewType
      {
        get
        {
          return this.viewType;
        }
      }

      /// <summary>
      /// Gets or sets the Paper service type.
      /// </summary>
      public HPCCPaperServiceType PaperServiceType { get; set; }

      /// <summary>
      /// Gets or sets printer model.
      /// </summary>
      public string PrinterModel { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether gets or sets IsVisibleHelpButton show.
      /// </summary>
      public bool IsVisibleHelpButton { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether gets or sets IsVisibleRestoreButton show.
      /// </summary>
      public bool IsVisibleRestoreButton { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether gets or sets IsVisibleExportButton show.
      /// </summary>
      public bool IsVisibleExportButton { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether gets or sets IsVisibleImportButton show.
      /// </summary>
      public bool IsVisibleImportButton { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether gets or sets IsVisibleCancelButton show.
      /// </summary>
      public bool IsVisibleCancelButton { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether gets or sets IsVisibleNextButton show.
      /// </summary>
      public bool IsVisibleNextButton { get; set; }

      /// <summary>
      /// Gets cancel update Papers command.
      /// </summary>
      public ICommand CancelUpdatePapersCommand
      {
        get
        {
          if (this.cancelUpdatePapersCommand == null)
          {
            // Cancel closes the form through the CloseProfileManagementForm event. It does not
            // cancel the background worker.
            this.cancelUpdatePapersCommand = new RelayCommand(param => this.CloseForm()); 
          }

          return this.cancelUpdatePapersCommand;
        }
      }

      /// <summary>
      /// Gets show help paper properties command.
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
      /// Gets show restore profile properties command.
      /// </summary>
      public ICommand RestoreProfilePropertiesCommand
      {
        get
        {
          if (this.restoreProfilePropertiesCommand == null)
          {
            this.restoreProfilePropertiesCommand = new RelayCommand(param => this.ShowRestoreIccProfilePaperWizard());
          }

          return this.restoreProfilePropertiesCommand;
        }
      }

      /// <summary>
      /// Gets export paper command.
      /// </summary>
      public ICommand ExportPaperCommand
      {
        get
        {
          if (this.exportPaperCommand == null)
          {
            // Export opens the wizard at its gloss enhancer selection step.
            this.exportPaperCommand = new RelayCommand(param => this.ShowProfilePaperWizard(HPCCSelectStepWizard.ExportIccProfilePropertiesSelectGlossEnhancer));
          }

          return this.exportPaperCommand;
        }
      }

      /// <summary>
      /// Gets import paper command.
      /// </summary>
      public ICommand ImportPaperCommand
      {
        get
        {
          if (this.importPaperCommand == null)
          {
            // Import opens the wizard at its file selection step.
            this.importPaperCommand = new RelayCommand(param => this.ShowProfilePaperWizard(HPCCSelectStepWizard.ImportIccProfilePropertiesSelectFile));
          }

          return this.importPaperCommand;
        }
      }

      /// <summary>
      /// Gets show profile paper wizard command.
      /// </summary>
      public ICommand ShowProfilePaperWizardCommand
      {
        get
        {
          if (this.showProfilePaperWizardCommand == null)
          {
            this.showProfilePaperWizardCommand = new RelayCommand(param => this.ShowNextStepProfilePaperWizard());
          }

          return this.showProfilePaperWizardCommand;
        }
      }

      /// <summary>
      /// Gets or sets available supported papers.
      /// </summary>
      public bool AreSupportedPapers
      {
        get
        {
          return this.areSupportedPapers;
        }

        set
        {
          this.areSupportedPapers = value;
          OnPropertyChanged("AreSupportedPapers");
        }
      }
      #endregion

      public ColorCenterProfileManagementVM()
      {
      }

      /// <summary>
      /// sets the structure of the form
      /// </summary>
      /// <param name="mainVM">Main View Model.</param>
      /// <param name="viewType">View type.</param>
      public ColorCenterProfileManagementVM(MainWindowVM mainVM, HPCCViewType viewType)
      {
        if (mainVM != null)
        {
          this.mainVM = mainVM;
        }
        else
        {
          // A main view model is required, because the printer, the loaded media and the metrics
          // all come from it.
          throw new System.ArgumentNullException("mainVM");
        }

        this.viewType = viewType;
      }
      #region Public methods.

      /// <summary>
      /// Initializes the printer model and the Controller.
      /// </summary>
      /// <param name="controllerObject">The controller object reference</param>
      /// <param name="currentPrinterModel">Printer Type</param>
      public void InitializeObject(IViewController controllerObject, String currentPrinterModel)
      {
        this.controller = controllerObject;
        this.PrinterModel = currentPrinterModel;

        // Loading the paper list starts as soon as the controller and model are set, so the
        // controller must be valid before this call.
        this.StartPapersService(HPCCPaperServiceType.UpdatePapersList);
      }

      /// <summary>
      /// Show help on screen.
      /// </summary>
      public virtual void ShowHelp()
      {
        if (this.controller != null)
        {
          if (this.ViewType == HPCCViewType.ProfileManagement)
          {
            this.controller.ShowHelp(SectionHelpType.ProfileManagement);
          }
          else if (this.ViewType == HPCCViewType.ProfilePaper)
          {
            this.controller.ShowHelp(SectionHelpType.ProfilePaper);
          }
        }
      }

      /// <summary>
      /// Start configuration.
      /// </summary>
      protected void StartConfiguration()
      {
        // Every button is hidden and every status flag is reset before a run.
        // IsVisibleCloseButtonCross raises its own change notification. The other button flags
        // rely on UpdateVisibilityButtons.
        this.IsProcessing = false;
        this.IsFailed = false;
        this.IsFinished = false;
        this.IsSelected = false;
        IsVisibleHelpButton = false;
        IsVisibleRestoreButton = false;
        IsVisibleExportButton = false;
        IsVisibleImportButton = false;
        IsVisibleCancelButton = false;
        IsVisibleNextButton = false;
        IsVisibleCloseButtonCross = false;
        this.UpdateVisibilityButtons();
      }

      /// <summary>
      /// Start visual components.
      /// </summary>
      /// <param name="selectViewType">IWizardPage selected.</param>
      protected void StartVisualComponents(HPCCViewType selectViewType)
      {
        IsVisibleHelpButton = true;

        // View types other than these two leave only the Help button visible.
        switch (selectViewType)
        {
          case HPCCViewType.ProfileManagement:
            IsVisibleRestoreButton = true;
            IsVisibleExportButton = true;
            IsVisibleImportButton = true;
            IsVisibleCancelButton = false;
            IsVisibleNextButton = false;
            IsVisibleCloseButtonCross = true;
            break;
          case HPCCViewType.ProfilePaper:
            IsVisibleRestoreButton = false;
            IsVisibleExportButton = false;
            IsVisibleImportButton = false;
            IsVisibleCancelButton = false;
            IsVisibleNextButton = true;
            IsVisibleCloseButtonCross = true;
            break;
        }

        this.UpdateVisibilityButtons();
      }

      /// <summary>
      /// Update visibility slot buttons.
      /// </summary>
      protected void UpdateVisibilityButtons()
      {
        // The button visibility properties are auto-properties that raise no notification
        // themselves. This method must follow any change to them, or the view keeps showing the
        // old state.
        this.OnPropertyChanged("IsVisibleHelpButton");
        this.OnPropertyChanged("IsVisibleRestoreButton");
        this.OnPropertyChanged("IsVisibleExportButton");
        this.OnPropertyChanged("IsVisibleImportButton");
        this.OnPropertyChanged("IsVisibleCancelButton");
        this.OnPropertyChanged("IsVisibleNextButton");
      }

      /// <summary>
      /// Check conditions to close form.
      /// </summary>
      /// <returns>Permission to exit.</returns>
      public bool CanExecuteClosing()
      {
        // Returns the user's Yes or No answer. Closing continues only on Yes.
        return this.controller.AdviceMessageBox(ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload"), ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default);
      }
      /// <summary>
      /// Check conditions to restore iccProfile.
      /// </summary>
      /// <returns>Permission to restore.</returns>
      public bool CanExecuteRestore()
      {
          return this.controller.AdviceMessageBox(ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litRestoreProfilePropertiesQuestion"), ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default);
      }

      /// <summary>
      /// Update Papers Canceled.
      /// </summary>
      public void CancelUpdatePapers()
      {
        // The worker exists only after StartPapersService has run, which happens in
        // InitializeObject.
        if (this.worker.WorkerSupportsCancellation == true)
        {
          this.worker.CancelAsync();
        }
      }

      /// <summary>
      /// Execute when paper isn't loaded
      /// </summary>
      /// <returns>true if paper isn't loaded else false.</returns>
      public bool AdvicePaperNotLoaded()
      {
        // Returns false only when the printer reports a media id and it equals the selected paper
        // id. For example, an empty MediaId always gives true, even if no paper is selected.
        if (!string.IsNullOrEmpty(mainVM.MediaInUse.MediaId) && this.CurrentSelectedPaperId == mainVM.MediaInUse.MediaId)
          {
            return false;
          }
          return true; 
        }
      

      #endregion

      #region Private methods.

      /// <summary>
      /// Show next step Profile Paper wizard.
      /// </summary>
      private void ShowNextStepProfilePaperWizard()
      {
        bool isAdvice = true;

        // When the selected paper is not the loaded one, the user is warned first. The wizard
        // still opens only if the message box returns true.
        if (AdvicePaperNotLoaded())
        {
          // Advice paper not loaded.
          isAdvice = this.controller.AdviceMessageBox(ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAdviceNotProfilePaperLoaded"), ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.Close, MessageBoxView.Default);
        }

        if (isAdvice)
        {
          this.ShowProfilePaperWizard(HPCCSelectStepWizard.ProfilePaperStepProfilingOption);
        }
      }

      /// <summary>
      /// Show restore IccProfile Paper wizard.
      /// </summary>
      private void ShowRestoreIccProfilePaperWizard()
      {
          // The metric is recorded only after the user confirms the restore, and before the wizard
          // opens.
          if (this.CanExecuteRestore())
          {
              string type = "RestoreIccProfileLaunched";
              MetricService.Instance.AddButtonClick(type, mainVM.SelectedTab, CurrentSelectedPaperId, 1, mainVM.CurrentPrinter.MD5Id);
              this.ShowProfilePaperWizard(HPCCSelectStepWizard.RestoreIccProfilePropertiesGlossEnhancerOff);
          }
      }

      /// <summary>
      /// Show profile paper wizard.
      /// </summary>
      /// <param name="selectStepWizard">Wizard step.</param>
      private void ShowProfilePaperWizard(HPCCSelectStepWizard selectStepWizard)
      {
        // No wizard opens when there is no controller or when no paper has been selected, that is,
        // when the id is empty.
        if (this.controller != null
          && !string.IsNullOrEmpty(this.CurrentSelectedPaperId))
        {
          this.controller.ShowColorCenterWizard(this.CurrentSelectedPaperId, selectStepWizard);
        }
      }

      #region Paper service.

      /// <summary>
      /// Start Paper service.
      /// </summary>
      /// <param name="paperServiceType">Paper service type.</param>
      protected void StartPapersService(HPCCPaperServiceType paperServiceType)
      {
        this.PaperServiceType = paperServiceType;
        this.StartConfiguration();

        HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterProfileManagementVM.StartPapersService ----> Start paper management service.");

        // RunWorkerAsync returns at once, so the log line after this block means the run was
        // launched, not that it finished. The work and completion handlers are attached before the
        // start so that neither event is missed.
        using (this.worker = new BackgroundWorker())
        {
          this.worker.WorkerReportsProgress = false;
          this.worker.WorkerSupportsCancellation = true;
          HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterProfileManagementVM.worker.DoWork");
          this.worker.DoWork += new DoWorkEventHandler(this.DoWorkPapers);
          HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterProfileManagementVM.worker.RunWorkerCompleted");
          this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerPapersCompleted);
          this.worker.RunWorkerAsync();
        }

        HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterProfileManagementVM.StartPapersService ----> The papers service has been launched.");
      }

      /// <summary>
      /// Do work to the papers service.
      /// </summary>
      /// <param name="sender">Sender object.</param>
      /// <param name="e">Parameters.</param>
      protected void DoWorkPapers(object sender, DoWorkEventArgs e)
      {
        if (e == null)
        {
          HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterProfileManagementVM.DoWorkPapers ----> The papers process has failed.");
          return;
        }

        HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterProfileManagementVM.DoWorkPapers ----> The manager launch the paper service.");
 
        // Flags set here are raised from the worker thread, not from the UI thread.
        this.IsProcessing = true;
        switch (PaperServiceType)
        {
          case HPCCPaperServiceType.UpdatePapersList:
            // A list update needs no paper. Import and restore act on SelectedPaper.
            e.Result = this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.StartColorCenterService(this.PaperServiceType,null,false);
            break;
          case HPCCPaperServiceType.ImportIccProfileProperties:
          case HPCCPaperServiceType.RestoreGlossEnhancerOnProfileProperties:
            e.Result = this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.StartColorCenterService(this.PaperServiceType, this.SelectedPaper,false);
            break;
          default:          
            break;
        }       

        // Any result other than Success hides every button again and marks the run as failed.
        // Setting IsFailed to true also switches Severity to Error.
        if ((HPCCError)e.Result != HPCCError.Success)
        {
          this.StartConfiguration();
          this.IsFailed = true;
          HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterProfileManagementVM.DoWorkPapers ----> The connection with the printer has failed.");
        }

        // Cancellation is checked only after the printer service call has returned, so CancelAsync
        // does not interrupt that call. It only changes how the run is reported. Clearing IsFailed
        // here also resets Severity to Warning.
        if (this.worker.CancellationPending == true)
        {
          this.IsProcessing = false;
          this.IsFailed = false; 
          e.Cancel = true;
        }
      }

      /// <summary>
      /// Executed when the background operation has been completed, have been cancelled or had an error.
      /// </summary>
      /// <param name="sender">Sender object.</param>
      /// <param name="e">Parameters.</param>
      protected void RunWorkerPapersCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
        if (e == null)
        {
          HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterProfileManagementVM.RunWorkerPapersCompleted ---->The papers process has not been completed successfully.");
          return;
        }

        // A cancelled run neither reloads the paper list nor shows the buttons, so the screen
        // keeps whatever state DoWorkPapers left.
        if (e.Cancelled)
        {
          HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterProfileManagementVM.RunWorkerPapersCompleted ---->The papers process has been canceled.");
        }
        else if (e.Error == null && (HPCCError)e.Result == HPCCError.Success)
        {
          // The papers process completed normally.
          HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterProfileManagementVM.RunWorkerPapersCompleted ---->The papers process has been finished successfully.");
          this.IsProcessing = false;
          this.IsFailed = false;
          this.IsFinished = true;
          // The buttons become visible only on success, because StartConfiguration hid them all
          // when the run began.
          this.StartVisualComponents(ViewType);
          // LoadPapersByCategory first clears the collection that is currently bound, then returns
          // a new one. Assigning it here raises PapersByCategory so the view rebinds to the new
          // groups.
          this.PapersByCategory = this.LoadPapersByCategory();       
        }
        else if (e.Error != null)
        {
          // A printer service call that threw is shown as failed, as a failed result is.
          HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterProfileManagementVM.RunWorkerPapersCompleted ---->The papers process has failed (" + e.Error.Message + ").");
          this.IsProcessing = false;
          this.IsFailed = true;
        }
      }

      /// <summary>
      /// Load papers by category.
      /// </summary>
      /// <returns>List of papers.</returns>
      protected ObservableCollection<ColorCenterPapersVM> LoadPapersByCategory()
      {
        // The previous groups are cleared before the new ones are built, so the old list does not
        // stay on screen next to the new one.
        this.papersVM.Clear();
        bool areSupportedPapers = false;
    
        List<HPCCPaper> papersCategory = new List<HPCCPaper>();
        ObservableCollection<ColorCenterPapersVM> sorting = new ObservableCollection<ColorCenterPapersVM>();
        // Main list view. 
        foreach (string paperCategory in this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.PaperCategories)
        {
          // The same working list is reused for each category, so it is emptied before the papers
          // of the next category are gathered.
          papersCategory.Clear();

          foreach (HPCCPaper paper in this.mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager.Papers)
          {          
            if (this.ViewType == HPCCViewType.ProfilePaper)
            {     
              // In the ProfilePaper view, SDK2 printers list a paper only if it has a calibration
              // type and also supports profiling. Other communication modes need just one of the
              // two. In both cases the paper must belong to the current category, compared without
              // regard to case.
              if (((this.mainVM.CurrentPrinter.SKUConf.PrinterCommunicationMode == CommunicationMode.SDK2 && paper.CalibrationType != HPCCCalibrationType.NotSupported && paper.ProfilingSupported) ||
                (this.mainVM.CurrentPrinter.SKUConf.PrinterCommunicationMode != CommunicationMode.SDK2 && (paper.CalibrationType != HPCCCalibrationType.NotSupported || paper.ProfilingSupported))) &&
                String.Compare(paper.PaperCategory, paperCategory, StringComparison.OrdinalIgnoreCase) == 0)
              {
                // The paper loaded in the printer starts out selected. If several papers match the
                // media id, the last one found becomes SelectedPaper.
                if (paper.PaperId == mainVM.MediaInUse.MediaId)
                {
                  paper.IsSelected = true;
                  this.CurrentSelectedPaperId = paper.PaperId;
                  this.IsSelected = true;
                  this.SelectedPaper = paper;
                }
                 papersCategory.Add(paper);
              }
            }
            else if (this.ViewType == HPCCViewType.ProfileManagement)
            {
              // In the ProfileManagement view, models whose name contains "HP PageWide XL" list
              // every paper. Other models list only papers that have a calibration type or support
              // profiling.
              if (this.mainVM.CurrentPrinter.SKUConf.ModelName.Contains("HP PageWide XL") || paper.CalibrationType != HPCCCalibrationType.NotSupported || paper.ProfilingSupported)
              {
                if (String.Compare(paper.PaperCategory, paperCategory, StringComparison.OrdinalIgnoreCase) == 0)
                {
                  if (paper.PaperId == mainVM.MediaInUse.MediaId)
                  {
                    paper.IsSelected = true;
                    this.CurrentSelectedPaperId = paper.PaperId;
                    this.IsSelected = true;
                    this.SelectedPaper = paper;
                  }
                  papersCategory.Add(paper);
                }
              }
            }	
          }
        
          // A category with no listed papers gets no group. If no category has any,
          // AreSupportedPapers becomes false so the view can show that no papers are supported.
          if (papersCategory.Count > 0)
          {
            areSupportedPapers = true;
            ColorCenterPapersVM vm = new ColorCenterPapersVM(new Collection<HPCCPaper>(papersCategory));
            {
              HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterSynchronizaPapersVM.ColorCenterPapersVM.NewPaperSelected");
              // Every group reports its selection through OnClickPaperSelected, which keeps a
              // single selection across all groups.
              vm.NewPaperSelected += this.OnClickPaperSelected;
              sorting.Add(vm);
            }

           
          }
        }

        if (areSupportedPapers)
        {
          this.AreSupportedPapers = true;
        }
        else
        {
          this.AreSupportedPapers = false;
        }

        return sorting;
      }

      #endregion

      /// <summary>
      /// Close form.
      /// </summary>
      protected void CloseForm()
      {
        if (this.CloseProfileManagementForm != null)
        {
          // The event is raised with null event arguments, so handlers must not read them.
          this.CloseProfileManagementForm.Invoke(this, null);
        } 
      }

      /// <summary>
      /// Click paper selected.
      /// </summary>
      /// <param name="sender">Sender object.</param>
      /// <param name="e">Event parameters.</param>
      private void OnClickPaperSelected(object sender, EventArgs e)
      {
        var senderObject = sender as ColorCenterPapersVM;
        // Any other group holding a different paper is cleared, so only the paper just clicked
        // stays selected across all categories.
        foreach (ColorCenterPapersVM Category in PapersByCategory)
        {
          if (Category.SelectedPaper != null &&
              Category.SelectedPaper.PaperId != senderObject.SelectedPaper.PaperId)
          {
            Category.SelectedPaper = null;
          }
        }
        
        this.IsSelected = true;
        // The selected id is what the wizards receive, so it must follow the click.
        this.CurrentSelectedPaperId = senderObject.SelectedPaper.PaperId;
        this.SelectedPaper = senderObject.SelectedPaper;     

      }
      #endregion

      #region IDisposable implementation.

      /// <summary>
      /// Dispose the object.
      /// </summary>
      /// <param name="disposing">Is disposing.</param>
      [SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose", Justification = "There is no need to call base method. We are overriding it.")]
      protected override void Dispose(bool disposing)
      {
        // The disposed flag makes the dispose delegate run at most once, even if Dispose is called
        // repeatedly.
        if (!this.disposed)
        {
          // Inform the listener.
          if (this.onDisposeDelegate != null)
          {
            this.onDisposeDelegate();
          }

          this.disposed = true;
        }
      }

      #endregion
   }
}
