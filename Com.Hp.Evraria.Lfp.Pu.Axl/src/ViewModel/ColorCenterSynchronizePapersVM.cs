/*
 * Runs the Color Center paper synchronization for the main window's current printer and exposes
 * its progress to a stepped view. The constructor subscribes to the manager's per-paper event,
 * which increments a counter behind SynchronizedPapers and ProgressPercentage. UpdateCommand
 * resets the counter, switches to the progress step and runs the service on a BackgroundWorker.
 * The worker's result picks the final step. Dispose must be called to drop the event subscription
 * and run the dispose delegate.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

    /// <summary>
    /// Color Center "synchronize papers": writes the printer's papers to the papers list of the
    /// printer drivers through the Color Center manager, showing its progress.
    /// </summary>
    public class ColorCenterSynchronizePapersVM : ViewModelBase
    {
        /// <summary>
        /// Taken once from the printer current at construction; later printer changes in the main
        /// view model do not reach this instance.
        /// </summary>
        private readonly INorsaVelManager colorCenterManager;

        private CloseViewFromVM onDisposeDelegate;

        private HPCCViewType viewType = HPCCViewType.SynchronizePaperPresetsStep1;

        /// <summary>
        /// Counts progress events since the last start; StartSynchronization sets it back to 0.
        /// </summary>
        private int synchronizedPapers;

        /// <summary>
        /// A new worker is created on each start and replaces the previous reference.
        /// </summary>
        private BackgroundWorker worker;

        private bool disposed;

        private RelayCommand updateCommand;

        private RelayCommand cancelProcessCommand;

        private RelayCommand closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorCenterSynchronizePapersVM"/> class.
        /// </summary>
        /// <param name="mainVM">The main window view model, whose current printer is synchronized.</param>
        public ColorCenterSynchronizePapersVM(MainWindowVM mainVM)
        {
            if (mainVM == null)
            {
                throw new ArgumentNullException("mainVM");
            }

            this.colorCenterManager = mainVM.CurrentPrinter.PrinterDevice.ColorCenterManager;
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterSynchronizePapersVM.SynchronizePaperProcess");
            // The manager holds this handler, and so this view model, until Dispose removes it.
            this.colorCenterManager.SynchronizePaperProcess += this.OnSynchronizePaperProcess;
        }

        /// <summary>
        /// Asks the window to close.
        /// </summary>
        public event EventHandler<EventArgs> ClosePaperPropertiesForm;

        public CloseViewFromVM OnDisposeDelegate
        {
            get { return this.onDisposeDelegate; }
            set { this.onDisposeDelegate = value; }
        }

        /// <summary>
        /// Gets the step shown: the question, the progress, or how it ended.
        /// </summary>
        public HPCCViewType ViewType
        {
            get
            {
                return this.viewType;
            }

            // The setter raises IsProcessing as well, because IsProcessing is derived from
            // viewType and has no setter of its own.
            private set
            {
                this.viewType = value;
                this.OnPropertyChanged("ViewType");
                this.OnPropertyChanged("IsProcessing");
            }
        }

        public bool IsProcessing
        {
            // True only in step 2; e.g. once a canceled run sets SynchronizePaperPresetsCanceled,
            // it turns false.
            get { return this.viewType == HPCCViewType.SynchronizePaperPresetsStep2; }
        }

        /// <summary>
        /// Gets the number of papers written so far.
        /// </summary>
        public int SynchronizedPapers
        {
            get { return this.synchronizedPapers; }
        }

        public int ProgressPercentage
        {
            get
            {
                // Integer division truncates, so 7 of 9 papers gives 700 / 9 = 77. When
                // NumberOfPapers is 0, the guard returns 0 instead of dividing by zero.
                return this.colorCenterManager.NumberOfPapers > 0 ? this.synchronizedPapers * 100 / this.colorCenterManager.NumberOfPapers : 0;
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                if (this.updateCommand == null)
                {
                    // Created on first read, so bindings always get the same command instance.
                    this.updateCommand = new RelayCommand(param => this.StartSynchronization());
                }

                return this.updateCommand;
            }
        }

        public ICommand CancelProcessCommand
        {
            get
            {
                if (this.cancelProcessCommand == null)
                {
                    // This only asks the manager to stop. The step changes when the worker
                    // completes, and it shows Canceled only if the service returns
                    // SynchronizationCanceled.
                    this.cancelProcessCommand = new RelayCommand(param => this.colorCenterManager.CancelSynchronizationProcess());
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
        /// Shows the first step.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "controllerObject", Justification = "The windows of Color Center are all opened this way.")]
        public void InitializeObject(IViewController controllerObject)
        {
            // controllerObject is not read; opening always starts at the question step.
            this.ViewType = HPCCViewType.SynchronizePaperPresetsStep1;
        }

        /// <summary>
        /// Synchronizes the papers in the background.
        /// </summary>
        public void StartSynchronization()
        {
            // Reset before the run, so a second synchronization counts from zero rather than from
            // the previous total.
            this.synchronizedPapers = 0;
            this.ViewType = HPCCViewType.SynchronizePaperPresetsStep2;
            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterSynchronizePapersVM.StartSynchronization ----> Start synchronizing the papers.");
            this.worker = new BackgroundWorker();
            // The service call runs on a worker thread; its HPCCError result travels back boxed in
            // e.Result.
            this.worker.DoWork += (sender, e) => e.Result = this.colorCenterManager.StartColorCenterService(HPCCPaperServiceType.SynchronizePaperPresets, null, false);
            // If DoWork threw, e.Error is set and e.Result must not be read, so the failure is
            // passed on as HPCCError.Error.
            this.worker.RunWorkerCompleted += (sender, e) => this.SynchronizationCompleted(e.Error == null ? (HPCCError)e.Result : HPCCError.Error);
            this.worker.RunWorkerAsync();
        }

        protected void CloseForm()
        {
            // With no subscriber attached, nothing happens.
            this.ClosePaperPropertiesForm?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose do nothing, so the handler is removed and the
            // delegate runs at most once.
            if (!this.disposed)
            {
                this.colorCenterManager.SynchronizePaperProcess -= this.OnSynchronizePaperProcess;
                if (this.onDisposeDelegate != null)
                {
                    this.onDisposeDelegate();
                }

                this.disposed = true;
            }
        }

        private void SynchronizationCompleted(HPCCError result)
        {
            HPDesignjetUtilityLogger.Logger.Info("ColorCenter - ColorCenterSynchronizePapersVM.SynchronizationCompleted ----> " + result);
            // Any value other than the three listed, including HPCCError.Error from a failed
            // worker, ends on the error step.
            switch (result)
            {
                case HPCCError.Success:
                    this.ViewType = HPCCViewType.SynchronizePaperPresetsFinishedOk;
                    break;
                case HPCCError.NoNeedToSynchronize:
                    this.ViewType = HPCCViewType.SynchronizePaperPresetsNoNeedUpdate;
                    break;
                case HPCCError.SynchronizationCanceled:
                    this.ViewType = HPCCViewType.SynchronizePaperPresetsCanceled;
                    break;
                default:
                    this.ViewType = HPCCViewType.SynchronizePaperPresetsFinishedWithError;
                    break;
            }
        }

        private void OnSynchronizePaperProcess(object sender, EventArgs e)
        {
            // Each event counts one paper; both properties are raised because ProgressPercentage
            // is computed from this counter.
            this.synchronizedPapers++;
            this.OnPropertyChanged("SynchronizedPapers");
            this.OnPropertyChanged("ProgressPercentage");
        }
    }
}
