/*
 * Drives the window that applies one solution. It looks up the prescription for the given
 * solutionId and starts BELNERELManager.AcceptPrescription with itself as the callback, turning
 * the callbacks it receives into bindable state. The public constructor builds the title from the
 * matching prescription and throws if none exists; InitializeObject then stores the controller and
 * starts the process. OnAcceptEvent moves the view through six mutually exclusive state flags,
 * updates step text, description and progress, and sets the final severity. OnPromptEvent and
 * OnAlertEvent show localized dialogs through the controller. CancelApplySolutionCommand asks for
 * confirmation, cancels the manager and marks the run failed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// This instance is handed to AcceptPrescription as the callback; OnAcceptEvent, OnPromptEvent
    /// and OnAlertEvent are the handlers it exposes.
    /// </summary>
    public class ProactiveSupportApplySolutionVM : ViewModelBase, IHPPSAcceptPrescriptionCallback
    {
        private string windowTitle;

        private IViewControllerRadar controller;

        /// <summary>
        /// Only the public constructor creates this; the protected constructor leaves it null, so
        /// FillApplySolutionInfo skips its lookup.
        /// </summary>
        private BELNERELManager radarManager;

        private ILiteralStringLocator locator;

        /// <summary>
        /// Stays empty unless FillApplySolutionInfo finds a matching prescription.
        /// StartRadarManager passes this value to AcceptPrescription.
        /// </summary>
        private string solutionId = string.Empty;

        private WindowSeverity advancedWindowSeverity;

        private string applySolutionTitle = string.Empty;

        private string indexStep = string.Empty;

        private string description = string.Empty;

        /// <summary>
        /// Holds the percent from the last progress event; a Completed event forces it to 100.
        /// </summary>
        private double currentApplySolutionProgress;

        /// <summary>
        /// Upper bound for the progress value. It is fixed at 100 with no setter, matching the
        /// percent values the events carry.
        /// </summary>
        private double maxApplySolutionSize = 100d;

        /// <summary>
        /// The first of six state flags whose setters keep at most one true at a time; start begins
        /// true, so the view opens in its started state.
        /// </summary>
        private bool start = true;

        private bool inProgress;

        private bool executingAction;

        private bool actionExecuted;

        private bool reevaluating;

        private bool completed;

        private ICommand cancelApplySolutionCommand;

        ///<summary>
        /// Constructor
        ///</summary>
        public ProactiveSupportApplySolutionVM(string solutionId)
        {
            locator = ServiceLocator.GetService<ILiteralStringLocator>();
            radarManager = new BELNERELManager();

            // Throws ArgumentException when no prescription matches, so a bad id fails
            // construction before any controller is attached.
            FillApplySolutionInfo(solutionId);
        }

        /// <summary>
        /// Constructor to mock.
        /// </summary>
        /// <param name="locator">Literal locator.</param>
        protected ProactiveSupportApplySolutionVM(ILiteralStringLocator locator)
        {
            // Only the locator is set. radarManager stays null and FillApplySolutionInfo is not
            // run, so SolutionId and ApplySolutionTitle keep empty strings.
            this.locator = locator;
        }
        
        public void InitializeObject(IViewControllerRadar controllerObject)
        {
            controller = controllerObject;
            // Start runs right after the controller is stored, because handlers reached from it,
            // such as OnPromptEvent and OnAlertEvent, call into controller.
            Start();
        }

        /// <summary>
        /// Holds None after a Start event; when the run completes it becomes Warning, Error or
        /// Info.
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

        public static bool ModalWindowCloseButtonVisibility
        {
            get 
            {
                return false;
            }
        }

        ///<summary>
        /// This property gets the form title by taking the main window caption and appending the suffix view model specific to this view model.
        ///</summary>
        public string FormTitle
        {
            get
            {
                if (windowTitle == null)
                {
                    // Built once and cached; when there is no locator, as after the protected
                    // constructor, the application name is used instead.
                    windowTitle = (locator != null) ? FormBarTitle.GetFormBarTitle("litIndexText2HelpLowerCase", locator, false) : ConfigurationManager.ApplicationName;
                }

                return windowTitle;
            }
        }

        ///<summary>
        /// Access to the controller object
        ///</summary>
        public IViewControllerRadar Controller
        {
            get
            {
                return controller;
            }
        }

        ///<summary>
        /// SolutionId property
        ///</summary>
        public string SolutionId
        {
            get
            {
                return solutionId;
            }
        }

        ///<summary>
        /// ApplySolutionTitle property
        ///</summary>
        public string ApplySolutionTitle
        {
            get
            {
                return applySolutionTitle;
            }
            protected set
            {
                applySolutionTitle = value;
            }
        }

        ///<summary>
        /// IndexStep property
        ///</summary>
        public string IndexStep
        {
            get
            {
                return indexStep;
            }
            set
            {
                indexStep = value;
                OnPropertyChanged("IndexStep");
            }
        }

        ///<summary>
        /// Description property
        ///</summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Get text that shows as a result of the action being executed
        /// </summary>
        public string TextFinishProcess
        {
            get
            {
                // Only IsFailed decides the text. StartRadarManager and CanExecuteClosing set it
                // together with IsCompleted, so both of those endings show the unsuccessful text.
                if (IsFailed)
                {
                    return locator.GetStringNames("litRadarExecutingSolutionUnSuccessfully");
                }

                return locator.GetStringNames("litRadarExecutingSolutionSuccessfully");
            }
        }

        ///<summary>
        /// CurrentApplySolutionProgress property
        ///</summary>
        public double CurrentApplySolutionProgress
        {
            get
            {
                return currentApplySolutionProgress;
            }
            set
            {
                // Raises no change notification itself; the state setters raise
                // CurrentApplySolutionProgress, so OnAcceptEvent assigns the percent before it
                // sets the state flag.
                currentApplySolutionProgress = value;
            }
        }

        ///<summary>
        /// MaxApplySolutionSize property
        ///</summary>
        public double MaxApplySolutionSize
        {
            get
            {
                return maxApplySolutionSize;
            }
        }

        ///<summary>
        /// IsCanceled property
        ///</summary>
        public bool IsCanceled { get; set; }

        ///<summary>
        /// IsFailed property
        ///</summary>
        public bool IsFailed { get; set; }

        ///<summary>
        /// IsStarted property
        ///</summary>
        public bool IsStarted
        {
            get
            {
                return start;
            }

            set
            {
                this.start = value;

                // Setting true clears the other five flags so the states stay mutually exclusive.
                // Each cleared setter receives false, which only stores it and raises its own
                // notification, so the calls do not recurse further.
                if (value)
                {
                    IsInProgress = false;
                    IsExecutingAction = false;
                    IsActionExecuted = false;
                    IsReevaluating = false;
                    IsCompleted = false;
                }

                OnPropertyChanged("IsStarted");
            }
        }

        ///<summary>
        /// IsInProgress property
        ///</summary>
        public bool IsInProgress
        {
            get
            {
                return inProgress;
            }

            set
            {
                this.inProgress = value;

                // Same exclusion rule as IsStarted. This setter and the later state setters also
                // refresh CurrentApplySolutionProgress, which raises nothing of its own.
                if (value)
                {
                    IsStarted = false;
                    IsExecutingAction = false;
                    IsActionExecuted = false;
                    IsReevaluating = false;
                    IsCompleted = false;
                }

                OnPropertyChanged("IsInProgress");
                OnPropertyChanged("CurrentApplySolutionProgress");
            }
        }

        ///<summary>
        /// IsExecutingAction property
        ///</summary>
        public bool IsExecutingAction
        {
            get
            {
                return executingAction;
            }

            set
            {
                this.executingAction = value;

                if (value)
                {
                    IsStarted = false;
                    IsInProgress = false;
                    IsActionExecuted = false;
                    IsReevaluating = false;
                    IsCompleted = false;
                }

                OnPropertyChanged("IsExecutingAction");
                OnPropertyChanged("CurrentApplySolutionProgress");
            }
        }

        ///<summary>
        /// IsActionExecuted property
        ///</summary>
        public bool IsActionExecuted
        {
            get
            {
                return actionExecuted;
            }

            set
            {
                this.actionExecuted = value;

                if (value)
                {
                    IsStarted = false;
                    IsInProgress = false;
                    IsExecutingAction = false;
                    IsReevaluating = false;
                    IsCompleted = false;
                }

                OnPropertyChanged("IsActionExecuted");
                OnPropertyChanged("CurrentApplySolutionProgress");
            }
        }

        ///<summary>
        /// IsReevaluating property
        ///</summary>
        public bool IsReevaluating
        {
            get
            {
                return reevaluating;
            }

            set
            {
                this.reevaluating = value;

                if (value)
                {
                    IsStarted = false;
                    IsInProgress = false;
                    IsExecutingAction = false;
                    IsActionExecuted = false;
                    IsCompleted = false;
                }

                OnPropertyChanged("IsReevaluating");
                OnPropertyChanged("CurrentApplySolutionProgress");
            }
        }

        ///<summary>
        /// IsCompleted property
        ///</summary>
        public bool IsCompleted
        {
            get
            {
                return completed;
            }

            set
            {
                this.completed = value;

                // Set by OnAcceptEvent, StartRadarManager and CanExecuteClosing; like the other
                // states, setting it true clears every other flag.
                if (value)
                {
                    IsStarted = false;
                    IsInProgress = false;
                    IsExecutingAction = false;
                    IsActionExecuted = false;
                    IsReevaluating = false;
                }

                OnPropertyChanged("IsCompleted");
                OnPropertyChanged("CurrentApplySolutionProgress");
            }
        }

        ///<summary>
        ///Command for CancelApplySolutionCommand
        ///</summary>
        public ICommand CancelApplySolutionCommand
        {
            get
            {
                if (cancelApplySolutionCommand == null)
                {
                    // Only an execute action is given; it calls CanExecuteClosing, which asks the
                    // user before anything is cancelled.
                    cancelApplySolutionCommand = new RelayCommand(
                        param => CanExecuteClosing());
                }

                return cancelApplySolutionCommand;
            }
        }

        ///<summary>
        /// Start AcceptPrescription
        ///</summary>
        protected void Start()
        {
            // Resets the state and the outcome flags before contacting the manager, so a failure
            // set by StartRadarManager is not overwritten afterwards.
            IsStarted = true;
            IsCanceled = false;
            IsFailed = false;

            StartRadarManager();
        }

        ///<summary>
        /// Start RadarManager AcceptPrescription process
        ///</summary>
        protected void StartRadarManager()
        {
            // Passes this instance as the callback, so progress arrives through OnAcceptEvent;
            // only the immediate return code is checked here.
            BELNERELError HpAcceptPrescription = radarManager.AcceptPrescription(this, SolutionId);

            // Any code other than Success ends the run at once as failed and completed.
            // TextFinishProcess is raised explicitly because IsFailed raises no notification.
            if (HpAcceptPrescription != BELNERELError.Success)
            {
                IsFailed = true;
                IsCompleted = true;

                OnPropertyChanged("IsCompleted");
                OnPropertyChanged("TextFinishProcess");
            }
        }

        ///<summary>
        /// Cancel RadarManager AcceptPrescription process
        ///</summary>
        private void CancelRadarManagerAccept()
        {
            HPDesignjetUtilityLogger.Logger.Debug("Radar Manager. The accept solution process has been canceled.");

            IsCanceled = true;

            radarManager.CancelAccept();
        }

        ///<summary>
        /// Validate current windows close
        ///</summary>
        public void CanExecuteClosing()
        {
            bool isCancelled;
            // The question text is fetched from the service locator at call time, not from the
            // locator field.
            string message = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelTask");

            // Needs controller from InitializeObject; a true result is taken as confirmation to
            // cancel.
            isCancelled = controller.AdviceMessageBox(message, ConfigurationManager.ApplicationName, WindowSeverity.Warning, ButtonType.YesNo, MessageBoxView.Default);

            if (isCancelled)
            {
                // Cancels the manager first, then forces the failed, completed state locally
                // without waiting for a Completed event.
                CancelRadarManagerAccept();

                IsFailed = true;
                IsCompleted = true;
                OnPropertyChanged("IsCompleted");
                OnPropertyChanged("TextFinishProcess");
            }
        }

        ///<summary>
        /// Make the title solution
        ///</summary>
        public string MakeApplySolutionTitle(string textTitle)
        {
            string text = string.Empty;

            // Needs both a locator and a non-empty title; otherwise an error is logged and the
            // empty string is returned, which leaves ApplySolutionTitle empty.
            if (locator != null && !string.IsNullOrEmpty(textTitle))
            {
                // textTitle fills placeholder {0} of the localized template, formatted with the
                // invariant culture.
                text = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litRadarExecutingSolutionText1"), textTitle);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("Locator and text title are invalid");
            }

            return text;
        }

        /// <summary>
        /// Search prescription for solutionId id in Radar
        /// </summary>
        /// <param name="solutionIdToManage">Solution identifier</param>
        /// <returns>Prescription searched</returns>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity", 
            Justification = "Necessary")]
        protected BELNERELPrescription SearchPrescription(string solutionIdToManage)
        {
            BELNERELPrescription prescription = null;

            // Linear scan with ordinal string equality; the first match wins, and null means no
            // prescription has that id, including when the list is empty.
            foreach (BELNERELPrescription item in radarManager.Prescriptions)
            {
                if (item.SolutionId == solutionIdToManage)
                {
                    prescription = item;
                    break;
                }
            }

            return prescription;
        }

        /// <summary>
        /// Fill information about ApplySolution process.
        /// </summary>
        /// <param name="solutionIdToManage">Solution identifier</param>
        protected void FillApplySolutionInfo(string solutionIdToManage)
        {
            // With no manager, as after the protected constructor, nothing is looked up and no
            // exception is thrown.
            if (radarManager != null)
            {
                BELNERELPrescription prescription = SearchPrescription(solutionIdToManage);

                if (prescription != null)
                {
                    this.solutionId = solutionIdToManage;
                    ApplySolutionTitle = MakeApplySolutionTitle(prescription.Title);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Fatal("The solutionId value has not any apply solution associated.");
                    // The exception escapes the public constructor, so no view model is created
                    // for an unknown id.
                    throw new ArgumentException("The solutionId value has not any apply solution associated.");
                }
            }
        }

        /// <summary>
        /// Make the text index step like ("Step x of y")
        /// </summary>
        /// <param name="currentStep">Current step</param>
        /// <param name="totalSteps">Total steps</param>
        /// <returns>Text wiht the index step</returns>
        public string MakeIndexStepText(int currentStep, int totalSteps)
        {
            string textResult = string.Empty;

            // Example: currentStep 2 and totalSteps 5 put 2 into {0} and 5 into {1} of the
            // localized step template. Without a locator the result is empty and an error is
            // logged.
            if (locator != null)
            {
                textResult = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litRadarExecutingSolutionSteps"), currentStep, totalSteps);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("Locator is invalid");
            }

            return textResult;
        }

        /// <summary>
        /// Transform from no enumerable list to enumerable list
        /// </summary>
        /// <param name="options">No enumarable list of BELNERELPromptOption.</param>
        /// <returns>Enumerable list of BELNERELPromptOption</returns>
        private static ObservableCollection<BELNERELPromptOption> GetAllElementsBELNERELPromptOption(BELNERELPromptOptionCollection options)
        {
            // Copies the options in enumeration order into a new collection for the input box.
            ObservableCollection<BELNERELPromptOption> list = new ObservableCollection<BELNERELPromptOption>();

            foreach (BELNERELPromptOption item in options)
            {
                list.Add(item);
            }

            return list;
        }
        
        /// <summary>
        /// Method to execute in the OnAccept event
        /// </summary>
        /// <param name="eventData">BELNERELAcceptPrescriptionEvent eventData</param>
        public void OnAcceptEvent(BELNERELAcceptPrescriptionEvent eventData)
        {
            // A null event is ignored, and any status not listed falls to default and changes
            // nothing.
            if (eventData != null)
            {
                switch (eventData.Status)
                {
                    // Returns the view to the started state and clears the severity to None.
                    case BELNERELAcceptPrescriptionStatus.Start:
                        IsStarted = true;
                        AdvancedWindowSeverity = WindowSeverity.None;
                        break;
                    // The four running statuses share one pattern: they set step text, description
                    // and percent, and set the state flag last so that its progress notification
                    // carries the new percent.
                    case BELNERELAcceptPrescriptionStatus.InProgress:
                        IndexStep = MakeIndexStepText(eventData.CurrentStep, eventData.TotalSteps);
                        Description = eventData.Description;
                        CurrentApplySolutionProgress = eventData.Percent;
                        IsInProgress = true;
                        break;
                    case BELNERELAcceptPrescriptionStatus.ExecutingAction:
                        IndexStep = MakeIndexStepText(eventData.CurrentStep, eventData.TotalSteps);
                        Description = eventData.Description;
                        CurrentApplySolutionProgress = eventData.Percent;
                        IsExecutingAction = true;
                        break;
                    case BELNERELAcceptPrescriptionStatus.ActionExecuted:
                        IndexStep = MakeIndexStepText(eventData.CurrentStep, eventData.TotalSteps);
                        Description = eventData.Description;
                        CurrentApplySolutionProgress = eventData.Percent;
                        IsActionExecuted = true;
                        break;
                    case BELNERELAcceptPrescriptionStatus.Reevaluating:
                        IndexStep = MakeIndexStepText(eventData.CurrentStep, eventData.TotalSteps);
                        Description = eventData.Description;
                        CurrentApplySolutionProgress = eventData.Percent;
                        IsReevaluating = true;
                        break;
                    case BELNERELAcceptPrescriptionStatus.Completed:
                        // Progress is forced to 100 whatever percent the event holds, and it is
                        // set before IsCompleted raises the progress notification.
                        CurrentApplySolutionProgress = 100d;
                        IsCompleted = true;
                        IsCanceled = eventData.Canceled;
                        IsFailed = eventData.Failed;

                        // Canceled takes precedence: it gives Warning even when Failed is also
                        // set, Failed alone gives Error, and anything else gives Info. Example:
                        // Canceled false and Failed true gives Error.
                        if (IsCanceled)
                        {
                            AdvancedWindowSeverity = WindowSeverity.Warning;
                        }
                        else if (IsFailed)
                        {
                            AdvancedWindowSeverity = WindowSeverity.Error;
                        }
                        else
                        {
                            AdvancedWindowSeverity = WindowSeverity.Info;
                        }

                        // Needed because IsFailed is an auto-property that raises no notification.
                        OnPropertyChanged("TextFinishProcess");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Method to execute in the OnPrompt event.
        /// </summary>
        /// <param name="messages">List of messages in the multiple languages</param>
        /// <param name="options">Available options</param>
        /// <returns>The user selection</returns>
        public string OnPromptEvent(Dictionary<string, string> messages, Dictionary<string, BELNERELPromptOptionCollection> options)
        {
            // An empty string is returned when messages is null or when the user dismisses the
            // box.
            string returnValue = string.Empty;
            string selectedValue = string.Empty;
            bool returnBoxValue = false;

            if (messages != null)
            {
                // Looks up the text by the current culture's two-letter language code, for example
                // en; a missing key makes the dictionary indexer throw KeyNotFoundException.
                string messageBox = messages[FuturamaConfiguration.CurrentCulture.TwoLetterISOLanguageName];

                // Without options the user types free text; otherwise the choices for the same
                // language code are offered for selection.
                if (options == null)
                {
                    returnBoxValue = controller.InputBox(messageBox, ConfigurationManager.ApplicationName, WindowSeverity.Info, InputType.InputText, ref selectedValue);
                }
                else
                {
                    returnBoxValue = controller.InputBox(messageBox, ConfigurationManager.ApplicationName, WindowSeverity.Info, InputType.MultipleSelection, GetAllElementsBELNERELPromptOption(options[FuturamaConfiguration.CurrentCulture.TwoLetterISOLanguageName]), ref selectedValue);
                }
            }

            // selectedValue is used only when the box returns true; otherwise any entered value is
            // discarded.
            if (returnBoxValue)
            {
                returnValue = selectedValue;
            }

            return returnValue;
        }

        /// <summary>
        /// Method to execute in the OnAlert event.
        /// </summary>
        /// <param name="messages">List of message in multiple languages</param>
        public void OnAlertEvent(Dictionary<string, string> messages)
        {
            if (messages != null)
            {
                // Uses the same language-code lookup as OnPromptEvent; the alert is informational
                // with a single OK button, and its result is ignored.
                string message = messages[FuturamaConfiguration.CurrentCulture.TwoLetterISOLanguageName];
                controller.AdviceMessageBox(message, ConfigurationManager.ApplicationName, WindowSeverity.Info, ButtonType.Ok, MessageBoxView.Default);
            }
        }
    }
}
