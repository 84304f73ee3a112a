using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// Show Wizard View model.
    /// </summary>
    public class ShowWizardVM : ViewModelBase
    {
        #region Fields

        #region attributes to control visualizations

        /// <summary>
        ///  selected tab
        /// </summary> 
        private int selectedTab;

        /// <summary>
        ///  Previous wizard title
        /// </summary>      
        private string previousTitle;

        /// <summary>
        /// Field to store wizard title
        /// </summary>      
        private string wizardTitle;

        /// <summary>
        /// Field to store wizard section title
        /// </summary>      
        private string sectionTitle;

        /// <summary>
        ///  Corresponds with the second button to execute the Cleaning level 2 instead of going directrly to the Level3,  do the first time or disabled
        /// </summary>     
        private bool isEnabledNextLevel2Button;

       /// <summary>
        /// Corresponds with the third button to execute the Cleaning level 3
       /// </summary>
        private bool isEnabledNextLevel3Button;

        /// <summary>
        ///  Corresponds with the last  button to execute the Cleaning level3 again until the user select the close button
        /// </summary>     
        private bool isEnabledClearAgainButton;

        /// <summary>
        ///  Determinates if a operation has been canceled
        /// </summary>     
        private bool isCanceled;

        /// <summary>
        ///  Determinates if a Atlas upgrade has been cancel due to an error
        /// </summary>     
        private bool isErroneousUpgrade;


        #endregion attributes to control visualizations

        /// <summary>
        /// property to store the literals service
        /// </summary>
        ILiteralStringLocator locator;

        /// <summary>
        /// property to store the printer object
        /// </summary>
        private PrinterVM currentPrinter;

        #region Attributes for the commands

        /// <summary>
        /// command attribute for the event Do Cleaning level 1
        /// </summary>
        private RelayCommand cmdDoCleaningLevel1;

        /// <summary>
        /// command attribute for the event Do Cleaning level 2
        /// </summary>
        private RelayCommand cmdDoCleaningLevel2;

        /// <summary>
        /// command attribute for the event Do Cleaning level3
        /// </summary>
        private RelayCommand cmdDoCleaningLevel3;

        /// <summary>
        /// command attribute for the event Do Cancel firmware upgrade
        /// </summary>
        private RelayCommand cmdDoCancelFirmwareUpgrade;

        #endregion Attributes for the commands

        #region property to set title and window severity

        /// <summary> 
        ///  Window severity
        /// </summary> 
        private WindowSeverity advancedWindowSeverity;

        #endregion property to set title and window severity

        #region attributes 

        /// <summary>
        /// private variable to hold the Percentage progression
        /// </summary>
        private int percentage;
        #endregion

        /// <summary>
        /// Gets or sets Percentage progression value || It has negative values in the case of FW Upgrade
        /// </summary>
        public int Percentage
        {
            get
            {
                return percentage;
            }
            set
            {
                // The raw value is stored unchanged, negative firmware-upgrade values included.
                // PercentageText is raised as well because it derives from this field.
                percentage = value;
                // Both notifications are needed: a view bound only to PercentageText would not
                // refresh without the second one.
                OnPropertyChanged("Percentage");
                OnPropertyChanged("PercentageText");
            }
        }

        /// <summary>
        /// Get percentage progress concatenated with a text percentage caracter
        /// </summary>
        public string PercentageText
        {
            get
            {
                // Integer division turns the stored tenths into whole percent and truncates toward
                // zero: 455 gives 45 and -15 gives -1. The number is formatted with the invariant
                // culture.
                return (percentage/10).ToString(CultureInfo.InvariantCulture) + " %";
            }
        }

        /// <summary>
        /// Gets or sets IsCanceled  value.
        /// </summary>
         public bool IsCanceled
        {
            get
            {
                return isCanceled;
            }
            set
            {
                // Setting true switches to the cancelled tab before the flag is stored. Setting
                // false only stores the flag and leaves the current tab and buttons as they are.
                if (value)
                {
                    SelectTab(SelectTabWizard.FirmwareUpgradeAtlasCanceled);
                }
               
                isCanceled = value;
            }
        }

         /// <summary>
         /// Gets or sets IsErroneousUpgrade value.
         /// </summary>    
         public bool IsErroneousUpgrade
         {
             get
             {
                 return isErroneousUpgrade;
             }
             set
             {
                 // Same rule as IsCanceled: only true changes the tab, here to the error tab with
                 // Error severity, and false just clears the flag.
                 if (value)
                 {
                     SelectTab(SelectTabWizard.FirmwareUpgradeAtlasError);
                 }
                 isErroneousUpgrade = value;
             }           
         }
        #endregion Fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowWizardVM" /> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "In this case is necesary for the funcionality")]
        public ShowWizardVM()
        {
            // Initialize runs first so the title fields are empty strings, not null, before
            // anything can read them.
            Initialize();
            // This constructor takes the literal service from the service locator; the other one
            // receives it from the caller.
            locator = ServiceLocator.GetService<ILiteralStringLocator>();
            // Start runs last and sets the initial button state: only Close is visible.
            Start();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowWizardVM" /> class.
        /// </summary>
        /// <param name="locator">literal service.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "In this case is necesary for the funcionality")]
        public ShowWizardVM(ILiteralStringLocator locator)
        {
            Initialize();
            // A null service is rejected before Start runs, so a constructed instance always has a
            // locator to use in LoadTitles.
            if (locator != null)
            {
                   this.locator = locator;
            }
            else
            {
                throw new ArgumentNullException("locator");
            }
            Start();
        }
        #endregion constructors

        #region Properties and Methods

        #region Initializing literals the fields used in this view model

        /// <summary>
        /// Initialize arguments in the data base of literal.
        /// </summary>
        public void Initialize()
        {
            // These empty strings are also what CommunicationError shows as wizard title if no
            // other tab has set previousTitle yet.
            this.previousTitle = string.Empty;
            this.wizardTitle = string.Empty;
            this.sectionTitle = string.Empty;
        }

        #endregion Initializing literals the fields used in this view model

        #region Visualization of buttons

        /// <summary>
        /// Gets or sets IsVisibleCloseButton value.
        /// </summary> 
        public bool IsVisibleCloseButton { get; set; }

        /// <summary>
        /// Gets or sets IsVisibleOkButton value.
        /// </summary> 
        public bool IsVisibleOkButton { get; set; }

        /// <summary>
        /// Gets or sets IsVisibleNextLevel2Button value.
        /// </summary>
        public bool IsVisibleNextLevel2Button { get; set; }

        /// <summary>
        /// Gets or sets IsEnabledNextLevel2Button value.
        /// </summary>
        public bool IsEnabledNextLevel2Button
        {
            get 
            {
                return isEnabledNextLevel2Button;
            }
            set 
            {
                isEnabledNextLevel2Button = value;
                OnPropertyChanged("IsEnabledNextLevel2Button");
            }
        }

        /// <summary>
        /// Gets or sets IsEnabledNextLevel3Button value.
        /// </summary>
        public bool IsEnabledNextLevel3Button
        {
            get
            {
                return isEnabledNextLevel3Button;
            }
            set
            {
                isEnabledNextLevel3Button = value;
                OnPropertyChanged("IsEnabledNextLevel3Button");
            }
        }

        /// <summary>
        /// Gets or sets IsEnabledClearAgainButton value.
        /// </summary>
        public bool IsEnabledClearAgainButton
        {
            get
            {
                return isEnabledClearAgainButton;
            }
            set
            {
                isEnabledClearAgainButton = value;
                OnPropertyChanged("IsEnabledClearAgainButton");
            }
        }
      
        /// <summary>
        /// Gets or sets IsVisibleNextLevel3Button value.
        /// </summary> 
        public bool IsVisibleNextLevel3Button { get; set; }

        /// <summary>
        /// Gets or sets IsVisibleDoneButton value.
        /// </summary> 
        public bool IsVisibleDoneButton { get; set; }

        /// <summary>
        /// Gets or sets IsVisibleCleanAgainButton value.
        /// </summary> 
        public bool IsVisibleCleanAgainButton { get; set; }

        /// <summary>
        /// Gets or sets IsVisibleCancelButton value.
        /// </summary> 
        public bool IsVisibleCancelButton { get; set; }

        /// <summary>
        /// Sets or gets AdvancedWindowSeverity value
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
                this.OnPropertyChanged("AdvancedWindowSeverity");
            }
        }

        /// <summary>
        /// Gets ModalWindowCloseButtonVisibility value.
        /// </summary>
        public static bool ModalWindowCloseButtonVisibility
        {
            // This always returns false, whatever the wizard state.
            get
            {
                return false;
            }
        }

        #endregion Visualization of buttons

        #region Properties of title

        /// <summary>
        /// Gets or sets WizardTitle value.
        /// </summary>
        /// <value>     
        /// Return: 
        /// <c>The string literal for wizardtitle .</c>      
        /// </value>
        public string WizardTitle
        {
            get
            {
                return wizardTitle;
            }

            set
            {
                wizardTitle = value;
                OnPropertyChanged("WizardTitle");
            }
        }

        /// <summary>
        /// Gets or sets SectionTitle value.
        /// </summary>
        /// <value>     
        /// Return: 
        /// <c>The string literal for sectionTitle .</c>      
        /// </value>
        public string SectionTitle
        {
            get
            {
                return sectionTitle;
            }

            set
            {
                sectionTitle = value;
                OnPropertyChanged("SectionTitle");
            }
        }

        #endregion Properties of title

        #endregion Properties and Methods

        #region operations of buttons and windows

        /// <summary>
        /// Firmware update opertion
        /// </summary> 
        public void DoFWUpgrade(PrinterVM device, string firmwareUpgradeFileName)
        {
             // The printer is stored even when it is null. A null printer fails the Atlas test and
             // goes to the job-processor branch, which runs with null.
             this.currentPrinter = device;

             // The Atlas mode flag from the printer's configuration picks the path. The Atlas path
             // shows a Cancel button and is cancelled through DoCancel. The other path shows only
             // Close.
             if (currentPrinter != null && currentPrinter.SKUConf.UIConf.AdminView.FWUpgradeAtlasMode)
             {
                 // The tab is selected before the upgrade starts, so the dialog shows step 1 and
                 // its buttons while the upgrade reports progress through ProgressWindow.
                 this.SelectTab(SelectTabWizard.FirmwareUpgradeAtlasStep1);

                 // The printer gets this instance as its progress window so it can update
                 // Percentage and set IsCanceled or IsErroneousUpgrade, which change the tab.
                 currentPrinter.ProgressWindow = this;
                 currentPrinter.DoFirmwareAtlasUpgrade(firmwareUpgradeFileName);
             }
             else
             {
                   this.SelectTab(SelectTabWizard.FirmwareUpgradeStep1);
                   FWUpgradeJobProcessor processor = new FWUpgradeJobProcessor(firmwareUpgradeFileName);
                   // The processor reports progress back through this instance, in the same way as
                   // the Atlas path.
                   processor.ProgressWindow = this;
                   processor.Run(device);
             }
                  
        }
     
        /// <summary>
        /// do a operation contained in the current printer
        /// </summary>       
        public void DoOperation(PrinterVM device)
        {
            // A null printer does nothing, and currentPrinter keeps its earlier value.
            if (device != null)
            {
                // The operation is chosen from the tab already selected, so callers must call
                // SelectTab first, as DoClean does. Any other tab, a finish or error tab for
                // example, runs nothing.
                SelectTabWizard st = (SelectTabWizard)SelectedTab;

                // The printer is stored here so the cleaning commands can later rerun an operation
                // on the same device through DoClean.
                this.currentPrinter = device;
                switch (st)
                {
                    case SelectTabWizard.ReportStart:
                        DoQualityReport(device);

                        break;

                    case SelectTabWizard.AlignmentStart:
                        DoAlignmentOperation(device);

                        break;

                    case SelectTabWizard.CleaningLevel1:
                    case SelectTabWizard.CleaningLevel2:
                    case SelectTabWizard.CleaningLevel3:
                        // The tab value is passed through so the cleaning level matches the step
                        // the user sees.
                        DoCleaningOperation(device, st);
                        
                        break;
                }
            }
        }

        /// <summary>
        /// do Quality report
        /// </summary>       
        private void DoQualityReport(PrinterVM device)
        {
            QualityReportJobProcessor qualityReportJobProcessor = new QualityReportJobProcessor();
            qualityReportJobProcessor.Manager = new JobManager();
            // The processor reports progress and result tabs back through this instance.
            qualityReportJobProcessor.ProgressWindow = this;

            if (qualityReportJobProcessor.Manager == null)
            {
                HPDesignjetUtilityLogger.Logger.Fatal("Failed to create Alignment Manager");
                return;
            }

            qualityReportJobProcessor.Run(device);
        }

        /// <summary>
        /// do printhead alignment operation
        /// </summary>       
        private void DoAlignmentOperation(PrinterVM device)
        {
            AlignmentJobProcessor alignJobProcessor = new AlignmentJobProcessor();
            alignJobProcessor.Manager = new PrintheadAlignManager();
            alignJobProcessor.ProgressWindow = this;

            if (alignJobProcessor.Manager == null)
            {
                HPDesignjetUtilityLogger.Logger.Fatal("Failed to create Alignment Manager");
                return;
            }

            alignJobProcessor.Run(device);
        }

        /// <summary>
        /// do printhead cleaning operation
        /// </summary>       
        private void DoCleaningOperation(PrinterVM device, SelectTabWizard wt)
        {
            CleaningJobProcessor cleanJobProcessor = new CleaningJobProcessor();

            // Only Level1 and Level2 tabs are tested. Every other tab value falls through to
            // Level3.
            if (wt == SelectTabWizard.CleaningLevel1)
            {
                cleanJobProcessor.Level = PHCleanLevel.Level1;
            }
            else if (wt == SelectTabWizard.CleaningLevel2)
            {
                cleanJobProcessor.Level = PHCleanLevel.Level2;
            }
            else
            {
                cleanJobProcessor.Level = PHCleanLevel.Level3;
            }

            // The manager is assigned after the level, and the progress window is wired before
            // Run, so the job sees its full setup when it starts.
            cleanJobProcessor.Manager = new PrintheadCleanManager();
            cleanJobProcessor.ProgressWindow = this;

            if (cleanJobProcessor.Manager == null)
            {
                HPDesignjetUtilityLogger.Logger.Fatal("Failed to create Alignment Manager");
                return;
            }

            cleanJobProcessor.Run(device);
        }

        #endregion

        #region Initializing using in the constructors
        /// <summary>
        /// initialices bottom and window values
        /// </summary>
        protected void Start()
        {
            // Visibility properties are plain auto-properties. They are only announced to the view
            // when SelectedTab is set, which the constructors do not do.
            this.IsVisibleCloseButton = true;
            this.IsVisibleOkButton = false;
            this.IsVisibleNextLevel2Button = false;
            this.IsEnabledNextLevel2Button = false;
            this.IsVisibleNextLevel3Button = false;
            this.IsEnabledNextLevel3Button = false;
            this.IsVisibleDoneButton = false;
            this.IsVisibleCancelButton = false;
            this.IsVisibleCleanAgainButton = false;
            // This writes the backing field directly, so no change notification is raised here.
            this.isEnabledClearAgainButton = false;
        }

        #endregion Initializing using in the constructors
        #region Views selection

        /// <summary>
        /// select represent in the view depend of the step 
        /// </summary>
        public void SelectTab(SelectTabWizard tabToSelect)
        {
            // All visibility values must be set before SelectedTab is assigned at the end, because
            // the SelectedTab setter is what raises their change notifications.
            switch (tabToSelect)
            {
                case SelectTabWizard.ReportStart:
                case SelectTabWizard.AlignmentStart:
                case SelectTabWizard.CleaningLevel1:
                case SelectTabWizard.CleaningLevel2:
                case SelectTabWizard.CleaningLevel3:
                case SelectTabWizard.FirmwareUpgradeStep1:

                    // Start, running and upgrade step 1 tabs show only Close, with no severity
                    // marker.
                    IsVisibleCloseButton = true;
                    IsVisibleOkButton = false;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = false;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None;
                    break;     
                  
                case SelectTabWizard.FirmwareUpgradeAtlasStep1:

                    // The Atlas upgrade in progress shows only Cancel. Close is hidden so the
                    // dialog is left only through cancel, error or completion.
                    IsVisibleCloseButton = false;
                    IsVisibleOkButton = false;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = false;
                    IsVisibleCancelButton = true;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None;
                    break; 


                case SelectTabWizard.AlignmentError:
                case SelectTabWizard.CommunicationError:
                    // Error tabs do not touch IsVisibleOkButton, so it keeps whatever value the
                    // previous tab left.
                    IsVisibleCloseButton = true;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = false;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Error;
                    break;

                case SelectTabWizard.ReportFinish:
                case SelectTabWizard.AlignmentSuccess:
                    // Success tabs replace Close with Done and use Info severity.
                    IsVisibleDoneButton = true;
                    IsVisibleCancelButton = false;
                    IsVisibleCloseButton = false;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                    break;

                case SelectTabWizard.ReportCancel:
                case SelectTabWizard.AlignmentCancel:
                case SelectTabWizard.FirmwareUpgradeStep2:
                    // Cancelled tabs and upgrade step 2 show only Close, with Info severity.
                    IsVisibleCloseButton = true;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = false;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                    break;

                case SelectTabWizard.FirmwareUpgradeAtlasCanceled:
                    IsVisibleCloseButton = true;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = false;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                    break;

                case SelectTabWizard.FirmwareUpgradeAtlasError:
                    IsVisibleCloseButton = true;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = false;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Error;
                    break;

                case SelectTabWizard.CleaningLevel1Finish:
                    IsVisibleCloseButton = false;
                    IsVisibleOkButton = false;
                    // After level 1, Done and Next Level 2 are offered. The enabled state is
                    // set through its property, so its change event is raised here.
                    IsVisibleNextLevel2Button = true;
                    IsEnabledNextLevel2Button = true;  
                    IsVisibleNextLevel3Button = false;               
                    IsVisibleDoneButton = true;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                    break;

                case SelectTabWizard.CleaningLevel2Finish:
                    IsVisibleCloseButton = false;
                    IsVisibleOkButton = false;
                    IsVisibleNextLevel2Button = false;
                    // After level 2, Next Level 3 replaces Next Level 2.
                    IsVisibleNextLevel3Button = true;
                    IsEnabledNextLevel3Button = true;
                    IsVisibleDoneButton = true;
                    IsVisibleCancelButton = false;
                    IsVisibleCleanAgainButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                    break;

                case SelectTabWizard.CleaningLevel3Finish:
                    IsVisibleCloseButton = false;
                    IsVisibleOkButton = false;
                    IsVisibleNextLevel2Button = false;
                    IsVisibleNextLevel3Button = false;
                    IsVisibleDoneButton = true;
                    IsVisibleCancelButton = false;
                    // After level 3, Clean Again is offered alongside Done, and no further level
                    // is available.
                    IsVisibleCleanAgainButton = true;
                    IsEnabledClearAgainButton = true;
                    this.AdvancedWindowSeverity = WindowSeverity.Info;
                    break;
            }

            // Assigning SelectedTab, not the field, is what reloads titles and notifies every
            // visibility property. A tab value missing from the switch above still changes the tab
            // but keeps the previous buttons and severity.
            SelectedTab = Convert.ToInt32(tabToSelect, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets or sets SelectedTab value.
        /// </summary>       
        /// <value>     
        /// Return: 
        /// <c>The string selected tab number .</c>      
        /// </value>
        public int SelectedTab
        {
            get
            {
                return selectedTab;
            }

            set
            {
                selectedTab = value;
                // Titles are loaded before the notifications, so the view reads the new titles
                // together with the new tab.
                LoadTitles();
                OnPropertyChanged("SelectedTab");
                // The visibility auto-properties have no notifying setters. These calls are the
                // only way their new values reach the view.
                OnPropertyChanged("IsVisibleCloseButton");
                OnPropertyChanged("IsVisibleCancelButton");
                OnPropertyChanged("IsVisibleOkButton");
                OnPropertyChanged("IsVisibleNextLevel2Button");
                OnPropertyChanged("IsVisibleNextLevel3Button");
                OnPropertyChanged("IsVisibleDoneButton");
                OnPropertyChanged("IsVisibleCleanAgainButton");
            }
        }

        #endregion Views selection

        #region Cleaning operations
        /// <summary>
        /// Manage Cleaning Operation
        /// </summary>
        /// <param name="level">level is cleaning type.</param>
        public void DoClean(PHCleanLevel level)
        {
            // A level outside the three cases leaves the current tab, and DoOperation then runs
            // whatever that tab maps to.
            switch (level)
            {
                case PHCleanLevel.Level1:
                   SelectTab(SelectTabWizard.CleaningLevel1);
                    break;

                case PHCleanLevel.Level2:
                    SelectTab(SelectTabWizard.CleaningLevel2);
                    break;

                case PHCleanLevel.Level3:
                    SelectTab(SelectTabWizard.CleaningLevel3);
                    break;
                  
            }
            
            // This reuses the printer stored by an earlier DoOperation or DoFWUpgrade. It does
            // nothing if that printer is null.
            this.DoOperation(this.currentPrinter);
        }

        /// <summary>
        /// cancel FW upgrade 
        /// </summary>
        public void DoCancel()
        {                
            // This assumes DoFWUpgrade has already stored a printer. Called on a fresh instance,
            // currentPrinter is null and this throws NullReferenceException.
            currentPrinter.CancelFirmwareAtlasUpgrade();
        }
        #endregion

        #region Commands for buttons events


        /// <summary>
        /// Gets DoCleaningLevel1Command action.
        /// </summary> 
        public System.Windows.Input.ICommand DoCleaningLevel1Command
        {
            get
            {
                // Each command is created on first read and the same instance is returned
                // afterwards, so bindings always see one stable command object.
                if (this.cmdDoCleaningLevel1 == null)
                {
                    cmdDoCleaningLevel1 = new RelayCommand(
                        param  => { DoClean(PHCleanLevel.Level1); });
                }
                return cmdDoCleaningLevel1;
            }
        }

        /// <summary>
        /// Gets DoCleaningLevel2Command action.
        /// </summary> 
        public System.Windows.Input.ICommand DoCleaningLevel2Command
        {
            get
            {
                if (this.cmdDoCleaningLevel2 == null)
                {
                    cmdDoCleaningLevel2 = new RelayCommand(
                        param => { DoClean(PHCleanLevel.Level2); });
                }
                return cmdDoCleaningLevel2;
            }
        }

        /// <summary>
        /// Gets DoCleaningLevel3Command action.
        /// </summary> 
        public System.Windows.Input.ICommand DoCleaningLevel3Command
        {
            get
            {
                if (this.cmdDoCleaningLevel3 == null)
                {
                    cmdDoCleaningLevel3 = new RelayCommand(
                        param => { DoClean(PHCleanLevel.Level3); });
                }
                return cmdDoCleaningLevel3;
            }
        }

        /// <summary>
        /// Gets DoCancelFirmwareUpgrade action.
        /// </summary> 
        public System.Windows.Input.ICommand DoCancelFirmwareUpgrade
        {
            get
            {
                if (this.cmdDoCancelFirmwareUpgrade == null)
                {
                    cmdDoCancelFirmwareUpgrade = new RelayCommand(
                        param => { DoCancel(); });
                }
                return cmdDoCancelFirmwareUpgrade;
            }
        }

        #endregion
        #region Initiazing wizard description depend of the step

        /// <summary>
        /// We set the wizard and section description depend of the current step
        /// </summary>       
        private void LoadTitles()
        {
            string sName = string.Empty;
            string wTitle = string.Empty;
            // The tab number is cast back to SelectTabWizard. A number with no case here leaves
            // both titles unchanged.
            switch ((SelectTabWizard)SelectedTab)
            {
                case SelectTabWizard.ReportStart:
                case SelectTabWizard.ReportFinish:
                case SelectTabWizard.ReportCancel:
                    // The form-bar title takes its service from the service locator, while the
                    // section names come from the locator field. The two can differ when the
                    // second constructor was used.
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintQualityReportLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintQualityReportLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = sName;
                    // Every tab except CommunicationError stores its wizard title here, so a later
                    // communication error can keep the current operation's heading.
                    this.previousTitle = wTitle;
                    break;
                case SelectTabWizard.AlignmentStart:
                case SelectTabWizard.AlignmentSuccess:
                case SelectTabWizard.AlignmentError:
                case SelectTabWizard.AlignmentCancel:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadAlignmentLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadAlignmentLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = sName;
                    this.previousTitle = wTitle;
                    break;
                case SelectTabWizard.CleaningLevel1:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadCleaningLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadCleaningLowerCase");
                    this.WizardTitle = wTitle;
                    // Cleaning tabs share one wizard title, and the section title names the level
                    // or its finish step instead of the operation.
                    this.SectionTitle = locator.GetStringNames("litCleaningLevel1LowerCase");
                    this.previousTitle = wTitle;
                    break;
                case SelectTabWizard.CleaningLevel1Finish:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadCleaningLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadCleaningLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = locator.GetStringNames("litCleaningLevel1FinishLowerCase");
                    this.previousTitle = wTitle;
                    break;

                case SelectTabWizard.CleaningLevel2:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadCleaningLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadCleaningLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = locator.GetStringNames("litCleaningLevel2LowerCase");
                    this.previousTitle = wTitle;
                    break;
                case SelectTabWizard.CleaningLevel2Finish:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadCleaningLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadCleaningLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = locator.GetStringNames("litCleaningLevel2FinishLowerCase");
                    this.previousTitle = wTitle;
                    break;

                case SelectTabWizard.CleaningLevel3:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadCleaningLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadCleaningLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = locator.GetStringNames("litCleaningLevel3LowerCase");
                    this.previousTitle = wTitle;
                    break;
                case SelectTabWizard.CleaningLevel3Finish:
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litButtonPrintheadCleaningLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litButtonPrintheadCleaningLowerCase");
                    this.WizardTitle = wTitle;
                    this.SectionTitle = locator.GetStringNames("litCleaningLevel3FinishLowerCase");
                    this.previousTitle = wTitle;
                    break;

                case SelectTabWizard.FirmwareUpgradeStep1:
                case SelectTabWizard.FirmwareUpgradeStep2:
                case SelectTabWizard.FirmwareUpgradeAtlasStep1:
                case SelectTabWizard.FirmwareUpgradeAtlasCanceled:
                case SelectTabWizard.FirmwareUpgradeAtlasError:
                    
                    wTitle = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.FormBarTitle.GetFormBarTitle("litTitle3AdminLowerCase", Services.ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    sName = locator.GetStringNames("litTitle3AdminLowerCase");
                    // For firmware tabs, the plain literal name is used for the wizard title, not
                    // the computed form-bar title, and is also stored as previousTitle.
                    this.WizardTitle = sName;
                    this.SectionTitle = sName;
                    this.previousTitle = sName;
                    break;

                case SelectTabWizard.CommunicationError:
                    // A communication error keeps the last operation's wizard title and only
                    // replaces the section text. It does not update previousTitle.
                    this.WizardTitle = this.previousTitle;
                    this.SectionTitle = locator.GetStringNames("litPrinterNotReadyLowerCase");
                    break;

            }
        }
        #endregion Initiazing wizard description depend of the step
    }

    /// <summary>
    /// Represent the logic of a Futurama message box
    /// </summary>
    public class FuturamaMessageBoxVM : ViewModelBase
    {
        #region Fields
        
        /// <summary>
        /// true if Yes button was clicked
        /// </summary>
        private bool yesClicked = false;

        /// <summary>
        /// true if Okay button was clicked
        /// </summary>
        private bool okeyClicked = false;

        /// <summary>
        /// true if Close button was clicked
        /// </summary>
        private bool closeClicked = false;
     
        /// <summary>
        /// Gyves value to the property FormTitle
        /// </summary>
        private string windowTitle = string.Empty;

        /// <summary>
        /// Gyves value to the property message
        /// </summary>
        private string message = string.Empty;

        /// <summary>
        /// Gyves value to the property messageType
        /// </summary>
        private WindowSeverity messageType = WindowSeverity.Info;

        /// <summary>
        /// Command binding to Yes button click
        /// </summary>
        private RelayCommand yesCommand;

        /// <summary>
        /// Command binding to Okay button click
        /// </summary>
        private RelayCommand okayCommand;

        /// <summary>
        /// Command binding to close window click
        /// </summary>
        private RelayCommand closeCommand;

        /// <summary>
        /// Gyves value to the property ButtonBoxType
        /// </summary>
        private ButtonType buttonType;
        #endregion
 
               
        /// <summary>
        /// Notifies the form that the command to close the form is in excecution
        /// </summary>
        public event EventHandler<EventArgs> CloseMessageBoxForm;

        /// <summary>
        /// Gets the title of the form
        /// </summary>
        public string FormTitle
        {
            // This returns the same field as WindowTitle.
            get { return this.windowTitle; }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of FuturamaMessageBoxVM class
        /// </summary>
        public FuturamaMessageBoxVM()
        {           
        }
                
        /// <summary>
        /// Initializes a new instance of FuturamaMessageBoxVM class
        /// </summary>
        public FuturamaMessageBoxVM(string message, string title, WindowSeverity type, ButtonType buttonType)
        {           
            // Title, message, severity and button type are fixed here. The class exposes no
            // setters for them, so they do not change afterwards.
            this.windowTitle = title;
            this.message = message;
            this.messageType = type;
            this.buttonType = buttonType;
        }

        #endregion        

        #region Properties

        /// <summary>
        /// Gets value indicating if the user clicked Yes button or not
        /// </summary>
        public bool Yes
        {
            get { return this.yesClicked; }
        }

        /// <summary>
        /// Gets value indicating if the user clicked No button or not
        /// </summary>
        public bool No
        {
            // No is simply the negation of Yes. A box closed with Ok or Close therefore also
            // reports No as true.
            get { return !this.yesClicked; }
        }

        /// <summary>
        /// Gets value indicating if the user clicked Okay button or not
        /// </summary>
        public bool Ok
        {
            // Each flag is only ever set to true, and nothing resets it, so after the box closes
            // exactly the flag of the button used is true.
            get { return this.okeyClicked; }
        }

        /// <summary>
        /// Gets value indicationg if the user close the window by the X button or not
        /// </summary>
        public bool Close
        {
            get { return this.closeClicked; }
        }

        /// <summary>
        /// Gets true if the buttontype is Okay so only "okay" button are showed
        /// </summary>
        public bool IsButtonTypeOk
        {
            // Exactly one of these four tests is true only when ButtonBoxType is one of these four
            // values. A box built with the parameterless constructor keeps the default ButtonType.
            get { return this.ButtonBoxType == ButtonType.Ok; }
        }

        /// <summary>
        /// Gets true if the buttontype is Close so only "close" button are showed
        /// </summary>
        public bool IsButtonTypeClose
        {
            get { return this.ButtonBoxType == ButtonType.Close; }
        }

        /// <summary>
        /// Gets true if the buttontype is YesNo so only "Yes/No" buttons are showed
        /// </summary>
        public bool IsButtonTypeYesNo
        {
            get { return this.ButtonBoxType == ButtonType.YesNo; }
        }
        /// <summary>
        /// Gets true if the buttontype is YesCancel so only "Yes/No" buttons are showed
        /// </summary>
        public bool IsButtonTypeYesCancel
        {
            get { return this.ButtonBoxType == ButtonType.YesCancel; }
        }

        #endregion

        #region Commands
        
        /// <summary>
        /// Gets value representing YesCommand
        /// </summary>
        public System.Windows.Input.ICommand YesCommand
        {
            get
            {
                // Each command is created lazily once and reused.
                if (this.yesCommand == null)
                {
                    this.yesCommand = new RelayCommand(
                        param => { this.CloseWithYes(); });
                }
                return this.yesCommand;
            }
        }

        /// <summary>
        /// Gets value representing OkayCommand
        /// </summary>
        public System.Windows.Input.ICommand OkayCommand
        {
            get
            {
                if (this.okayCommand == null)
                {
                    this.okayCommand = new RelayCommand(
                        param => { this.CloseWithOk(); });
                }
                return this.okayCommand;
            }
        }

        /// <summary>
        /// Gets value representing CloseCommand
        /// </summary>
        public System.Windows.Input.ICommand CloseCommand
        {
            get
            {
                if (this.closeCommand == null)
                {
                    this.closeCommand = new RelayCommand(
                        param => { this.CloseWithClose(); });
                }
                return this.closeCommand;
            }
        }       

        #endregion

        #region Properties for binding

        /// <summary>
        /// Gets the title of the message box
        /// </summary>
        public string WindowTitle
        {
            get { return this.windowTitle; }
        }

        /// <summary>
        /// Gets the text message to show
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Gets the message box messageType
        /// </summary>
        public WindowSeverity MessageBoxType
        {
            get { return this.messageType; }
        }

        /// <summary>
        /// Gets the buttontype 
        /// </summary>
        public ButtonType ButtonBoxType
        {
            get { return this.buttonType; }
        }

        #endregion

        /// <summary>
        /// Process the Ock of the form using Yes value
        /// </summary>
        protected void CloseWithYes()
        {
            // The flag is set before the close event fires, so a handler that reads Yes while
            // closing already sees true.
            this.yesClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Process the Ock of the form using Ok value
        /// </summary>
        protected void CloseWithOk()
        {
            this.okeyClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Process the Ock of the form using Close value
        /// </summary>
        protected void CloseWithClose()
        {
            this.closeClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Close the form notifing the event when the close command is called
        /// </summary>
        protected void CloseForm()
        {
            // With no subscriber, nothing closes the window, but the clicked flag stays recorded.
            if (this.CloseMessageBoxForm != null)
            {
                // The event is raised with null sender and null arguments, so handlers must not
                // rely on either.
                this.CloseMessageBoxForm(null, null);
            }
        }
    }   
}
