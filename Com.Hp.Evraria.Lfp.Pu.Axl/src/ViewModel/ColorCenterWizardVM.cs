/*
 * Drives a step-by-step wizard over one paper of a printer: calibrating it, profiling it, or
 * exporting, importing or restoring its ICC profile. InitializeObject picks the first step from
 * the requested one and from gloss enhancer support. NextCommand then moves SelectStepWizard
 * through the choice steps until one copies the user's settings onto the shared Color Center
 * manager, and StartService runs the matching manager service on a BackgroundWorker.
 * ServiceCompleted turns the result into a finished or failed step, except that a calibration or
 * profiling launched successfully stays on its processing step; the manager's
 * ColorCenterProcessStatusChanged event then drives it to its end. CloseForm raises the close
 * events, and UnsubscribeFromEvents, also run by Dispose, detaches from the manager.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

    /// <summary>
    /// Color Center wizard: calibrates or profiles a paper, and exports, imports or restores its
    /// ICC profile, step by step, through the printer's Color Center manager.
    /// </summary>
    public class ColorCenterWizardVM : ViewModelBase
    {
        private readonly PrinterVM printer;

        /// <summary>
        /// Taken from the printer device once and null when the device has none;
        /// StartColorCenterService receives only the service type, paper and gloss enhancer flag,
        /// so the other settings are set as properties on this manager just before a service
        /// starts.
        /// </summary>
        private readonly INorsaVelManager colorCenterManager;

        private IViewController controller;

        private HPCCSelectStepWizard selectStepWizard;

        /// <summary>
        /// Looked up by id in InitializeObject; null when there is no manager or the id is not
        /// found, which sets IsFormClosing and makes GlossEnhancerChoice false.
        /// </summary>
        private HPCCPaper paper;

        /// <summary>
        /// Holds only the most recent worker; each StartService call creates a new one.
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// True only while the handler is attached, so UnsubscribeFromEvents detaches at most once
        /// and does nothing when the constructor found no manager.
        /// </summary>
        private bool subscribed;

        /// <summary>
        /// Makes Dispose do its cleanup once, however often it is called.
        /// </summary>
        private bool disposed;

        private RelayCommand nextCommand;

        private RelayCommand cancelProcessCommand;

        private RelayCommand closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorCenterWizardVM"/> class.
        /// </summary>
        /// <param name="printer">The printer whose papers the wizard works on.</param>
        public ColorCenterWizardVM(PrinterVM printer)
        {
            // Checked before the device is read, so a null printer gives ArgumentNullException
            // rather than a NullReferenceException.
            if (printer == null)
            {
                throw new ArgumentNullException("printer");
            }

            this.printer = printer;
            this.colorCenterManager = printer.PrinterDevice.ColorCenterManager;
            if (this.colorCenterManager != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterWizardVM.ColorCenterProcessStatusChanged");
                // The manager holds a reference to this view model through the handler until
                // UnsubscribeFromEvents or Dispose removes it.
                this.colorCenterManager.ColorCenterProcessStatusChanged += this.OnColorCenterProcessStatusChanged;
                this.subscribed = true;
            }
        }

        /// <summary>
        /// Asks the wizard window to close.
        /// </summary>
        public event EventHandler<EventArgs> CloseColorCenterWizardForm;

        /// <summary>
        /// Asks the calibration papers list to close: a calibration changed the papers.
        /// </summary>
        public event EventHandler<EventArgs> ClosePaperListCalibrationFromChild;

        /// <summary>
        /// Asks the profile management papers list to close: a profile of its papers changed.
        /// </summary>
        public event EventHandler<EventArgs> ClosePaperListProfilingFromChild;

        /// <summary>
        /// Gets the step shown.
        /// </summary>
        public HPCCSelectStepWizard SelectStepWizard
        {
            get
            {
                return this.selectStepWizard;
            }

            private set
            {
                this.selectStepWizard = value;
                // The view follows the step through this notification; the auto-properties below
                // raise none, apart from ProgressPercentage, which the status handler raises by
                // hand.
                this.OnPropertyChanged("SelectStepWizard");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the wizard has nothing to show (its paper is not on the printer).
        /// </summary>
        public bool IsFormClosing { get; private set; }

        public string CurrentSelectedPaperId { get; private set; }

        public string PrinterModel { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the gloss enhancer profile is the one profiled or exported.
        /// </summary>
        public bool GlossEnhancer { get; set; }

        /// <summary>
        /// Copied to the manager only when the profile-name step starts profiling.
        /// </summary>
        public HPCCProfileType ProfileType { get; set; }

        /// <summary>
        /// Gets or sets the name of the new profile (profiling) or of the imported one.
        /// </summary>
        public string ProfileName { get; set; }

        /// <summary>
        /// Gets or sets the ICC file exported to or imported from.
        /// </summary>
        public string IccProfilePath { get; set; }

        /// <summary>
        /// Last status read from the manager by the status handler; no change notification is
        /// raised for it.
        /// </summary>
        public HPCCProcessStatus ProcessStatus { get; private set; }

        /// <summary>
        /// Copied from the manager on every status event, with PropertyChanged raised explicitly
        /// because the setter raises none.
        /// </summary>
        public int ProgressPercentage { get; private set; }

        /// <summary>
        /// Gets the result of the last service call.
        /// </summary>
        public HPCCError LastError { get; private set; }

        public ICommand NextCommand
        {
            get
            {
                if (this.nextCommand == null)
                {
                    // Created on first read and then reused, so every binding gets the same
                    // command instance; the other two commands follow the same pattern.
                    this.nextCommand = new RelayCommand(param => this.ShowNextStepWizard());
                }

                return this.nextCommand;
            }
        }

        public ICommand CancelProcessCommand
        {
            get
            {
                if (this.cancelProcessCommand == null)
                {
                    this.cancelProcessCommand = new RelayCommand(param => this.CancelProcess());
                }

                return this.cancelProcessCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                if (this.closeCommand == null)
                {
                    this.closeCommand = new RelayCommand(param => this.CloseForm());
                }

                return this.closeCommand;
            }
        }

        /// <summary>
        /// Prepares the wizard for a paper and its first step.
        /// </summary>
        public void InitializeObject(IViewController controllerObject, HPCCSelectStepWizard selectWizard, string currentSelectedPaperId, string printerModel)
        {
            this.controller = controllerObject;
            this.CurrentSelectedPaperId = currentSelectedPaperId;
            this.PrinterModel = printerModel;
            // Without a manager the paper is null, so IsFormClosing becomes true and every gloss
            // enhancer choice step is skipped.
            this.paper = this.colorCenterManager == null ? null : this.colorCenterManager.GetPaperById(currentSelectedPaperId);
            this.IsFormClosing = this.paper == null;
            // Reset so that a result from an earlier use of this instance does not show in the new
            // run.
            this.LastError = HPCCError.Success;

            // The requested step only picks the flow. Profiling, which ChangeInstalledPaper also
            // opens, and export start on the gloss enhancer choice when both paper and manager
            // support it, otherwise on the step after it. For example, asking for
            // ProfilePaperStepProfilingOption on a paper and printer that both support the gloss
            // enhancer still opens at ProfilePaperStepSelectGlossEnhancer. Restore and import
            // steps are kept as given, and any other value starts calibration.
            switch (selectWizard)
            {
                case HPCCSelectStepWizard.ChangeInstalledPaper:
                case HPCCSelectStepWizard.ProfilePaperStepSelectGlossEnhancer:
                case HPCCSelectStepWizard.ProfilePaperStepProfilingOption:
                    this.SelectStepWizard = this.GlossEnhancerChoice ? HPCCSelectStepWizard.ProfilePaperStepSelectGlossEnhancer : HPCCSelectStepWizard.ProfilePaperStepProfilingOption;
                    break;
                case HPCCSelectStepWizard.ExportIccProfilePropertiesSelectGlossEnhancer:
                case HPCCSelectStepWizard.ExportIccProfilePropertiesChoosePath:
                    this.SelectStepWizard = this.GlossEnhancerChoice ? HPCCSelectStepWizard.ExportIccProfilePropertiesSelectGlossEnhancer : HPCCSelectStepWizard.ExportIccProfilePropertiesChoosePath;
                    break;
                case HPCCSelectStepWizard.RestoreIccProfilePropertiesGlossEnhancerOn:
                case HPCCSelectStepWizard.RestoreIccProfilePropertiesGlossEnhancerOff:
                case HPCCSelectStepWizard.ImportIccProfilePropertiesSelectFile:
                    this.SelectStepWizard = selectWizard;
                    break;
                default:
                    this.SelectStepWizard = HPCCSelectStepWizard.CalibratePaperStep1;
                    break;
            }
        }

        /// <summary>
        /// Goes on from the step shown: a choice step leads to the next one, the last of them
        /// starts the service.
        /// </summary>
        public void ShowNextStepWizard()
        {
            // Choice steps only advance. A step that ends its sequence copies its settings onto
            // the manager, switches to its processing step and then calls StartService, so the
            // processing view is set before the worker starts. Finished, failed and canceled steps
            // fall to the default and close the wizard.
            switch (this.SelectStepWizard)
            {
                case HPCCSelectStepWizard.CalibratePaperStep1:
                    this.SelectStepWizard = HPCCSelectStepWizard.CalibratePaperStep2;
                    // Calibration has no separate processing step: CalibratePaperStep2 is the step
                    // that CancelProcess and the status handler treat as a running calibration.
                    this.StartService(HPCCPaperServiceType.LaunchCalibratePaper);
                    break;
                case HPCCSelectStepWizard.ProfilePaperStepSelectGlossEnhancer:
                    this.SelectStepWizard = HPCCSelectStepWizard.ProfilePaperStepProfilingOption;
                    break;
                case HPCCSelectStepWizard.ProfilePaperStepProfilingOption:
                    this.SelectStepWizard = HPCCSelectStepWizard.ProfilePaperStepProfileName;
                    break;
                case HPCCSelectStepWizard.ProfilePaperStepProfileName:
                    // These settings reach the service only through the manager, since
                    // StartColorCenterService takes just the service type, paper and gloss
                    // enhancer flag.
                    this.colorCenterManager.ProfileName = this.ProfileName;
                    this.colorCenterManager.PrinterModel = this.PrinterModel;
                    this.colorCenterManager.ProfileType = this.ProfileType;
                    this.SelectStepWizard = HPCCSelectStepWizard.ProfilePaperStepProcessing;
                    this.StartService(HPCCPaperServiceType.LaunchProfilePaper);
                    break;
                case HPCCSelectStepWizard.RestoreIccProfilePropertiesGlossEnhancerOn:
                    // The restore step itself fixes the gloss enhancer flag passed to the service;
                    // the step stays shown until ServiceCompleted sets the restore result.
                    this.GlossEnhancer = true;
                    this.StartService(HPCCPaperServiceType.RestoreGlossEnhancerOnProfileProperties);
                    break;
                case HPCCSelectStepWizard.RestoreIccProfilePropertiesGlossEnhancerOff:
                    this.GlossEnhancer = false;
                    this.StartService(HPCCPaperServiceType.RestoreGlossEnhancerOffProfileProperties);
                    break;
                case HPCCSelectStepWizard.ExportIccProfilePropertiesSelectGlossEnhancer:
                    this.SelectStepWizard = HPCCSelectStepWizard.ExportIccProfilePropertiesChoosePath;
                    break;
                case HPCCSelectStepWizard.ExportIccProfilePropertiesChoosePath:
                    this.colorCenterManager.CompletePathIccProfile = this.IccProfilePath;
                    this.SelectStepWizard = HPCCSelectStepWizard.ExportIccProfilePropertiesProcessing;
                    this.StartService(HPCCPaperServiceType.ExportIccProfileProperties);
                    break;
                case HPCCSelectStepWizard.ImportIccProfilePropertiesSelectFile:
                    this.SelectStepWizard = HPCCSelectStepWizard.ImportIccProfilePropertiesSettings;
                    break;
                case HPCCSelectStepWizard.ImportIccProfilePropertiesSettings:
                    // The import takes both the file and the name from the manager; after a
                    // successful import the worker also runs UpdatePapers.
                    this.colorCenterManager.CompletePathIccProfile = this.IccProfilePath;
                    this.colorCenterManager.ProfileName = this.ProfileName;
                    this.SelectStepWizard = HPCCSelectStepWizard.ImportIccProfilePropertiesProcessing;
                    this.StartService(HPCCPaperServiceType.ImportIccProfileProperties);
                    break;
                default:
                    this.CloseForm();
                    break;
            }
        }

        /// <summary>
        /// Cancels the running calibration or profiling.
        /// </summary>
        public void CancelProcess()
        {
            // Only a running calibration or profiling can be cancelled; from any other step this
            // method returns without calling the manager.
            if (this.SelectStepWizard == HPCCSelectStepWizard.CalibratePaperStep2)
            {
                this.SelectStepWizard = HPCCSelectStepWizard.CalibratePaperCanceling;
            }
            else if (this.SelectStepWizard == HPCCSelectStepWizard.ProfilePaperStepProcessing)
            {
                this.SelectStepWizard = HPCCSelectStepWizard.ProfilePaperCanceling;
            }
            else
            {
                return;
            }

            // Runs on the calling thread, unlike StartService. The canceling step stays until the
            // status handler sees Canceled, Finished or Failed, which it still acts on because it
            // counts the canceling steps as running.
            this.LastError = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.CancelCurrentProcess, this.paper, this.GlossEnhancer);
        }

        /// <summary>
        /// Closes the wizard; after a calibration or a profile change, the papers list that
        /// opened it is closed too, as its papers changed.
        /// </summary>
        public void CloseForm()
        {
            // Only a successful calibration, profiling, restore or import names a list to close;
            // export, failures and cancels close the wizard alone.
            EventHandler<EventArgs> closeList = null;
            switch (this.SelectStepWizard)
            {
                case HPCCSelectStepWizard.CalibratePaperFinishedSuccessfully:
                    closeList = this.ClosePaperListCalibrationFromChild;
                    break;
                case HPCCSelectStepWizard.ProfilePaperFinishedSuccessfully:
                case HPCCSelectStepWizard.RestoreIccProfileFinishedSuccessfully:
                case HPCCSelectStepWizard.ImportIccProfileFinishedSuccessfully:
                    closeList = this.ClosePaperListProfilingFromChild;
                    break;
            }

            // The wizard window is asked to close before the papers list; either event may have no
            // handlers, so both are raised with null-conditional calls.
            this.CloseColorCenterWizardForm?.Invoke(this, EventArgs.Empty);
            closeList?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops listening to the Color Center manager.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            if (this.subscribed)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Unsubscription - ColorCenterWizardVM.ColorCenterProcessStatusChanged");
                this.colorCenterManager.ColorCenterProcessStatusChanged -= this.OnColorCenterProcessStatusChanged;
                // Also stops the manager's status update timer, which is done only on this path.
                this.colorCenterManager.StopUpdateColorCenterStatusTimer();
                this.subscribed = false;
            }
        }

        /// <summary>
        /// Cleanup is the same whatever disposing is: it detaches from the manager, and the
        /// disposed flag makes later calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.UnsubscribeFromEvents();
                this.disposed = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user chooses the gloss enhancer profile: the printer
        /// and the paper support it.
        /// </summary>
        private bool GlossEnhancerChoice
        {
            get
            {
                // The paper is checked first, so a missing paper gives false without reading the
                // manager. Example: the paper supports it but the manager does not, so the result
                // is false and export opens directly on the path step.
                return this.paper != null && this.paper.GlossEnhancerSupported && this.colorCenterManager.GlossEnhancerSupported;
            }
        }

        /// <summary>
        /// Runs a service of the manager in the background.
        /// </summary>
        private void StartService(HPCCPaperServiceType service)
        {
            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterWizardVM.StartService ----> " + service);
            // DoWork runs on a pool thread, while RunWorkerCompleted is raised on the thread that
            // called RunWorkerAsync when that thread has a synchronization context, as a UI thread
            // does.
            this.worker = new BackgroundWorker();
            this.worker.DoWork += (sender, e) =>
            {
                // The paper and GlossEnhancer are read when the work runs, not when StartService
                // was called.
                HPCCError result = this.colorCenterManager.StartColorCenterService(service, this.paper, this.GlossEnhancer);
                if (result == HPCCError.Success
                    && (service == HPCCPaperServiceType.ImportIccProfileProperties
                        || service == HPCCPaperServiceType.RestoreGlossEnhancerOnProfileProperties
                        || service == HPCCPaperServiceType.RestoreGlossEnhancerOffProfileProperties))
                {
                    // Import and both restores change the paper's profiles, so the papers are
                    // refreshed in the same background job; the refresh result replaces the
                    // service's, so a failed refresh is reported as the result of the whole step.
                    result = this.colorCenterManager.UpdatePapers();
                }

                e.Result = result;
            };
            // When DoWork throws, reading e.Result would itself throw, so an error is mapped to
            // HPCCError.Error instead.
            this.worker.RunWorkerCompleted += (sender, e) => this.ServiceCompleted(service, e.Error == null ? (HPCCError)e.Result : HPCCError.Error);
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the end of a service; a started calibration or profiling goes on with the
        /// manager's status.
        /// </summary>
        private void ServiceCompleted(HPCCPaperServiceType service, HPCCError result)
        {
            // Set for every service, including a successful launch.
            this.LastError = result;
            bool ok = result == HPCCError.Success;
            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterWizardVM.ServiceCompleted ----> " + service + ": " + result);
            // A successful launch of calibration or profiling leaves the step unchanged, and the
            // status handler sets the end step. Any service type without its own case here is
            // shown with the restore result steps.
            switch (service)
            {
                case HPCCPaperServiceType.LaunchCalibratePaper:
                    if (!ok)
                    {
                        this.SelectStepWizard = HPCCSelectStepWizard.CalibratePaperFailed;
                    }

                    break;
                case HPCCPaperServiceType.LaunchProfilePaper:
                    if (!ok)
                    {
                        this.SelectStepWizard = HPCCSelectStepWizard.ProfilePaperFailed;
                    }

                    break;
                case HPCCPaperServiceType.ExportIccProfileProperties:
                    this.SelectStepWizard = ok ? HPCCSelectStepWizard.ExportIccProfileFinishedSuccessfully : HPCCSelectStepWizard.ExportIccProfileFailed;
                    break;
                case HPCCPaperServiceType.ImportIccProfileProperties:
                    this.SelectStepWizard = ok ? HPCCSelectStepWizard.ImportIccProfileFinishedSuccessfully : HPCCSelectStepWizard.ImportIccProfileFailed;
                    break;
                default:
                    this.SelectStepWizard = ok ? HPCCSelectStepWizard.RestoreIccProfileFinishedSuccessfully : HPCCSelectStepWizard.RestoreIccProfileFailed;
                    break;
            }
        }

        /// <summary>
        /// Follows the running calibration or profiling to its end.
        /// </summary>
        private void OnColorCenterProcessStatusChanged(object sender, EventArgs e)
        {
            // Status and progress are copied on every event, even when no calibration or profiling
            // is being followed, so the bound progress value stays current.
            this.ProcessStatus = this.colorCenterManager.ProcessStatus;
            this.ProgressPercentage = this.colorCenterManager.ProgressPercentage;
            this.OnPropertyChanged("ProgressPercentage");
            // Canceling steps count as running, so a requested cancel still ends on the manager's
            // final status; on any other step the event changes nothing further.
            bool calibrating = this.SelectStepWizard == HPCCSelectStepWizard.CalibratePaperStep2 || this.SelectStepWizard == HPCCSelectStepWizard.CalibratePaperCanceling;
            bool profiling = this.SelectStepWizard == HPCCSelectStepWizard.ProfilePaperStepProcessing || this.SelectStepWizard == HPCCSelectStepWizard.ProfilePaperCanceling;
            if (!calibrating && !profiling)
            {
                return;
            }

            // Statuses other than Finished, Canceled and Failed leave the step as it is, so
            // progress updates alone never move the wizard.
            switch (this.ProcessStatus)
            {
                case HPCCProcessStatus.Finished:
                    // Only a finished process refreshes the papers, and its result becomes
                    // LastError; the step becomes the finished one whatever UpdatePapers returns.
                    this.LastError = this.colorCenterManager.UpdatePapers();
                    this.SelectStepWizard = calibrating ? HPCCSelectStepWizard.CalibratePaperFinishedSuccessfully : HPCCSelectStepWizard.ProfilePaperFinishedSuccessfully;
                    break;
                case HPCCProcessStatus.Canceled:
                    this.SelectStepWizard = calibrating ? HPCCSelectStepWizard.CalibratePaperCanceled : HPCCSelectStepWizard.ProfilePaperCanceled;
                    break;
                case HPCCProcessStatus.Failed:
                    this.SelectStepWizard = calibrating ? HPCCSelectStepWizard.CalibratePaperFailed : HPCCSelectStepWizard.ProfilePaperFailed;
                    break;
            }
        }
    }
}
