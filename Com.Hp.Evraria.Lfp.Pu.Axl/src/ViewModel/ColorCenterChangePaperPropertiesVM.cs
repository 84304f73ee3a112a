namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
	using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
	using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
	using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
	using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
	using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
	using PrivoNia;
	using log4net;
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Windows.Input;

	/// <summary>
	/// VM to with list of paper. It implements INotifyableBase implementation.
	/// </summary>
	public class ColorCenterChangePaperPropertiesVM : ViewModelBase
	{
		#region fields
		/// <summary>
		/// Field for select step in wizard.
		/// </summary>
		private HPCCPPSelectChangePaperStepWizard selectStepWizard;

		/// <summary>
		/// Indicates if the user already started to change paper properties. It's a helper to habilitate the button cancel.
		/// </summary>
		private bool isStartedChangePaper = true;

		/// <summary>
		/// MainWindowVM to access to the paper list.
		/// </summary>
		private MainWindowVM mainVM;

		/// <summary>
		/// Title displayed when the user opens the window.
		/// </summary>
		private string windowTitle;

		/// <summary>
		/// Title displayed in the window title bar
		/// </summary>
		private string title;

		/// <summary>
		/// The selected paper.
		/// </summary>
		private HPCCPaper paperToSave;

		/// <summary>
		/// The name for binding.
		/// </summary>
		private string name;

		/// <summary>
		/// The drying seconds for binding.
		/// </summary>
		private string dryingSeconds;

		/// <summary>
		/// The ilabel manager.
		/// </summary>
		private ILiteralStringLocator locator;

		/// <summary>
		/// The global ink limit for binding.
		/// </summary>
		private decimal? globalInkLimit;

		/// <summary>
		/// The paper advance for binding
		/// </summary>
		private decimal? paperAdvance;

		/// <summary>
		/// Visibility Close Button Flag
		/// </summary>
		private bool isVisibleCloseButtonCross = true;

		/// <summary>
		/// Paper name typed by the user.
		/// </summary>
		private string profileNameInputText;

		/// <summary>
		/// The dry time index
		/// </summary>
		private int dryTimeIndex;

		/// <summary>
		/// The cutter x index
		/// </summary>
		private int cutterXIndex;

		/// <summary>
		/// The cutter y index
		/// </summary>
		private int cutterYIndex;

		/// <summary>
		/// The vacuum level index
		/// </summary>
		private int vacuumLevelIndex;

		/// <summary>
		/// The paper thickness index
		/// </summary>
		private int paperThicknessIndex;

		/// <summary>
		/// The starwheel sheet index
		/// </summary>
		private int starwheelSheetIndex;

		/// <summary>
		/// The starwheel roll index
		/// </summary>
		private int starwheelRollIndex;

		/// <summary>
		/// Start MVVM Inits
		/// </summary>
		private bool isVacuumCanChange;

		/// <summary>
		/// Start MVVM Inits
		/// </summary>
		private bool isPaperThicknessCanChange;

		/// <summary>
		/// Start MVVM Inits
		/// </summary>
		private bool isCutterXCanChange;

		/// <summary>
		/// Start MVVM Inits
		/// </summary>
		private bool isCutterYCanChange;

		/// <summary>
		/// True if the current paper is not loaded.
		/// </summary>
		private bool isNewPaperNotLoaded;

		/// <summary>
		/// True if the current paper is not loaded and the user has confirmed that.
		/// </summary>
		private bool isNewPaperNotLoadedSecondAdvice;

		/// <summary>
		/// Flag fired when Saving process.
		/// </summary>
		private bool isSaving;

		/// <summary>
		/// Flag fired when Reseting process.
		/// </summary>
		private bool isResetting;

		/// <summary>
		/// Flag fired when Processing new paper.
		/// </summary>
		private bool isProcessingNewPaper;

		/// <summary>
		/// Flag fired when Saving Finished.
		/// </summary>
		private bool isSaveFinished;

		/// <summary>
		/// Flag fired when Reseting Finished.
		/// </summary>
		private bool isResetFinished;

		/// <summary>
		/// Flag fired when Failed process.
		/// </summary>
		private bool isFailed;

		/// <summary>
		/// Flag to active the alert message of medium already exist.
		/// </summary>
		private bool isAlreadyExist;

		/// <summary>
		/// Flag fired when  reset and has faild.
		/// </summary>
		private bool isFailedReset;

		/// <summary>
		/// Flag fired when the process of loading paper has started.
		/// </summary>
		private bool isLoading;

		/// <summary>
		/// Flag fired when paper can change,
		/// </summary>
		private bool isPaperCanChange;

		/// <summary>
		/// Constant to wait while paper is loaded.
		/// </summary>
		private const int WaitTimePaperLoading = 20;

		/// <summary>
		/// The severity for the error and advice message box.
		/// </summary>
		private WindowSeverity severity;

		/// <summary>
		/// Max milliseconds to wait.
		/// </summary>
		private int maxMilliseconds;

		/// <summary>
		/// ShowHelpChangePaperPropertiesCommand command encapsulation.
		/// </summary>
		private RelayCommand showHelpChangePaperPropertiesCommand;

		/// <summary>
		/// SavePaperProperties command encapsulation.
		/// </summary>
		private ICommand saveChangePaperPropertiesCommand;

		/// <summary>
		/// ResetPaperProperties command encapsulation.
		/// </summary>
		private ICommand resetPaperPropertiesCommand;

		/// <summary>
		/// CreateNewPaperPreset command encapsulation.
		/// </summary>
		private ICommand createNewPaperPresetCommand;

		/// <summary>
		/// Show paper preset wizard command
		/// </summary>
		private ICommand showProfileWizardCommand;

		/// <summary>
		/// Show profile question command
		/// </summary>
		private ICommand showProfileQuestionCommand;

		/// <summary>
		/// Dry time field lost focus command. Necessary to validate.
		/// </summary>
		private ICommand dryingSecondsLostFocusCommand;

		/// <summary>
		/// The color center manager.
		/// </summary>
		private INorsaVelManager colorCenterManager;

		/// <summary>
		/// Field for background worker to connect with printer manager.
		/// </summary>
		private BackgroundWorker worker;

		/// <summary>
		/// The controllers that allow acces to services.
		/// </summary>
		private IViewController controller;

		/// <summary>
		/// Field for view type.
		/// </summary>
		private HPCCViewType viewType;

		/// <summary>
		/// Field to indicate if the profile was sent to profile edition.
		/// </summary>
		private bool isSendToProfile = false;

		/// <summary>
		/// Field for Close delegate.
		/// </summary>
		private CloseViewFromVM closeFatherDelegate;
		#endregion

		#region events
		/// <summary>
		/// The public event to allow interaction between the view markup and the view model
		/// </summary>
		public event EventHandler<EventArgs> UpdateWindowSate;

		/// <summary>
		/// The public event to manage the close button.
		/// </summary>
		public event EventHandler<EventArgs> UpdateWindowClose;

		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorCenterChangePaperPropertiesVM"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "In this case is necesary for the funcionality")]
		public ColorCenterChangePaperPropertiesVM()
		{
			// Without mainVM, any property reading the current printer configuration throws. This
			// instance is only usable for visibility defaults.
			this.profileNameInputText = string.Empty;
			this.StartVisibilityConfiguration();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorCenterChangePaperPropertiesVM"/> class.
		/// </summary>
		/// <param name="mainVM">Main window view model.</param>
		/// <param name="colorCenterManager">The color center manager.</param>
		/// <param name="viewType">The view type.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "In this case is necesary for the funcionality")]
		public ColorCenterChangePaperPropertiesVM(MainWindowVM mainVM, INorsaVelManager colorCenterManager, HPCCViewType viewType)
		{
			// A null manager is left unset. InitializeObject with a paper id and every worker step
			// dereference it.
			if (colorCenterManager != null)
			{
				this.colorCenterManager = colorCenterManager;
			}

			if (mainVM != null)
			{
				this.mainVM = mainVM;
			}
			else
			{
				// mainVM is required because most properties read the printer configuration
				// through it.
				throw new ArgumentNullException("mainVM");
			}

			this.profileNameInputText = string.Empty;
			this.viewType = viewType;
		}

		#endregion

		#region viewmodel

		/// <summary>
		/// Gets or sets a value indicating whether help button is visible
		/// </summary>
		public bool IsVisibleHelpButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether reset button is visible
		/// </summary>
		public bool IsVisibleResetChangePropertiesButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether title is visible
		/// </summary>
		public bool IsVisibleTitlePaperName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether paper name is visible
		/// </summary>
		public bool IsVisiblePaperNameRequest { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether paper name is typed
		/// </summary>
		public bool IsPaperNameTyped { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether save button is visible
		/// </summary>
		public bool IsVisibleSaveChangePropertiesButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether save create paper button is visible
		/// </summary>
		public bool IsVisibleSaveCreatePaperButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether close button is visible
		/// </summary>
		public bool IsVisibleCloseButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether done button is visible
		/// </summary>
		public bool IsVisibleDoneButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether cancel button is visible
		/// </summary>
		public bool IsVisibleCancelButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether next button is visible
		/// </summary>
		public bool IsVisibleNextButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether driver name is visible
		/// </summary>
		public bool IsVisibleDriverName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether is create paper preset is finished ok
		/// </summary>
		public bool IsCreatePaperFinishedOk { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether create paper is finished ok state is visible
		/// </summary>
		public bool IsVisibleCreatePaperFinishedOk { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether profile question is shown
		/// </summary>
		public bool IsShowingProfileQuestion { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether advice message paper not loaded is visible
		/// </summary>
		public bool IsVisiblePaperNotLoaded { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether advice message paper not loaded second is visible
		/// </summary>
		public bool IsVisiblePaperNotLoadedSecondAdvice { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether manual drying time option is selected
		/// </summary>
		public bool IsManualDryTimeSelected { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether manual drying time option is enabled
		/// </summary>
		public bool IsDryManualAllowed { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether none drying time option is enabled
		/// </summary>
		public bool IsDryNoneAllowed { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether is visible finished ok create paper
		/// </summary>
		public bool IsVisibleLoadingPaper { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether activate transition from change paper properties to paper list
		/// </summary>
		public bool IsActivatedCloseForgoToPaperList { get; set; }

		/// <summary>
        /// Gets or sets a value indicating whether if the advice paper not loaded checking process is execute
        /// </summary>
		public bool IsChecking { get; set; }

		/// <summary>
		/// Method to validates the initialization of the ViewModel
		/// </summary>
		/// <param name="controllerObject">Controller to allow access services.</param>
		/// <param name="currentSelectedPaperId">current selected paper in paper list.</param>
		public void InitializeObject(IViewController controllerObject, string currentSelectedPaperId)
		{
			// The order matters: the defaults are applied first, then the view-type visibility.
			// SelectAppropriateWizard then overrides both for the chosen step.
			this.controller = controllerObject;
			this.StartVisibilityConfiguration();
			this.SetVisibilityProperties(this.ViewType);
			if (!string.IsNullOrEmpty(currentSelectedPaperId))
			{
				// The paper found by id is used without a null check, so the id must exist in the
				// manager.
				this.PaperToSave = this.colorCenterManager.GetPaperById(currentSelectedPaperId);
				// This keeps the drying seconds as loaded, so an emptied field can revert to them
				// on lost focus.
				this.DryingSecondsPrevious = this.PaperToSave.DryingSeconds.ToString(CultureInfo.InvariantCulture);
				this.LoadPaperProperties(this.PaperToSave);
				// The dry-time permissions apply only when the SKU defines a ColorCenter view.
				// Otherwise both stay false.
				if (this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView != null)
				{
					this.IsDryManualAllowed = this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.ManualDryTime;
					this.IsDryNoneAllowed = this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.NoneDryTime;
				}

				switch (this.ViewType)
				{
					case HPCCViewType.ChangePaperProperties:
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepShowProperties;
						break;
					case HPCCViewType.PaperPresetManagement:
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.PaperPresetManagementStepShowProperties;
						break;
					case HPCCViewType.CreatePaper:
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepRequestPaperName;
						break;
					default:
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.InitializeObject ----> HPCCViewType NOT EXPECTED:" + this.ViewType.ToString());
						break;
				}

				this.SelectAppropriateWizard();
			}

			this.UpdateVisibilityProperties();
		}

		/// <summary>
		/// Gets or sets the name
		/// </summary>
		public string FormTitle
		{
			get 
			{ 
				return this.windowTitle;
			}

			set
			{
				this.windowTitle = value;
				this.OnPropertyChanged("FormTitle");
			}
		}

		/// <summary>
		/// Gets or sets the name
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				this.name = value;
				this.OnPropertyChanged("Name");
			}
		}
	
		/// <summary>
		/// Gets the paper advance legend recommendation.
		/// </summary>
		public string PaperAdvanceLegend
		{
			get
			{
				if (this.locator == null)
				{
					this.locator = ServiceLocator.GetService<ILiteralStringLocator>();
				}

				// The legend is built as "(min to max)", where "to" is localised. For example, min
				// 1 and max 10 give "(1 to 10)".
				return "(" + this.PaperAdvanceMinValue + " " + this.locator.GetStringNames("litTo") + " " + this.PaperAdvanceMaxValue + ")";
			}
		}

		/// <summary>
		/// Gets the global ink limit legend recommendation.
		/// </summary>
		public string GlobalInkLimitLegend
		{
			get
			{
				// For example, min 50 and max 300 give "(50 - 300)".
				return "(" + this.GlobalInkLimitMinValue + " - " + this.GlobalInkLimitMaxValue + ")";
			}
		}

		/// <summary>
		/// Gets or sets the drying time from COM
		/// </summary>
		public int DryTimeIndex
		{
			get
			{
				return this.dryTimeIndex;
			}

			set
			{
				this.dryTimeIndex = value;
					this.OnPropertyChanged("DryTimeIndex");

				// Index 4 is the manual option. Choosing it restores the paper's stored seconds,
				// and any other index clears the field. PaperToSave must be set before manual is
				// selected.
				if (this.dryTimeIndex == 4)
				{
					this.IsManualDryTimeSelected = true;

					this.DryingSeconds = this.PaperToSave.DryingSeconds.ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					this.IsManualDryTimeSelected = false;
					this.DryingSeconds = string.Empty;
				}

				this.OnPropertyChanged("IsManualDryTimeSelected");
			}
		}

		/// <summary>
		/// Gets or sets the cutter x from COM
		/// </summary>
		public int CutterXIndex
		{
			get
			{
				return this.cutterXIndex;
			}

			set
			{
				this.cutterXIndex = value;
				this.OnPropertyChanged("CutterXIndex");
			}
		}

		/// <summary>
		/// Gets or sets the cutter y from COM
		/// </summary>
		public int CutterYIndex
		{
			get
			{
				return this.cutterYIndex;
			}

			set
			{
				this.cutterYIndex = value;
				this.OnPropertyChanged("CutterYIndex");
			}
		}

		/// <summary>
		/// Gets or sets the vacuum level with the index to the combobox options binding
		/// </summary>
		public int VacuumLevelIndex
		{
			get
			{
				return this.vacuumLevelIndex;
			}

			set
			{
				this.vacuumLevelIndex = value;
				this.OnPropertyChanged("VacuumLevelIndex");
			}
		}

		/// <summary>
		/// Gets or sets the paper thickness with the index to the combobox options binding
		/// </summary>
		public int PaperThicknessIndex
		{
			get
			{
				return this.paperThicknessIndex;
			}

			set
			{
				this.paperThicknessIndex = value;
				this.OnPropertyChanged("PaperThicknessIndex");
			}
		}

		/// <summary>
		/// Gets or sets the starwheel sheet with the index to the combobox options binding
		/// </summary>
		public int StarwheelSheetIndex
		{
			get
			{
				return this.starwheelSheetIndex;
			}

			set
			{
				this.starwheelSheetIndex = value;
				this.OnPropertyChanged("StarwheelSheetIndex");
			}
		}

		/// <summary>
		/// Gets or sets the starwheel roll from COM
		/// </summary>
		public int StarwheelRollIndex
		{
			get
			{
				return this.starwheelRollIndex;
			}

			set
			{
				this.starwheelRollIndex = value;
				this.OnPropertyChanged("StarwheelRollIndex");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether cutter x can be modified
		/// </summary>
		public bool IsCutterXCanChange
		{
			get
			{
				return this.isCutterXCanChange;
			}

			set
			{
				this.isCutterXCanChange = value;
				this.OnPropertyChanged("IsCutterXCanChange");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether cutter y can be modified
		/// </summary>
		public bool IsCutterYCanChange
		{
			get
			{
				return this.isCutterYCanChange;
			}

			set
			{
				this.isCutterYCanChange = value;
				this.OnPropertyChanged("IsCutterYCanChange");
			}
		}

		/// <summary>
		/// Gets check value if printer is vertical.
		/// </summary>
		public bool IsVerticalCutterSupported
		{
			get
			{
				// This and the other SKU-backed properties require CurrentPrinter, SKUConf, UIConf
				// and ColorCenterView all to be non-null.
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.VerticalCutterSupported;
			}
		}

		/// <summary>
		/// Gets check value if paper ink limit can change.
		/// </summary>
		public bool IsPaperGlobalInkLimitCanChange
		{
			get
			{
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.PaperGlobalInkLimitCanChange;
			}
		}

		/// <summary>
		/// Gets check value the ink limit min.
		/// </summary>
		public int GlobalInkLimitMinValue
		{
			get
			{
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.GlobalInkLimitMinValue;
			}
		}

		/// <summary>
		/// Gets check value the ink limit max
		/// </summary>
		public int GlobalInkLimitMaxValue
		{
			get
			{
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.GlobalInkLimitMaxValue;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether vacuum level can be modified
		/// </summary>
		public bool IsVacuumCanChange
		{
			get
			{
				return this.isVacuumCanChange;
			}

			set
			{
				this.isVacuumCanChange = value;
				this.OnPropertyChanged("IsVacuumCanChange");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether paper thickness can be modified
		/// </summary>
		public bool IsPaperThicknessCanChange
		{
			get
			{
				// Thickness is editable only when the paper specifies it and the printer supports
				// it.
				return this.isPaperThicknessCanChange && this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.PaperThicknessSupported;
			}

			set
			{
				this.isPaperThicknessCanChange = value;
				this.OnPropertyChanged("IsPaperThicknessCanChange");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether starwheels can be modified
		/// </summary>
		public bool IsStarwheelsCanChange
		{
			get
			{
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.StarwheelsSupported;
			}
		}

		/// <summary>
		/// Gets a value indicating whether starwheels is activated
		/// </summary>
		public static bool IsStarwheelsActivated
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether paper properties per paper can be modified
		/// </summary>
		public bool IsPaperCanChange
		{
			get
			{
				return this.isPaperCanChange;
			}

			set
			{
				this.isPaperCanChange = value;
				this.OnPropertyChanged("IsPaperCanChange");
				// ArePaperPropertiesEnabled depends on this value, so its notification is raised
				// here as well.
				this.OnPropertyChanged("ArePaperPropertiesEnabled");
			}
		}

		/// <summary>
		/// Gets or sets the global Ink limit (%) to the Binding of the front.
		/// </summary>
		public decimal? GlobalInkLimit
		{
			get
			{
				return this.globalInkLimit;
			}

			set
			{
				this.globalInkLimit = value;
				this.OnPropertyChanged("GlobalInkLimit");
			}
		}

		/// <summary>
		/// Gets or sets the PaperAdvance(mm) to the Binding of the front.
		/// </summary>
		public decimal? PaperAdvance
		{
			get
			{
				return this.paperAdvance;
			}

			set
			{
				decimal? paperAdvanceValue = value;

				if (this.IsSdkModelsSupported)
				{
					// On SDK models the advance is rounded to a whole number, with halves going to
					// even (2.5 becomes 2). A null value becomes 0.
					paperAdvanceValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
				}
				
				this.paperAdvance = paperAdvanceValue;
				this.OnPropertyChanged("PaperAdvance");
			}
		}

		/// <summary>
		/// Gets a value indicating whether paper advance minumm value.
		/// </summary>
		public decimal? PaperAdvanceMinValue
		{
			 get
			{
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.PaperAdvanceMinValue;
			}
		}

		 /// <summary>
		/// Gets a value indicating whether paper advance maximum value.
		/// </summary>
		public decimal? PaperAdvanceMaxValue
		{
			 get
			{
				return this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.PaperAdvanceMaxValue;
			}
		}

		/// <summary>
		/// Gets a value indicating molauncher is activated.
		/// </summary>
		public bool IsSdkModelsSupported
		{
			get { return this.mainVM.IsSdkModelsSupported; }
		}

		/// <summary>
		/// Gets or sets the drying seconds
		/// </summary>
		public string DryingSeconds
		{
			get
			{
				return this.dryingSeconds;
			}

			set
			{
				// Only digit strings are accepted; anything else is dropped silently and the old
				// value stays. An empty string has no non-digit characters, so it is accepted.
				if (NumberValidate(value))
				{
					this.dryingSeconds = value;
					this.OnPropertyChanged("DryingSeconds");
				}
			}
		}

		/// <summary>
		/// Gets or sets the drying time of paper in the previous time.
		/// </summary>
		public string DryingSecondsPrevious { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the profile has to be sent to edition.
		/// </summary>
		public bool IsSendToProfile
		{
			get
			{
				return this.isSendToProfile;
			}
			set
			{
				this.isSendToProfile = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether cancel button can be enabled/disabled.
		/// For the Cancel button for change paper properties workflow is only shown before the user has started the task
		/// and it will be hidden after the user launches change paper properties workflow.
		/// For the Cancel button for create paper preset worklow is only shwon before the user has started the task and 
		/// it will be shown after the user launches the creation paper preset process and until that process is finished.
		/// </summary>
		public bool IsStartedChangePaper
		{
			get
			{
				return this.isStartedChangePaper;
			}

			set
			{
				this.isStartedChangePaper = value;
				this.OnPropertyChanged("IsStartedChangePaper");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the current paper is not loaded.
		/// </summary>
		public bool IsNewPaperNotLoaded
		{
			get
			{
				return this.isNewPaperNotLoaded;
			}

			set
			{
				this.isNewPaperNotLoaded = value;
				this.OnPropertyChanged("IsNewPaperNotLoaded");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the current paper is not loaded and the user has confirmed that.
		/// </summary>
		public bool IsNewPaperNotLoadedSecondAdvice
		{
			get
			{
				return this.isNewPaperNotLoadedSecondAdvice;
			}

			set
			{
				this.isNewPaperNotLoadedSecondAdvice = value;
				this.OnPropertyChanged("IsNewPaperNotLoadedSecondAdvice");
			}
		}

		/// <summary>
		/// Gets a value indicating whether process is processing.
		/// </summary>
		public bool IsProcessing
		{
			get
			{
				// IsChecking is part of this value but raises no notification of its own.
				return this.isSaving || this.isProcessingNewPaper || this.isResetting || this.IsChecking;
			}
		}

		/// <summary>
		/// Gets a value indicating whether process is resetting
		/// </summary>
		public bool IsResetProcessing
		{
			get
			{
				return this.isResetting;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether process is saving
		/// </summary>
		public bool IsSaving
		{
			get
			{
				return this.isSaving;
			}

			set
			{
				this.isSaving = value;
				this.OnPropertyChanged("IsSaving");
				this.OnPropertyChanged("IsProcessing");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether process is loading
		/// </summary>
		public bool IsLoading
		{
			get
			{
				return this.isLoading;
			}

			set
			{
				this.isLoading = value;
				this.OnPropertyChanged("IsLoading");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether process is resetting
		/// </summary>
		public bool IsResetting
		{
			get
			{
				return this.isResetting;
			}

			set
			{
				this.isResetting = value;
				this.OnPropertyChanged("IsResetting");
				this.OnPropertyChanged("IsResetProcessing");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether process is processing new paper
		/// </summary>
		public bool IsProcessingNewPaper
		{
			get
			{
				return this.isProcessingNewPaper;
			}

			set
			{
				this.isProcessingNewPaper = value;
				this.OnPropertyChanged("IsProcessingNewPaper");
			}
		}

		/// <summary>
		/// Gets a value indicating whether process is finished
		/// </summary>
		public bool IsFinished
		{
			get
			{
				// A finished save counts as finished only outside the create flow. In that flow,
				// success is shown on its own page.
				return (this.isSaveFinished && !this.IsCreatePaperFinishedOk) || this.isResetFinished;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the severity for errors or advice message box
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
		/// Gets or sets a value indicating whether the close cross button is visible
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
		/// Gets or sets a value indicating whether process is finished
		/// </summary>
		public bool IsSaveFinished
		{
			get
			{
				return this.isSaveFinished;
			}

			set
			{
				this.isSaveFinished = value;
				// Severity changes only when the flag is set. Clearing the flag keeps the last
				// severity.
				this.Severity = this.isSaveFinished ? WindowSeverity.Info : this.Severity;
				this.LaunchUpdateWindowStateEvent();
				this.OnPropertyChanged("IsSaveFinished");
				this.OnPropertyChanged("IsFinished");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether process is finished
		/// </summary>
		public bool IsFinishedExporting { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether reset process is finished
		/// </summary>
		public bool IsResetFinished
		{
			get
			{
				return this.isResetFinished;
			}

			set
			{
				this.isResetFinished = value;
				this.Severity = this.isResetFinished ? WindowSeverity.Info : this.Severity;
				this.LaunchUpdateWindowStateEvent();
				this.OnPropertyChanged("IsResetFinished");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether saving process is failed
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
				// Clearing IsFailed does not restore the previous severity.
				this.Severity = this.isFailed ? WindowSeverity.Error : this.Severity;
				this.LaunchUpdateWindowStateEvent();
				this.OnPropertyChanged("IsFailed");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether exist registered a medium with the same name.
		/// </summary>
		public bool IsAlreadyExist
		{
			get
			{
				return this.isAlreadyExist;
			}

			set
			{
				this.isAlreadyExist = value;
				// The close cross is hidden while the already-exists message is shown.
				this.IsVisibleCloseButtonCross = !this.IsAlreadyExist;
				this.LaunchUpdateWindowCloseEvent();
				this.OnPropertyChanged("IsAlreadyExist");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether reset process is failed
		/// </summary>
		public bool IsFailedReset
		{
			get
			{
				return this.isFailedReset;
			}

			set
			{
				this.isFailedReset = value;
				this.Severity = this.isFailedReset ? WindowSeverity.Error : this.Severity;
				// The close cross is hidden while a failed reset is shown.
				this.IsVisibleCloseButtonCross = !this.isFailedReset;
				this.LaunchUpdateWindowStateEvent();
				this.LaunchUpdateWindowCloseEvent();
				this.OnPropertyChanged("IsFailedReset");
			}
		}

		/// <summary>
		/// Gets or sets of the paper to adit in a linked list
		/// </summary>
		public HPCCPaper PaperToSave
		{
			get
			{
				return this.paperToSave;
			}

			set
			{
				this.paperToSave = value;
				this.OnPropertyChanged("PaperToSave");
			}
		}

		/// <summary>
		/// Gets or sets select step wizard.
		/// </summary>
		public HPCCPPSelectChangePaperStepWizard SelectStepWizard
		{
			get
			{
				return this.selectStepWizard;
			}

			set
			{
				this.selectStepWizard = value;
			}
		}
		#endregion

		#region commands

		/// <summary>
		/// Advice of save paper properties.
		/// </summary>
		/// <returns>true fi the user confirms the save; false otherwise</returns>
		public bool CanExecuteSave()
		{   
			bool isConfirmed = false;
			// This shows a modal Yes/No box and returns true only on Yes. Without a controller it
			// cannot be called.
			isConfirmed = this.controller.AdviceMessageBox(ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litRestorePaperPropertiesAsk2"), ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default); 
			return isConfirmed;    
		}

		/// <summary>
		/// Advice of reset paper properties.
		/// </summary>
		/// <returns>true fi the user confirms the save; false otherwise</returns>
		public bool CanExecuteReset()
		{
			bool isConfirmed = false;
			isConfirmed = this.controller.AdviceMessageBox(ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litRestorePaperPropertiesAsk"), ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default);
			return isConfirmed;
		}

		/// <summary>
		/// Display the help for Change Paper Properties / Paper Preset Management / create paper preset
		/// </summary>
		public ICommand ShowHelpChangePaperPropertiesCommand
		{
			get
			{
				if (this.showHelpChangePaperPropertiesCommand == null)
				{
					this.showHelpChangePaperPropertiesCommand = new RelayCommand((param) =>
																					{
																						this.ShowHelp();
																					});
				}

				return this.showHelpChangePaperPropertiesCommand;
			}
		}

		/// <summary>
		/// Gets a command to SavePaperProperties
		/// </summary>
		public ICommand SavePaperPropertiesCommand
		{
			get
			{
				if (this.saveChangePaperPropertiesCommand == null)
				{
					this.saveChangePaperPropertiesCommand = new RelayCommand(
																		(param) =>
																			{
																				this.SavePaperPropertiesService();
																			},
																		(param) =>
																			{
																				return true;
																			});
				}

				return this.saveChangePaperPropertiesCommand;
			}
		}

		/// <summary>
		/// Gets a command to ResetPaperProperties
		/// </summary>
		public ICommand ResetPaperPropertiesCommand
		{
			get
			{
				if (this.resetPaperPropertiesCommand == null)
				{
					this.resetPaperPropertiesCommand = new RelayCommand(
																		(param) =>
																			{
																				this.ResetPaperPropertiesService();
																			},
																		(param) =>
																			{
																				return true;
																			});
				}

				return this.resetPaperPropertiesCommand;
			}
		}

        /// <summary>
        /// Gets a command to CreateNewPaperPreset
        /// </summary>
        public ICommand CreateNewPaperPresetCommand
        {
            get
            {
                if (this.createNewPaperPresetCommand == null)
                {
                    this.createNewPaperPresetCommand = new RelayCommand(
                                                                        (param) =>
                                                                            {
                                                                                this.CreateNewPaperPresetService();
                                                                            },
                                                                        (param) =>
                                                                            {
                                                                                return true;
                                                                            });
                }

                return this.createNewPaperPresetCommand;
            }
        } 

		/// <summary>
		/// Gets a command to Show paper preset wizard.
		/// </summary>
		public ICommand ShowProfileWizardCommand
		{
			get
			{
				if (this.showProfileWizardCommand == null)
				{
					this.showProfileWizardCommand = new RelayCommand(
																		(param) =>
																		{
																			this.ShowProfileWizard();
																		},
																		(param) =>
																		{
																			return true;
																		});
				}

				return this.showProfileWizardCommand;
			}
		}

        /// <summary>
		/// Gets a command to Show paper preset wizard.
		/// </summary>
		public ICommand ShowProfileQuestionCommand
		{
			get
			{
				if (this.showProfileQuestionCommand == null)
				{
					this.showProfileQuestionCommand = new RelayCommand(
																		(param) =>
																		{
																			this.ShowProfileQuestion();
																		});
				}

				return this.showProfileQuestionCommand;
			}
		}

		/// <summary>
		/// Gets a command to validate the dry time field.
		/// </summary>
		public ICommand DryingSecondsLostFocusCommand
		{
			get
			{
				if (this.dryingSecondsLostFocusCommand == null)
				{
					this.dryingSecondsLostFocusCommand = new RelayCommand(
																		(param) =>
																		{
																			this.DryingSecondsValidate();
																		});
				}

				return this.dryingSecondsLostFocusCommand;
			}
		}
		#endregion

		#region ColorCenterChangePaperPropertiesVM container

		/// <summary>
		/// Load paper properties to print
		/// </summary>
		/// <param name="currentSelectedPaper">current selected paper</param>
		protected void LoadPaperProperties(HPCCPaper currentSelectedPaper)
		{
			if (currentSelectedPaper != null)
			{
				this.Name = currentSelectedPaper.PaperType;

				// DryingSeconds and IsManualDryTimeSelected set here are overwritten by the
				// DryTimeIndex setter that follows. That setter decides the final values.
				switch (currentSelectedPaper.DryTimePreset)
				{
					case HPCCDryTimePreset.DryTimeNone:
						this.DryingSeconds = string.Empty;
						this.IsManualDryTimeSelected = false;
						this.DryTimeIndex = 0;
						break;
					case HPCCDryTimePreset.DryTimeReduced:
						this.DryingSeconds = string.Empty;
						this.IsManualDryTimeSelected = false;
						this.DryTimeIndex = 1;
						break;
					case HPCCDryTimePreset.DryTimeAutomatic:
						this.DryingSeconds = string.Empty;
						this.IsManualDryTimeSelected = false;
						this.DryTimeIndex = 2;
						break;
					case HPCCDryTimePreset.DryTimeExtended:
						this.DryingSeconds = string.Empty;
						this.IsManualDryTimeSelected = false;
						this.DryTimeIndex = 3;
						break;
					case HPCCDryTimePreset.DryTimeManual:
						this.DryingSeconds = currentSelectedPaper.DryingSeconds.ToString(CultureInfo.InvariantCulture);
						this.IsManualDryTimeSelected = true;
						this.DryTimeIndex = 4;
						break;
					default:
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.LoadPaperProperties ----> DryTimePreset NOT EXPECTED:" + currentSelectedPaper.DryTimePreset.ToString());
						break;
				}

				if (this.IsVerticalCutterSupported)
				{
					// Loading inverts the bool, so a cutter that is on gets index 0, matching the
					// save mapping.
					this.CutterXIndex = Convert.ToInt32(!currentSelectedPaper.XCutter, CultureInfo.InvariantCulture);
					this.CutterYIndex = Convert.ToInt32(!currentSelectedPaper.YCutter, CultureInfo.InvariantCulture);
					this.IsCutterXCanChange = currentSelectedPaper.XCutterCanChange && currentSelectedPaper.XCutterSupported ? true : false;
					this.IsCutterYCanChange = currentSelectedPaper.YCutterCanChange && currentSelectedPaper.YCutterSupported ? true : false;
				}
				else
				{
					this.CutterXIndex = Convert.ToInt32(!currentSelectedPaper.XCutter, CultureInfo.InvariantCulture);
					this.IsCutterXCanChange = currentSelectedPaper.XCutterCanChange && currentSelectedPaper.XCutterSupported ? true : false;
				}

				this.GlobalInkLimit = currentSelectedPaper.GlobalInkLimit;

				if (this.IsSdkModelsSupported)
				{
					this.PaperAdvance = currentSelectedPaper.PaperAdvance;
				}
				else
				{
					// This is the inverse of the save scaling: a stored 25 is shown as 2.5. SDK
					// models keep the raw integer.
					this.PaperAdvance = currentSelectedPaper.PaperAdvance / 10m;
				}

				// The flag is only ever raised here and never cleared. An instance reused for
				// another paper keeps the earlier permission.
				if (currentSelectedPaper.VacuumLevelSpecified)
				{
					this.IsVacuumCanChange = true;
				}

				this.VacuumLevelIndex = currentSelectedPaper.VacuumLevel;

				// When thickness is not specified, the previous index is kept.
				if (currentSelectedPaper.PaperThicknessSpecified)
				{
					this.IsPaperThicknessCanChange = true;
					this.PaperThicknessIndex = ParserToPaperThicknessIndex(currentSelectedPaper.PaperThickness);
				}

				if (this.IsStarwheelsCanChange)
				{
					this.StarwheelSheetIndex = ParserToStarwheelIndex(currentSelectedPaper.StarwheelSheet);
					this.StarwheelRollIndex = ParserToStarwheelIndex(currentSelectedPaper.StarwheelRoll);
				}

				// A paper that is currently loaded is shown read-only.
				this.IsPaperCanChange = !currentSelectedPaper.Loaded;
			}
		}

		/// <summary>
		/// Parser between HPCCPaperThicknessType and index to change paper properties
		/// </summary>
		/// <param name="paperThicknessType">paper thickness type</param>
		/// <returns>int with paper thickness index</returns>
		private static int ParserToPaperThicknessIndex(HPCCPaperThicknessType paperThicknessType)
		{
			// An unexpected type falls back to index 1 (Normal). ParserToPaperThicknessType maps
			// both 0 and 1 back to Normal.
			int paperThicknessIndex = 1;

			switch (paperThicknessType)
			{
				case HPCCPaperThicknessType.Normal:
					paperThicknessIndex = 1;
					break;
				case HPCCPaperThicknessType.Thick:
					paperThicknessIndex = 2;
					break;
				default:
					HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.ParseToPaperThicknessIndex ----> PaperThickness type NOT EXPECTED:" + paperThicknessType.ToString());
					break;
			}

			return paperThicknessIndex;
		}

		/// <summary>
		/// Parser between HPCCStarwheelType and index to change paper properties
		/// </summary>
		/// <param name="starwheelType">starwheel type</param>
		/// <returns>int with starwheel index</returns>
		private static int ParserToStarwheelIndex(HPCCStarwheelType starwheelType)
		{
			// An unexpected type falls back to index 1 (Down). Indices 0 and 1 both map back to
			// Down.
			int starwheelIndex = 1;

			switch (starwheelType)
			{
				case HPCCStarwheelType.Down:
					starwheelIndex = 1;
					break;
				case HPCCStarwheelType.Center:
					starwheelIndex = 2;
					break;
				case HPCCStarwheelType.Up:
					starwheelIndex = 3;
					break;
				default:
					HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.ParseToStarwheelIndex ----> Starwheels type NOT EXPECTED:" + starwheelType.ToString());
					break;
			}

			return starwheelIndex;
		}

		/// <summary>
		/// Update model with current configuration of from change paper properties
		/// </summary>
		protected void NewPaperInfo()
		{
			// The index maps to the preset and a DryTime value as follows: 0 is None with 0, 1 is
			// Reduced with 50, 2 is Automatic with 100, 3 is Extended with 150, and 4 is Manual
			// with 0 plus the typed seconds. Any other index leaves the paper's drying values
			// unchanged.
			switch (this.DryTimeIndex)
			{
				case 0:
					this.PaperToSave.DryTime = 0;
					this.PaperToSave.DryTimePreset = HPCCDryTimePreset.DryTimeNone;
					break;
				case 1:
					this.PaperToSave.DryTime = 50;
					this.PaperToSave.DryTimePreset = HPCCDryTimePreset.DryTimeReduced;
					break;
				case 2:
					this.PaperToSave.DryTime = 100;
					this.PaperToSave.DryTimePreset = HPCCDryTimePreset.DryTimeAutomatic;
					break;
				case 3:
					this.PaperToSave.DryTime = 150;
					this.PaperToSave.DryTimePreset = HPCCDryTimePreset.DryTimeExtended;
					break;
				case 4:
						int seconds;
						// Seconds that are empty or cannot be parsed keep the paper's previous
						// DryingSeconds. The preset still becomes Manual.
						if (!string.IsNullOrEmpty(this.DryingSeconds) && int.TryParse(this.DryingSeconds, out seconds))
						{
							this.PaperToSave.DryingSeconds = seconds;    
						}

						this.PaperToSave.DryTime = 0;
						this.PaperToSave.DryTimePreset = HPCCDryTimePreset.DryTimeManual;
					break;
				default:
					HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.NewPaperInfo ----> DryTimeindex NOT EXPECTED:" + this.DryTimeIndex.ToString(CultureInfo.InvariantCulture));
					break;

			}

			if (this.IsVerticalCutterSupported)
			{
				// A cutter index is 0 for on and 1 for off, the reverse of the bool. Index 0 gives
				// XCutter true.
				this.PaperToSave.XCutter = !Convert.ToBoolean(this.CutterXIndex, CultureInfo.InvariantCulture);
				this.PaperToSave.YCutter = !Convert.ToBoolean(this.CutterYIndex, CultureInfo.InvariantCulture);
			}
			else
			{
				this.PaperToSave.XCutter = !Convert.ToBoolean(this.CutterXIndex, CultureInfo.InvariantCulture);
			}
			// An empty GlobalInkLimit keeps the paper's current value. Decimals are
			// rounded to the nearest integer, with halves going to the even integer (e.g. 80.5
			// becomes 80).
			if (this.GlobalInkLimit.HasValue)
			{
				this.PaperToSave.GlobalInkLimit = Convert.ToInt32(this.GlobalInkLimit.Value, CultureInfo.InvariantCulture);
			}

			if (this.IsSdkModelsSupported && this.PaperAdvance.HasValue)
			{
				this.PaperToSave.PaperAdvance = Convert.ToInt32(this.PaperAdvance.Value, CultureInfo.InvariantCulture);
			}
			else if (this.PaperAdvance.HasValue)
			{
				// The screen shows the advance in units ten times larger than the stored value.
				// For example, an entered 2.5 is stored as 25.
				this.PaperToSave.PaperAdvance = Convert.ToInt32(this.PaperAdvance.Value * 10, CultureInfo.InvariantCulture);
			}

			this.PaperToSave.VacuumLevel = this.VacuumLevelIndex;
			// Calibration is always set to Recommended on save, whatever the paper had before.
			this.PaperToSave.CalibrationType = HPCCCalibrationType.Recommended;

			this.PaperToSave.PaperThickness = ParserToPaperThicknessType(this.PaperThicknessIndex);

			this.PaperToSave.StarwheelSheet = ParserToStarwheelType(this.StarwheelSheetIndex);
			this.PaperToSave.StarwheelRoll = ParserToStarwheelType(this.StarwheelRollIndex);
		}

		/// <summary>
		/// Parser between HPCCStarwheelType and index to change paper properties
		/// </summary>
		/// <param name="index">starwheel type</param>
		/// <returns>int with starwheel index</returns>
		private static HPCCPaperThicknessType ParserToPaperThicknessType(int index)
		{
			// Any index other than 0, 1 or 2 is logged and saved as Normal.
			HPCCPaperThicknessType type = HPCCPaperThicknessType.Normal;

			switch (index)
			{
				case 0:
				case 1:
					type = HPCCPaperThicknessType.Normal;
					break;
				case 2:
					type = HPCCPaperThicknessType.Thick;
					break;
				default:
					HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.ParserToPaperThicknessType ----> Paper Thickness index NOT EXPECTED:" + index.ToString(CultureInfo.InvariantCulture));
					break;
			}

			return type;
		}

		/// <summary>
		/// Parser between number and Starwheel type
		/// </summary>
		/// <param name="index">number to starwheel type</param>
		/// <returns>starwheel type</returns>
		private static HPCCStarwheelType ParserToStarwheelType(int index)
		{
			// Any index other than 0 to 3 is logged and saved as Down.
			HPCCStarwheelType type = HPCCStarwheelType.Down;

			switch (index)
			{
				case 0:
				case 1:
					type = HPCCStarwheelType.Down;
					break;
				case 2:
					type = HPCCStarwheelType.Center;
					break;
				case 3:
					type = HPCCStarwheelType.Up;
					break;
				default:
					HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.ParseToStarwheelType ----> Starwheel index NOT EXPECTED:" + index.ToString(CultureInfo.InvariantCulture));
					break;
			}

			return type;
		}

		/// <summary>
		/// Start paper properties and reset paper properties
		/// </summary>
		protected void StartConfiguration()
		{
			this.IsStartedChangePaper = true;
			this.IsResetFinished = false;
			this.IsSaveFinished = false;
			this.IsResetting = false;
			this.IsSaving = false;
			this.IsFailed = false;
			this.IsLoading = false;
			this.IsNewPaperNotLoaded = false;
			this.IsNewPaperNotLoadedSecondAdvice = false;
		}

		/// <summary>
		/// Displays help for change paper properties and paper preset management
		/// </summary>
		public virtual void ShowHelp()
		{
			if (this.controller != null)
			{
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

		/// <summary>
		/// Save PaperProperties
		/// </summary>
		/// <returns>true, if there aren't any error; false otherwise</returns>
		public bool SavePaperPropertiesService()
		{
			bool isConfirmed = this.CanExecuteSave();

			if (isConfirmed)
			{
				// The state flags are cleared first, so that leftover results from an earlier run
				// cannot steer ShowNextStepWizard.
				this.StartConfiguration();
				// IsSaving must be set before ShowNextStepWizard, which uses it to choose the save
				// step. NewPaperInfo must run before the worker sends PaperToSave.
				this.IsSaving = true;
				this.ShowNextStepWizard();
				this.NewPaperInfo();
				this.StartWorker();
			}

			return isConfirmed;
		}

		/// <summary>
		/// Reset PaperProperties
		/// </summary>
		private void ResetPaperPropertiesService()
		{
			if (this.CanExecuteReset())
			{
				this.StartConfiguration();
				this.IsVisibleCancelButton = false;
				// IsResetting must be set before ShowNextStepWizard, which uses it to choose the
				// reset step.
				this.IsResetting = true;
				this.ShowNextStepWizard();
				HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.ResetPaperPropertiesService ----> Start reset paper properties service.");
				this.StartWorker();
				HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.ResetPaperPropertiesService ----> Management of the update progress.");
			}
		}

		/// <summary>
		/// Start a new worker
		/// </summary>
		private void StartWorker()
		{

			using (var worker = new BackgroundWorker())
            {
                this.worker = worker;
				this.worker.WorkerReportsProgress = false;
				this.worker.WorkerSupportsCancellation = true;
				HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterChangePaperPropertiesVM.worker.DoWork");
				// DoWork switches on SelectStepWizard, so the step must be chosen before the
				// worker is started.
				this.worker.DoWork += this.DoWorkProcessWizard;
				HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterChangePaperPropertiesVM.worker.RunWorkerCompleted");
				this.worker.RunWorkerCompleted += this.RunWorkerProcessWizardCompleted;
				this.worker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Create new paper preset
		/// </summary>
		private void CreatePaperPresetService()
		{
			this.StartConfiguration();
			// Cancel stays visible while the preset is being created. DoWork hides it once the
			// service is launched.
			this.IsVisibleCancelButton = true;
			this.ShowNextStepWizard();
			this.IsVisibleHelpButton = false;
			this.OnPropertyChanged("IsVisibleHelpButton");
			HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.CreatePaperPresetService ----> Start create new paper preset service.");
			this.StartWorker();
			HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.CreatePaperPresetService ----> Management of the create new paper preset progress.");
		}

		/// <summary>
		/// Cancel the process.
		/// </summary>
		public void CancelProcesses()
		{
			// Cancellation is only requested. DoWork honours it after its current call returns.
			if (this.worker != null && this.worker.WorkerSupportsCancellation)
			{
				this.worker.CancelAsync();
			}
		}

		/// <summary>
		/// Gets the type of the view.
		/// </summary>
		public HPCCViewType ViewType
		{
			get { return this.viewType; }
		}

		/// <summary>
		/// Gets or sets the title
		/// </summary>
		public string Title
		{
			get { return this.title; }
			set
			{
				this.title = value;
				this.OnPropertyChanged("Title");
			}
		}

		/// <summary>
		/// Initialize properties to the default values.
		/// </summary>
		public void StartVisibilityConfiguration()
		{
			this.IsVisibleTitlePaperName = false;
			this.IsVisiblePaperNameRequest = false;
			this.IsVisibleHelpButton = false;
			this.IsVisibleResetChangePropertiesButton = false;
			this.IsVisibleSaveChangePropertiesButton = false;
			this.IsVisibleSaveCreatePaperButton = false;
			this.IsPaperNameTyped = true;
			this.IsCreatePaperFinishedOk = false;
			this.IsShowingProfileQuestion = false;
			this.IsVisibleDoneButton = false;
			this.IsVisibleCloseButton = false;
			this.IsVisibleCancelButton = false;
			this.IsVisibleNextButton = false;
			this.IsVisibleDriverName = false;
			this.IsVisibleCreatePaperFinishedOk = false;
			this.IsActivatedCloseForgoToPaperList = false;
			this.IsVisibleLoadingPaper = true;
			this.UpdateVisibilityProperties();
		}

		/// <summary>
		/// Set enable calls.
		/// </summary>
		/// <param name="selectViewType">The select view type.</param>
		protected void SetVisibilityProperties(HPCCViewType selectViewType)
		{
			switch (selectViewType)
			{
				case HPCCViewType.ChangePaperProperties:
				case HPCCViewType.PaperPresetManagement:
					this.IsVisibleTitlePaperName = true;
					this.IsVisiblePaperNameRequest = false;
					this.IsVisibleHelpButton = false;
					this.IsVisibleResetChangePropertiesButton = true;
					this.IsPaperNameTyped = true;
					this.IsVisibleDriverName = true;
					this.IsVisibleSaveChangePropertiesButton = true;
					break;

				case HPCCViewType.CreatePaper:
					this.IsVisibleTitlePaperName = false;
					this.IsVisiblePaperNameRequest = true;
					this.IsVisibleHelpButton = true;
					this.IsVisibleResetChangePropertiesButton = false;
					this.IsVisibleCancelButton = true;
					this.IsVisibleNextButton = false;
					this.IsVisibleDriverName = false;
					this.IsVisibleSaveCreatePaperButton = true;
					this.IsPaperNameTyped = false;
					break;
			}

			this.UpdateVisibilityProperties();
		}

		/// <summary>
		/// Update visibility properties.
		/// </summary>
		protected void UpdateVisibilityProperties()
		{
			this.OnPropertyChanged("IsVisibleTitlePaperName");
			this.OnPropertyChanged("IsVisiblePaperNameRequest");
			this.OnPropertyChanged("IsVisibleHelpButton");
			this.OnPropertyChanged("IsVisibleSaveCreatePaperButton");
			this.OnPropertyChanged("IsVisibleSaveChangePropertiesButton");
			this.OnPropertyChanged("IsCreatePaperFinishedOk");
			this.OnPropertyChanged("IsShowingProfileQuestion");
			this.OnPropertyChanged("IsVisibleCloseButton");
			this.OnPropertyChanged("IsVisibleDoneButton");
			this.OnPropertyChanged("IsVisibleCreatePaperFinishedOk");
			this.OnPropertyChanged("IsVisibleResetChangePropertiesButton");
			this.OnPropertyChanged("IsVisiblePaperNotLoaded");
			this.OnPropertyChanged("IsVisiblePaperNotLoadedSecondAdvice");
			this.OnPropertyChanged("IsVisibleCancelButton");
			this.OnPropertyChanged("IsVisibleNextButton");
			this.OnPropertyChanged("IsVisibleDriverName");
			this.OnPropertyChanged("IsVisibleLoadingPaper");
			this.OnPropertyChanged("IsDryManualAllowed");
			this.OnPropertyChanged("IsDryNoneAllowed");
			this.OnPropertyChanged("IsManualDryTimeSelected");
			this.OnPropertyChanged("IsActivatedCloseForgoToPaperList");
		}

		/// <summary>
		/// Gets or sets paper name typed by the user
		/// </summary>
		public string ProfileNameInputText
		{
			get 
			{
				return this.profileNameInputText;
			}

			set 
			{
			   // Characters not allowed in Windows file names are stripped before storing.
			   // ArePaperPropertiesEnabled and IsEnabledSaveCreatePaperButton depend on this text.
			   this.profileNameInputText = RemoveWindowsSpecialCharacters(value);
			   this.OnPropertyChanged("ProfileNameInputText");
			   this.OnPropertyChanged("ArePaperPropertiesEnabled");
			   this.OnPropertyChanged("IsEnabledSaveCreatePaperButton");
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether save create paper button is able
		/// </summary>
		public bool ArePaperPropertiesEnabled
		{
			get
			{
				bool isEnabled = this.IsPaperCanChange;
				if (this.viewType == HPCCViewType.CreatePaper)
				{
					// In the create view, the properties stay disabled until a name is typed,
					// whatever the loaded state. ProfileNameInputText starts empty in both
					// constructors, so Length is safe.
					isEnabled = this.ProfileNameInputText.Length > 0;
				}

				return isEnabled;
			}
		}

		/// <summary>
		/// Gets a value indicating whether save create paper button is able
		/// </summary>
		public bool IsEnabledSaveCreatePaperButton
		{
			get
			{
				// An empty or fully stripped name keeps the save button disabled.
				return this.ProfileNameInputText.Length > 0;
			}
		}

		/// <summary>
		/// Create new paper preset.
		/// </summary>
		private void CreateNewPaperPresetService()
		{
			// The name request is hidden before the create flow starts, so that the field cannot
			// change the name already passed to the manager.
			this.IsStartedChangePaper = false;
			this.IsVisiblePaperNameRequest = false;
			this.UpdateVisibilityProperties();
			this.CreatePaperPresetService();
		}

		/// <summary>
		/// Show profile wizard if the paper proceess finished well.
		/// </summary>
		private void ShowProfileWizard()
		{
			// IsLoading tells the profile-question step to move into the paper-loaded check.
			IsLoading = true;
            this.ShowNextStepWizard();
		}

		/// <summary>
		/// Adivices if the current paper is not loaded.
		/// </summary>
		/// <param name="currentPaperId">paper id</param>
		/// <returns>True if paper is not loaded; otherwise false.</returns>
		public bool AdvicePaperNotLoaded(string currentPaperId)
	   {
		   // MediaInUse must not be null here.
		   string paperIdLoaded = this.mainVM.MediaInUse.MediaId;

		   // An empty loaded id counts as not loaded, and so does any id that differs from the
		   // requested one. The comparison is exact and case-sensitive.
		   if (string.IsNullOrEmpty(paperIdLoaded) || (currentPaperId != paperIdLoaded))
		   {
			   return true;
		   }

		   return false;
	   }

		/// <summary>
		/// Shows profile question if the profile can be done.
		/// </summary>
		private void ShowProfileQuestion()
		{
			// Clearing the flags resets the not-loaded counters, so the advice sequence starts
			// again from the first advice.
			this.StartConfiguration();

		   switch (this.selectStepWizard)
		   {
		      case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully:
				  this.IsShowingProfileQuestion = true;
				  this.Severity = WindowSeverity.Info;
				  break;
			  case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepAdvicePaperNotLoaded:
				  this.IsLoading = true;
				  this.Severity = WindowSeverity.None;
				  break;
		   }

	   		this.LaunchUpdateWindowStateEvent();
			this.ShowNextStepWizard();
		}

		/// <summary>
		/// Check if paper is loaded or not.
		/// </summary>
		/// <param name="paperId">paper id</param>
		private void CheckPaperLoaded(string paperId)
		{
			// Paper that is not loaded goes back through the question or advice steps. Paper that
			// is loaded ends the wizard with IsSendToProfile set, which closes the parent.
			if (this.AdvicePaperNotLoaded(paperId))
			{
				if (this.IsNewPaperNotLoaded)
				{
					this.IsNewPaperNotLoaded = true;
					this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepProfileQuestion;
				}
				else if (this.IsNewPaperNotLoadedSecondAdvice)
				{
					this.IsNewPaperNotLoadedSecondAdvice = true;
					this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepSecondAdvicePaperNotLoaded;
				}

				// ShowNextStepWizard runs even when neither flag is set. In that case the current
				// step is kept and re-evaluated.
				this.ShowNextStepWizard();
			}
			else
			{
				this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoadedFinishedIsLoaded;
				this.SelectAppropriateWizard();
			}          
		}

		/// <summary>
		/// Wait for specified time.
		/// </summary>
		/// <param name="maxTime">max time to wait.</param>
		private void WaitForSpecifiedTime(int maxTime)
		{
			// This counts in whole seconds. For example, maxTime 20 gives 20 sleeps of 1000 ms. A
			// value of 0 or less returns at once.
			this.maxMilliseconds = 0;

			while (this.maxMilliseconds < maxTime * 1000)
			{
				Thread.Sleep(1000);
				this.maxMilliseconds += 1000;
			}            
		}

		/// <summary>
		/// Checking the profiles that are the same than the paperToSave before.
		/// </summary>
		/// <returns>true if there are a profiles.</returns>
	   private bool CheckingIsProfilingSupported()
	   {
		   bool isProfilingSupported = false;
		   // Profiling is offered only when the printer SKU allows it and the paper calibration is
		   // not Off. NewPaperInfo always sets Recommended, so a saved paper passes the second
		   // test.
		   if (this.mainVM.CurrentPrinter.SKUConf.UIConf.ColorCenterView.ProfilePaper && (this.PaperToSave.CalibrationType != HPCCCalibrationType.NotSupported))
		   {
			   isProfilingSupported = true;
		   }

		   return isProfilingSupported;
	   }

		/// <summary>
		/// Converts int to string properly
		/// </summary>
		/// <param name="inputText">object to validate</param>
		/// <returns>true if it is number; otherwise false</returns>
		private static bool NumberValidate(object inputText)
		{
			bool isNumber = false;

			if (inputText != null)
			{
				string input = Convert.ToString(inputText, CultureInfo.InvariantCulture);

				// This matches any run of non-digits. For example, "12" passes, while "-3" and
				// "1.5" fail, so negatives and decimals never reach the field.
				Regex regex = new Regex("[^0-9]+");

				isNumber = !regex.IsMatch(input);
			}

			return isNumber;
		}

		/// <summary>
		/// Validate the value set in the drying time field.
		/// </summary>
		private void DryingSecondsValidate()
		{
			// When the field is emptied, it reverts to the value read when the paper was loaded.
			if (string.IsNullOrEmpty(this.DryingSeconds))
			{
				this.DryingSeconds = this.DryingSecondsPrevious;
			}

			try
			{
				int seconds = Convert.ToInt32(this.DryingSeconds, CultureInfo.InvariantCulture);
				// The value is clamped to 0..9999 and leading zeros are normalised. For example,
				// "12345" becomes "9999" and "007" becomes "7".
				if (seconds < 0)
				{
					this.DryingSeconds = "0";
				}
				else if (seconds > 9999)
				{
					this.DryingSeconds = "9999";
				}
				else
				{
					this.DryingSeconds = seconds.ToString(CultureInfo.InvariantCulture);
				}
			}
			catch (FormatException)
			{
				this.DryingSeconds = "0";
			}
			catch (OverflowException)
			{
				this.DryingSeconds = "9999";
			}
		}

		/// <summary>
		/// Parse change paper properties step to form title.
		/// </summary>
		/// <param name="selectWizard">select wizard.</param>
		/// <param name="currentFormTitle">current form title.</param>
		/// <returns>Parsed text.</returns>
		public static string ParseToFormTitle(HPCCPPSelectChangePaperStepWizard selectWizard, string currentFormTitle)
		{
			string formTitle = currentFormTitle;

			switch (selectWizard)
			{
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepShowProperties:
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully:
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedError:
				case HPCCPPSelectChangePaperStepWizard.PaperPresetManagementStepShowProperties:
				case HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties:
				case HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties:
				case HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedSuccessfully:
				case HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedError:
					formTitle = FormBarTitle.GetFormBarTitle(
													"litChangePaperPropertiesLowerCase",
											ServiceLocator.GetService<ILiteralStringLocator>(),
													false);   
					break;

				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepRequestPaperName:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatingError:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepProfileQuestion:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepAdvicePaperNotLoaded:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepSecondAdvicePaperNotLoaded:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoadedFinished:
				case HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset:     
					formTitle = FormBarTitle.GetFormBarTitle(
													   "litCreatePaperPresetLowerCase",
											ServiceLocator.GetService<ILiteralStringLocator>(),
													false);          
					break;
			}
			
			return formTitle;
		}

		/// <summary>
		/// Parse change paper properties step to title.
		/// </summary>
		/// <param name="selectWizard">select wizard.</param>
		/// <param name="currentTitle">Current title.</param>
		/// <returns>Parsed text.</returns>
		public static string ParseToTitle(HPCCPPSelectChangePaperStepWizard selectWizard, string currentTitle)
		{
			string title = currentTitle;

			switch (selectWizard)
			{
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepShowProperties:
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully:
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedError:
				case HPCCPPSelectChangePaperStepWizard.PaperPresetManagementStepShowProperties:
				case HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties:
				case HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties:
				case HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedSuccessfully:
				case HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedError:
                	title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litChangePaperPropertiesLowerCase");   
					break;

				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepRequestPaperName:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatingError:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepProfileQuestion:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepAdvicePaperNotLoaded:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepSecondAdvicePaperNotLoaded:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded:
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoadedFinished:
				case HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset:     
                	title = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litCreatePaperPresetLowerCase");        
					break;
			}
			
			return title;
		}

		/// <summary>
		/// Start visual components to missconfigured.
		/// </summary>
		protected void StartVisualComponents()
		{
			this.IsVisibleHelpButton = false;
			this.IsVisibleResetChangePropertiesButton = false;
			this.IsVisiblePaperNameRequest = false;
			this.IsVisibleSaveChangePropertiesButton = false;
			this.IsVisibleSaveCreatePaperButton = false;
			this.IsPaperNameTyped = true;
			this.IsShowingProfileQuestion = false;
			this.IsVisibleCloseButton = false;
			this.IsVisibleDoneButton = false;
			this.IsVisibleCancelButton = false;
			this.IsVisibleNextButton = false;
			this.IsVisibleDriverName = false;
			this.IsVisibleCreatePaperFinishedOk = false;
			this.IsVisiblePaperNotLoaded = false;
			this.IsVisiblePaperNotLoadedSecondAdvice = false;
			this.IsActivatedCloseForgoToPaperList = false;
			this.IsVisibleLoadingPaper = false;
			this.IsSendToProfile = false;
		}

		/// <summary>
		/// Select appropriate wizard.
		/// </summary>
		protected void SelectAppropriateWizard()
		{
			// Every step starts from all-hidden defaults, and each case switches on only what it
			// needs. Without this reset, buttons from the previous step would stay visible.
			this.StartVisualComponents();

			switch (this.SelectStepWizard)
			{
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepShowProperties:
				case HPCCPPSelectChangePaperStepWizard.PaperPresetManagementStepShowProperties:
					this.IsVisibleCloseButtonCross = true;
					this.IsPaperNameTyped = true;
					this.IsVisibleResetChangePropertiesButton = true;
					this.IsVisibleCancelButton = true;
					this.IsVisibleDriverName = true;
					this.IsVisibleSaveChangePropertiesButton = true;
					this.IsActivatedCloseForgoToPaperList = true;
					break;

				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepRequestPaperName:
						this.IsVisiblePaperNameRequest = true;
						this.IsVisibleHelpButton = true;
						this.IsVisibleSaveCreatePaperButton = true;
						this.IsVisibleCancelButton = true;
					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset:
						this.IsVisibleCloseButtonCross = false;
						this.IsVisibleCloseButton = true;	
					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOn:
				case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOff:
						this.IsVisibleCloseButtonCross = false;
						this.IsVisibleCloseButton = true;
						this.IsVisibleDriverName = false;
						this.IsVisibleTitlePaperName = false;
						this.IsFinishedExporting = false;
					break;
					case HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties:
					case HPCCPPSelectChangePaperStepWizard.LaunchUpdatePaper:
						this.IsVisibleCloseButtonCross = false;
						this.IsVisibleCloseButton = true;
						this.IsVisibleDriverName = false;
						this.IsVisibleTitlePaperName = false;
					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties:     
						this.IsVisibleCloseButtonCross = false;
						this.IsVisibleCloseButton = true;
						this.IsVisibleDriverName = false;
						this.IsVisibleTitlePaperName = false;
				break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully:     
						this.IsProcessingNewPaper = false;
						this.IsSaving = false;
						this.IsVisibleCreatePaperFinishedOk = true;  
						// This sets the field without notification. Severity is refreshed by the
						// window-state event raised at the end of this method.
						this.severity = WindowSeverity.Info;     

					// When profiling is possible, Next leads to the profile question. Otherwise
					// Done ends the flow.
					if (this.CheckingIsProfilingSupported())
					{
						this.IsVisibleNextButton = true;
					}
					else
					{
						this.IsVisibleDoneButton = true;
					}

					break;

				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatingError:
					this.IsVisibleCloseButtonCross = false;
					this.IsProcessingNewPaper = false;
					this.IsVisibleCloseButton = true;  
					break;

				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully:     
					this.IsVisibleCloseButtonCross = false;
					this.IsSaving = false;
					this.IsVisibleDoneButton = true;   
					break;

				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedError:     
					this.IsVisibleCloseButtonCross = false;
					this.IsSaving = false;
					this.IsProcessingNewPaper = false;
					this.IsVisibleCloseButton = true;  
					break;

				case HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedSuccessfully:     
					this.IsVisibleCloseButtonCross = false;
					this.IsResetting = false;
					this.IsVisibleDoneButton = true;   
					break;

				case HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedError:     
					this.IsVisibleCloseButtonCross = false;
					this.IsResetting = false;
					this.IsVisibleCloseButton = true;  
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepProfileQuestion:
			 		this.IsStartedChangePaper = false;
					this.IsVisibleCreatePaperFinishedOk = false;
					this.IsShowingProfileQuestion = true;
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepAdvicePaperNotLoaded:
					this.IsStartedChangePaper = false;
					this.IsVisibleCancelButton = true;
					this.IsVisibleNextButton = true;
					this.IsVisibleCreatePaperFinishedOk = false;
					this.Severity = WindowSeverity.Warning;
					this.IsVisiblePaperNotLoaded = true;
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepSecondAdvicePaperNotLoaded:
					this.IsVisibleCloseButtonCross = false;
					this.IsStartedChangePaper = false;
					this.IsVisiblePaperNotLoadedSecondAdvice = true;
					this.Severity = WindowSeverity.Warning;
					this.IsVisibleCloseButton = true;
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded:
					this.IsVisibleCloseButtonCross = false;
					this.IsStartedChangePaper = false;
					this.IsVisibleLoadingPaper = true;
					this.IsVisibleCloseButton = true;
					// The worker started here waits before the loaded check runs. Its completion
					// calls ShowNextStepWizard, which moves to CheckingPaperLoadedFinished.
					this.StartWorker();
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoadedFinished:
					// PaperToSave must already hold the created paper, which LaunchUpdatePaper
					// reloads.
					this.CheckPaperLoaded(this.PaperToSave.PaperId);
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoadedFinishedIsLoaded:  
					this.IsSendToProfile = true;
					break;
			}

			// Steps not listed in ParseToFormTitle or ParseToTitle keep their current titles.
			this.FormTitle = ColorCenterChangePaperPropertiesVM.ParseToFormTitle(this.SelectStepWizard, this.FormTitle);
			this.Title = ColorCenterChangePaperPropertiesVM.ParseToTitle(this.SelectStepWizard, this.Title);
			this.UpdateVisibilityProperties();
			this.LaunchUpdateWindowStateEvent();
			this.LaunchUpdateWindowCloseEvent();
            if (this.IsSendToProfile)
            {
                // closeFatherDelegate must be set by the owner before the profile step is reached;
                // it is invoked without a null check.
                this.closeFatherDelegate.Invoke();
            }
		}

		/// <summary>
		/// Show the next step in the wizard
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "The complexity cannot easily be reduced and the method is easy to understand.")]
		public virtual void ShowNextStepWizard()
		{
			// Launch steps move forward only after their background flag has been set. If no flag
			// matches, the step stays the same and only the visuals are refreshed.
			switch (this.SelectStepWizard)
			{
				case HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepShowProperties:
				case HPCCPPSelectChangePaperStepWizard.PaperPresetManagementStepShowProperties:
					// Saving takes precedence over resetting if both are somehow set.
					if (this.IsSaving)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties;
					}
					else if (this.IsResetting)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties;
					}

					break;

				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepRequestPaperName:
					this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset;
					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset:
					if (this.IsCreatePaperFinishedOk)
					{
						// This assigns the field directly; the property setter only stores the
						// value, so the result is the same. StartWorker must come after it,
						// because DoWork switches on the current step.
						this.selectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchUpdatePaper;
						this.StartWorker();
					}
					else if (this.IsFailed)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatingError;
					}

					break;

				case HPCCPPSelectChangePaperStepWizard.LaunchUpdatePaper:
					if (!this.IsFailed)
					{
						if (this.PaperToSave.GlossEnhancerSupported)
						{
							// The target path is the system folder, then spool\drivers\color, then
							// the profile's IccName with ".icc" appended. On a typical install
							// this gives C:\Windows\system32\spool\drivers\color\<IccName>.icc.
							// The paper must have at least one profile whose gloss enhancer is not
							// Off, or FirstOrDefault yields null.
							colorCenterManager.CompletePathIccProfile = 
                                                                        Environment.GetFolderPath(Environment.SpecialFolder.System)
														              + @"\spool\drivers\color\"
														              + this.PaperToSave.Profile.FirstOrDefault(item => item.GlossEnhancer != HPCCGlossEnhancerType.Off).IccName
														              + "."
														              + "icc";  
							this.selectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOn;
							this.StartWorker();
						}
						else
						{
							// This is the same path rule, but it uses the profile whose gloss
							// enhancer is Off. At least one such profile must exist.
							colorCenterManager.CompletePathIccProfile = 
                                                                        Environment.GetFolderPath(Environment.SpecialFolder.System)
														              + @"\spool\drivers\color\"
														              + this.PaperToSave.Profile.FirstOrDefault(item => item.GlossEnhancer == HPCCGlossEnhancerType.Off).IccName
														              + "."
														              + "icc";  
							this.selectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOff;
							this.StartWorker();
						}
					}
					else
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatingError;
					}

					break;

				case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOff:
					if (this.IsFinishedExporting)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties;
						// The new medium id must be set before NewPaperInfo and before the save
						// worker starts. Otherwise the save targets the paper the preset was
						// created from.
						this.PaperToSave.PaperId = this.colorCenterManager.NewMediaId;
						this.NewPaperInfo();
						this.StartWorker();
					}

					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOn:
					if (this.IsFinishedExporting)
					{
						// After the gloss-on export, the path is switched to the Off profile so
						// that the next export writes the second file.
						colorCenterManager.CompletePathIccProfile =
                                                                        Environment.GetFolderPath(Environment.SpecialFolder.System)
														              + @"\spool\drivers\color\"
														              + this.PaperToSave.Profile.FirstOrDefault(item => item.GlossEnhancer == HPCCGlossEnhancerType.Off).IccName
														              + "."
														              + "icc"; 

						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOff;
						this.StartWorker();
					}

					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties:   
					// While creating a preset, a finished save leads to the success page of the
					// create flow. The change-properties success page is used only when no preset
					// was created.
					if (this.IsCreatePaperFinishedOk && this.IsSaveFinished)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully;
					}
					else if (this.IsSaveFinished)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully;
					}
					else if (this.IsFailed)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedError;
					}
	   				
					break;

				case HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties:   
					if (this.IsResetFinished)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedSuccessfully;
					}
					else if (this.IsFailed)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.ResetPaperPropertiesStepSavedError;
					}
	   				
					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully:
					if (this.IsShowingProfileQuestion)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepProfileQuestion;
					}

					break;
				// On the first pass, IsLoading, set by ShowProfileWizard, starts the paper-loaded
				// check. IsNewPaperNotLoaded is marked so that a later check that still finds no
				// paper shows the advice instead.
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepProfileQuestion:
					 if (this.IsNewPaperNotLoaded)
					 {
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepAdvicePaperNotLoaded;
					 }
					 else if (this.IsLoading)
					 {
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded;
						this.IsNewPaperNotLoaded = true;
					 }

					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepAdvicePaperNotLoaded:
					// This mirrors the first advice: a second failed check leads to the second
					// advice, which only offers Close.
					if (this.IsNewPaperNotLoadedSecondAdvice)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepSecondAdvicePaperNotLoaded;
					}
					else if (this.IsLoading)
					{
						this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded;
						this.IsNewPaperNotLoadedSecondAdvice = true;
					}

					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded:
					// This runs after the waiting worker completes. The Finished step then
					// compares the loaded media with the new paper.
					this.SelectStepWizard = HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoadedFinished;
					break;
			}

			this.SelectAppropriateWizard();
		}

		#endregion

		#region Thread Management
		/// <summary>
		/// DoWork event handler
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		protected void DoWorkProcessWizard(object sender, DoWorkEventArgs e)
		{
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkProcessWizard ----> The color center ChangePP process has failed.");
                return;
            }

			HPCCError hpccError = HPCCError.Success;

			HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkProcessWizard ----> The manager launch the color center changePP service.");

			switch (this.SelectStepWizard)
			{
				case HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties:
					this.IsVisibleSaveChangePropertiesButton = false;
					this.IsStartedChangePaper = false;
					this.IsProcessingNewPaper = false;
					this.IsSaving = true;          

					OnPropertyChanged("IsVisibleSaveChangePropertiesButton");

					MetricService.Instance.AddButtonClick("ModifyPaperPropertiesLaunched", this.mainVM.SelectedTab, this.PaperToSave.PaperId, 1, this.mainVM.CurrentPrinter.MD5Id);

					e.Result = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.SaveInfoPaperProperties, this.PaperToSave, false);
					hpccError = (HPCCError)e.Result;
					if (hpccError == HPCCError.Success)
					{
						// The registry copy is written only for printers that are not driverless
						// and use a V3 driver. If that write fails, the whole save is reported as
						// failed even though the printer accepted it.
						if (!this.colorCenterManager.PrinterDevice.IsDriverlessPrinter && this.colorCenterManager.PrinterDevice.PrinterConfiguration.Driver == DriverType.V3)
						{
							hpccError = this.colorCenterManager.SavePaperInRegistry(this.PaperToSave.PaperId);
							if (hpccError == HPCCError.Success)
							{
								HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.ShowNextStepWizard ----> The new paper with Id " + PaperToSave.PaperId + " has been saved in the registry successfully.");
							}
							else
							{
								HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.ShowNextStepWizard ----> The new paper with Id " + PaperToSave.PaperId + " has not been saved in the registry.");
							}
						}
					}

					// hpccError can come from either the service call or the registry save, so
					// both failures lead here.
					if (hpccError != HPCCError.Success)
					{
						this.IsStartedChangePaper = false;
						this.IsSaving = false;
						this.IsFailed = true;
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkSavePaperProperties ----> The connection with the printer has failed.");
					}

					break;

				case HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset:
					this.IsVisibleSaveCreatePaperButton = false;
					this.IsVisibleSaveChangePropertiesButton = false;
					this.IsVisibleCancelButton = false;
					this.UpdateVisibilityProperties();
					this.IsStartedChangePaper = false;
					this.IsProcessingNewPaper = true;
					// The typed name is handed to the manager before the create service runs. The
					// service call receives only the paper, not the name.
					this.colorCenterManager.NewPaperName = this.profileNameInputText;       

					MetricService.Instance.AddButtonClick("CreatePaperPresetLaunched", this.mainVM.SelectedTab, this.PaperToSave.PaperId, 1, this.mainVM.CurrentPrinter.MD5Id);

					e.Result = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.CreateNewPaperPreset, this.PaperToSave, false);
					hpccError = (HPCCError)e.Result;    
					// MediumAlreadyExist does not set IsFailed. The run still completes with a non-Success
					// result, so the wizard stays on LaunchCreatePaperPreset and the
					// already-exists message is shown instead.
					if (hpccError == HPCCError.MediumAlreadyExist)
					{
						this.IsStartedChangePaper = false;
						this.IsProcessingNewPaper = false; 
						this.IsCreatePaperFinishedOk = false;
						this.Severity = WindowSeverity.Error;
						this.IsVisibleSaveChangePropertiesButton = false;
						this.IsVisibleSaveCreatePaperButton = false;
						this.IsVisibleHelpButton = false;
						this.IsVisibleCancelButton = false;
						this.IsAlreadyExist = true;
						this.UpdateVisibilityProperties();
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkCreateNewPaperPreset ----> The medium already exist.");
					}
					else if (hpccError != HPCCError.Success)
					{
						this.IsStartedChangePaper = false;
						this.IsProcessingNewPaper = false;
						this.IsCreatePaperFinishedOk = false;
						this.IsFailed = true;
						this.IsVisibleSaveChangePropertiesButton = false;
						this.IsVisibleSaveCreatePaperButton = false;
						this.IsVisibleHelpButton = false;
						this.IsVisibleCancelButton = false;
						this.Severity = WindowSeverity.Error;
						this.UpdateVisibilityProperties();
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkCreateNewPaperPreset ----> The connection with the printer has failed.");
					}

					break;

				case HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties:
					this.IsStartedChangePaper = false;
					this.IsResetting = true;

					MetricService.Instance.AddButtonClick("RestorePaperPropertiesLaunched", this.mainVM.SelectedTab, this.PaperToSave.PaperId, 1, this.mainVM.CurrentPrinter.MD5Id);

					e.Result = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.RestorePaperProperties, this.PaperToSave, false);
					hpccError = (HPCCError)e.Result;
					if (hpccError == HPCCError.Success)
					{
						if (!this.colorCenterManager.PrinterDevice.IsDriverlessPrinter && this.colorCenterManager.PrinterDevice.PrinterConfiguration.Driver == DriverType.V3)
						{
							hpccError = this.colorCenterManager.SavePaperInRegistry(this.PaperToSave.PaperId);
						}
					}

					// This follows the same rule as saving: a failed registry write after a
					// successful restore still counts as a failed reset.
					if (hpccError != HPCCError.Success)
					{
						this.IsStartedChangePaper = false;
						this.IsResetting = false;
						this.IsResetFinished = false;
						this.Severity = WindowSeverity.Error;
						this.IsFailedReset = true;
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkResetPaperProperties ----> The connection with the printer has failed.");
					}

					break;
				case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded:
				// IsChecking is raised without a property notification. Bindings on IsProcessing
				// only see it when some other property raises IsProcessing.
				this.IsChecking = true;
					// This blocks the worker thread for WaitTimePaperLoading seconds, which is 20
					// s. The result is always Success, so the wizard always moves on to check whether
					// the paper is loaded.
					this.WaitForSpecifiedTime(ColorCenterChangePaperPropertiesVM.WaitTimePaperLoading);
						e.Result = HPCCError.Success;
					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchUpdatePaper:
					this.IsVisibleSaveChangePropertiesButton = false;
					this.IsStartedChangePaper = false;
					this.IsProcessingNewPaper = false;
					this.IsSaving = true;          

					OnPropertyChanged("IsVisibleSaveChangePropertiesButton");
					e.Result = this.colorCenterManager.UpdatePapers();
					hpccError = (HPCCError)e.Result;
					
					if (hpccError != HPCCError.Success)
					{
						this.IsStartedChangePaper = false;
						this.IsSaving = false;
						this.IsFailed = true;
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkSavePaperProperties ----> The connection with the printer has failed.");
					}

					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOff:
					this.IsFinishedExporting = false;
					this.IsVisibleSaveChangePropertiesButton = false;
					this.IsStartedChangePaper = false;
					this.IsProcessingNewPaper = false;
					this.IsSaving = true;          

					OnPropertyChanged("IsVisibleSaveChangePropertiesButton");
					e.Result = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.ExportIccProfileProperties, this.PaperToSave, false);
					hpccError = (HPCCError)e.Result;
					if (hpccError != HPCCError.Success)
					{
						this.IsStartedChangePaper = false;
						this.IsSaving = false;
						this.IsFailed = true;
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkSavePaperProperties ----> The connection with the printer has failed.");
					}

					break;
				case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOn:
					this.IsFinishedExporting = false;
					this.IsVisibleSaveChangePropertiesButton = false;
					this.IsStartedChangePaper = false;
					this.IsProcessingNewPaper = false;
					this.IsSaving = true;          

					OnPropertyChanged("IsVisibleSaveChangePropertiesButton");
					// The last argument is the only difference from the gloss-enhancer-off export.
					// It is true here and false there.
					e.Result = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.ExportIccProfileProperties, this.PaperToSave, true);
					hpccError = (HPCCError)e.Result;
					if (hpccError != HPCCError.Success)
					{
						this.IsStartedChangePaper = false;
						this.IsSaving = false;
						this.IsFailed = true;
						HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.DoWorkSavePaperProperties ----> The connection with the printer has failed.");
					}

					break;
			}

			this.LaunchUpdateWindowStateEvent();

			// Cancellation is checked only after the selected service call has returned.
			// CancelAsync cannot interrupt a running call, so a cancel only clears the busy flags
			// and marks the run as cancelled.
			if (this.worker.CancellationPending)
			{
				this.IsSaving = false;
				this.IsProcessingNewPaper = false;
				this.IsResetting = false;
				this.IsChecking = false;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// RunWorkerCompleted event handler
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event arguments</param>
		protected void RunWorkerProcessWizardCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e == null)
			{
				HPDesignjetUtilityLogger.Logger.Error("ColorCenter - ColorCenterChangePaperPropertiesVM.RunWorkerProcessWizardCompleted ---->The color center process has not been completed successfully.");
				return;
			}

			// A cancelled run does not advance the wizard, and neither does a run that ended with
			// an exception. Only a successful result moves to the next step.
			if (e.Cancelled)
			{
				HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.RunWorkerProcessWizardCompleted ---->The color center process has been canceled.");
			}
			else if (e.Error == null && (HPCCError)e.Result == HPCCError.Success)
			{
				HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.RunWorkerProcessWizardCompleted ---->The color center process has been finished successfully.");
				this.IsStartedChangePaper = false;
				this.IsFailed = false;

				// The chain of background steps is driven from here. Each finished launch step
				// sets its own flag, and ShowNextStepWizard reads that flag to pick the next step
				// and possibly start another worker. Creating a preset runs
				// LaunchCreatePaperPreset, then LaunchUpdatePaper, then export with gloss enhancer
				// on (only if supported), then export with it off, then LaunchSavePaperProperties,
				// and finally CreatePaperPresetStepPaperCreatedSuccessfully.
				switch (this.SelectStepWizard)
				{
					case HPCCPPSelectChangePaperStepWizard.LaunchSavePaperProperties:
						this.IsSaveFinished = true;
						break;
					case HPCCPPSelectChangePaperStepWizard.LaunchResetPaperProperties:
						this.IsResetFinished = true;
						break;
					case HPCCPPSelectChangePaperStepWizard.LaunchCreatePaperPreset:
							this.IsCreatePaperFinishedOk = true;
						break;
					case HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepCheckingPaperLoaded:
						this.IsChecking = false;
						this.IsLoading = false;
                        this.IsVisibleLoadingPaper = false;
						break;
					case HPCCPPSelectChangePaperStepWizard.LaunchUpdatePaper:
						// After the paper list is updated, the new medium is read back by its new
						// id. The export steps that follow take their profile names from this new
						// paper.
						this.PaperToSave = this.colorCenterManager.GetPaperById(this.colorCenterManager.NewMediaId);
						break;
					case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOn:
					case HPCCPPSelectChangePaperStepWizard.LaunchExportIccProfileGlossEnhancerOff:
							this.IsFinishedExporting = true;
						break;
				}

				// This must run after the flag above is set, because ShowNextStepWizard branches
				// on that flag.
				this.ShowNextStepWizard();
			}
			else if (e.Error != null)
			{
				HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterChangePaperPropertiesVM.RunWorkerProcessWizardCompleted ---->The color center process has finished with errors (" + e.Error.ToString() + ")");
			}
		}
		#endregion

		#region Specific methods created in v1.2.5264.0 SHINE
		/// <summary>
		/// Remove the forbidden character in Windows file system
		/// </summary>
		/// <param name="text">The text to be cleaned.</param>
		/// <returns>The text cleaned</returns>
		private static string RemoveWindowsSpecialCharacters(string text)
		{
			// This removes \ / : * ? " < > |. For example, "a/b:c" becomes "abc". The 1.5 s
			// timeout throws RegexMatchTimeoutException when exceeded. A null text throws.
			text = Regex.Replace(text, @"(\\|/|:|\*|\?|""|<|>|\|)", string.Empty, RegexOptions.None, TimeSpan.FromSeconds(1.5));

			return text;
		}
		#endregion

		#region view control events

		/// <summary>
		/// Launch a event to indicate the change status to UpdateWindowState view
		/// </summary>
		public void LaunchUpdateWindowStateEvent()
		{
			// Only the handler present at this moment is invoked. With no subscriber, nothing
			// happens.
			if (this.UpdateWindowSate != null)
			{
				EventArgs e = new EventArgs();
				this.UpdateWindowSate(this, e);
			}
		}

		/// <summary>
		/// Gets or sets the delegate to update form
		/// </summary>
		public CloseViewFromVM CloseFatherDelegate
		{
			get
			{
				return closeFatherDelegate;
			}
			set
			{
				closeFatherDelegate = value;
			}
		}

		/// <summary>
		/// Launch a event to indicate the close event to UpdateWindowClose view
		/// </summary>
		public void LaunchUpdateWindowCloseEvent()
		{
			// Only the handler present at this moment is invoked. With no subscriber, nothing
			// happens.
			if (this.UpdateWindowClose != null)
			{
				EventArgs e = new EventArgs();
				this.UpdateWindowClose(this, e);
			}
		}
		#endregion
	}
}
