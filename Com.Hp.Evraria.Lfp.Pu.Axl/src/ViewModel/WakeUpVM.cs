/*
 * Drives a wake-up dialog for a sleeping printer, then hands off to whichever follow-up window the
 * caller asked for. The constructor records the main view model and the follow-up choice.
 * InitializeObject must then supply the controller and put the flags into the sleeping state. When
 * WakeUpCommand runs and the printer reports sleep mode, a wake request is sent. On success, a
 * dispatcher timer polls the connection status; once the printer leaves sleep mode, the timer
 * stops, CloseWakeUpForm is raised and the chosen window opens. On a failed request, the form
 * closes and the chosen window opens at once.
 */
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using System;
using System.Windows.Input;
using System.Linq.Expressions;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public class WakeUpVM : ViewModelBase
    {
        /// <summary>
        /// Polling period in milliseconds for the timer created in StartWakeUp, so the status is
        /// checked every two seconds.
        /// </summary>
        private const int BackgroundUpdateInterval = 2000; 
        /// <summary>
        /// Cached title, filled on the first read of FormTitle.
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// Set only by InitializeObject and null until then. The Show methods check for null, but
        /// CanExecuteClosing uses it directly, so it requires InitializeObject to have run.
        /// </summary>
        private IViewController controller;
        private Boolean isSleeping;
        private Boolean isWakingUp;
        /// <summary>
        /// Created on the first read of WakeUpCommand and reused afterwards.
        /// </summary>
        private ICommand wakeUpCommand;

        /// <summary>
        /// Backing delegate for CloseWakeUpForm; CloseForm invokes it with a null sender and null
        /// arguments.
        /// </summary>
        private EventHandler<EventArgs> closeWakeUpForm;
        private MainWindowVM mainVM;
        /// <summary>
        /// Stays null until a wake request succeeds in StartWakeUp; Dispose stops it when present.
        /// </summary>
        private DispatcherTimer backgroundUpdateTimer;

        /// <summary>
        /// Selects the window opened after the wake-up ends. Any value not matched in the selection
        /// chains falls through to paper calibration.
        /// </summary>
        private NextWakeupWindow openNextWindow;

        /// ctor        
        public WakeUpVM(MainWindowVM mainVM, NextWakeupWindow openWindow)
        {
            // mainVM is required because StartWakeUp and the timer tick both read its
            // CurrentPrinter status and connection.
            if (mainVM == null)
            {
                throw new ArgumentNullException("mainVM");
            }

            this.mainVM = mainVM;

            this.openNextWindow = openWindow;
            
        }
    
        /// <summary>
        /// Completes setup after construction: it stores the controller used for dialogs and
        /// navigation, then resets the flags to the sleeping state.
        /// </summary>
        public void InitializeObject(IViewController controllerObject)
        {
            this.controller = controllerObject;

            //waking configuration
            this.StartConfiguration();
        }

        public string FormTitle
        {
            get
            {
                // FormBarTitle.GetFormBarTitle needs to happen only once. 
                // Store it in variable to avoid future calls
                if (this.windowTitle == null)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle("litWakeUp", ServiceLocator.GetService<ILiteralStringLocator>());
                }
                return this.windowTitle;
            }
        }

        /// <summary>
        /// Each set raises a change notification, so bindings to the sleeping state refresh.
        /// </summary>
        public Boolean IsSleeping
        {
            get { return isSleeping; }
            set
            {
                isSleeping = value;
                base.OnPropertyChanged("IsSleeping");
            }
        }

        public Boolean IsWakingUp 
        { 
            get
            {
                return isWakingUp;
            }
            set
            {
                isWakingUp = value;
                base.OnPropertyChanged("IsWakingUp");
            }
        }

        /// <summary>
        /// Set on each timer tick: true while the printer still reports sleep mode. Unlike
        /// IsSleeping and IsWakingUp, it raises no change notification.
        /// </summary>
        public Boolean IsProcessing
        {
            get;
            set;
        }

        /// <summary>
        /// Raised through CloseForm just before the follow-up window opens, both after a successful
        /// wake-up and after a failed request.
        /// </summary>
        public event EventHandler<EventArgs> CloseWakeUpForm
        {
            add { this.closeWakeUpForm += value; }
            remove { this.closeWakeUpForm -= value; }
        }
   
        public ICommand WakeUpCommand
        {
            get
            {
                if (this.wakeUpCommand == null)
                {
                    // The can-execute predicate always returns true, so the command stays enabled
                    // even while a wake-up is in progress.
                    this.wakeUpCommand = new RelayCommand(
                                      param =>
                                      {
                                          this.StartWakeUp();
                                      },
                                  param => true
                                         );
                }
                return wakeUpCommand;
            }
        }

        /// <summary>
        /// Initial state: sleeping true, waking up and processing false.
        /// </summary>
        protected void StartConfiguration()
        {
            this.IsSleeping = true;
            this.IsWakingUp = false;
            this.IsProcessing = false;

            return;
        }

        /// <summary>
        /// Shows a Yes/No warning with the localized cancel-download text. It returns the result of
        /// AdviceMessageBox, where true means closing may proceed.
        /// </summary>
        public Boolean CanExecuteClosing()
        {
            if (this.controller.AdviceMessageBox(
               ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskCancelDownload"),
               ConfigurationManager.ApplicationName,
               WindowSeverity.Warning,
               ButtonType.YesNo)
               )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The flags switch to the waking-up state first. If the printer is not in sleep mode,
        /// nothing else happens: no request is sent, no timer starts, and the form stays open.
        /// </summary>
        protected void StartWakeUp()
        {
            this.IsSleeping = false;
            this.IsWakingUp = true;
            this.IsProcessing = false;

            if (this.mainVM.CurrentPrinter.CurrentConnectionStatus == ConnectionStatus.SleepMode)
            {
                //Send a request to wake up the printer
                string wakeUPStatus = WakeUpPrinter.WakeUp(mainVM.CurrentPrinter.NetworkConnection);

                // Only the exact, case-sensitive reply "OK" counts as success. A reply of "ok",
                // null, or any other text takes the failure branch.
                if ("OK".Equals(wakeUPStatus))
                {
                    //Create a timer to poll connection status periodically
                    this.backgroundUpdateTimer = new DispatcherTimer(
                         DispatcherPriority.Normal);
                    this.backgroundUpdateTimer.Tick += new System.EventHandler(OnBackgroundTimedEvent);
                    // TimeSpan(days, hours, minutes, seconds, milliseconds) with 2000 ms gives a
                    // two-second interval.
                    this.backgroundUpdateTimer.Interval = new TimeSpan(
                        0, 0, 0, 0, BackgroundUpdateInterval);

                    this.backgroundUpdateTimer.Tag = this;

                    // The first tick fires after one full interval, so the earliest status check
                    // comes two seconds after the wake request.
                    this.backgroundUpdateTimer.Start();
                                     
                }
                else
                {
                    // Logs the reply text when there is one; otherwise it logs a fixed message for
                    // a null or empty reply.
                    if (!String.IsNullOrEmpty(wakeUPStatus))
                        HPDesignjetUtilityLogger.Logger.Error("Wake Up has failed. Post result is: " + wakeUPStatus);
                    else
                        HPDesignjetUtilityLogger.Logger.Error("Wake Up has failed. Post result is null or empty.");

                    // Even on failure, the form closes and the requested follow-up window still
                    // opens, just as after a successful wake-up.
                    this.CloseForm();

                    // The same selection chain appears in OnBackgroundTimedEvent, so keep the two
                    // in step when adding NextWakeupWindow values.
                    if (this.openNextWindow == NextWakeupWindow.PaperProperties)
                    {
                        this.ShowPaperProperties(HPCCViewType.ChangePaperProperties);
                    }
                    else if (this.openNextWindow == NextWakeupWindow.PaperManagement)
                    {
                        this.ShowPaperProperties(HPCCViewType.PaperPresetManagement);
                    }
                    else if (this.openNextWindow == NextWakeupWindow.ProfileManagement)
                    {
                        this.ShowProfileManagement(HPCCViewType.ProfileManagement);
                    }
                    else if (this.openNextWindow == NextWakeupWindow.ProfilePaper)
                    {
                        this.ShowProfileManagement(HPCCViewType.ProfilePaper);
                    }
                    else if (this.openNextWindow == NextWakeupWindow.Synchronize)
                    {
                        this.ShowSynchronizePapersProcess();
                    }
                    else
                    {
                        ShowPaperCalibration();
                    }
                }
            }
            return;
        }

        protected void CloseForm()
        {
            // With no handler attached, closing is skipped silently.
            if (null != closeWakeUpForm)
            {
                closeWakeUpForm(null, null);
            }
        }

        /// <summary>
        /// Call navigation control to show paper properties dialog.
        /// </summary>
        /// <param name="confWindow"></param>
        public void ShowPaperProperties(HPCCViewType confWindow)
        {
            // Does nothing until InitializeObject has supplied a controller; the other Show
            // methods follow the same rule.
            if (this.controller != null)
            {
                this.controller.ShowPaperProperties(confWindow);
            }
        }

        /// <summary>
        /// Call navigation control to show paper calibration dialog.
        /// </summary>
        public void ShowPaperCalibration()
        {
            if (this.controller != null)
            {
                this.controller.ShowPaperCalibration();
            }
        }

        /// <summary>
        /// Opens the papers synchronization process.
        /// </summary>
        public void ShowSynchronizePapersProcess()
        {
            if (this.controller != null)
            {
                this.controller.ShowSynchronizePapersProcess();
            }
        }

        /// <summary>
        /// Call navigation control to show profile managementdialog.
        /// </summary>
        public void ShowProfileManagement(HPCCViewType confWindow)
        {
            if (this.controller != null)
            {
                this.controller.ShowProfileManagement(confWindow);
            }
        }

        /// <summary>
        /// Each tick re-reads the printer status. For example, while it still reads SleepMode,
        /// IsProcessing stays true and the timer keeps running; any other status ends the polling.
        /// </summary>
        private void OnBackgroundTimedEvent(object sender, EventArgs e)
        {
            if (this.mainVM.CurrentPrinter.CurrentConnectionStatus == ConnectionStatus.SleepMode)
            {
                this.IsProcessing = true;
            }
            else
            {
                this.IsProcessing = false;
            }

            if (this.IsProcessing != true)
            {
                //Stop the timer once printer is online
                //in this case dispatcher never trigger the event again
                DispatcherTimer timer = (DispatcherTimer)sender;
                // The timer is stopped before navigation, so no later tick can close the form or
                // open the follow-up window a second time.
                timer.Stop();

                this.CloseForm();
                if (this.openNextWindow == NextWakeupWindow.PaperProperties)
                {
                    this.ShowPaperProperties(HPCCViewType.ChangePaperProperties);
                }
                else if (this.openNextWindow == NextWakeupWindow.PaperManagement)
                {
                    this.ShowPaperProperties(HPCCViewType.PaperPresetManagement);
                }
                else if (this.openNextWindow == NextWakeupWindow.ProfileManagement)
                {
                    this.ShowProfileManagement(HPCCViewType.ProfileManagement);
                }
                else if (this.openNextWindow == NextWakeupWindow.ProfilePaper)
                {
                    this.ShowProfileManagement(HPCCViewType.ProfilePaper);
                }
                else if (this.openNextWindow == NextWakeupWindow.Synchronize)
                {
                    this.ShowSynchronizePapersProcess();
                }
                else
                {
                    ShowPaperCalibration();
                }
                return;
            }        
        }

        /// <summary>
        /// Stops the status polling when the wake-up window is closed, so a cancelled wake-up does
        /// not open the next window later.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The check covers the case where no wake request succeeded, so StartWakeUp never
            // created a timer.
            if (this.backgroundUpdateTimer != null)
            {
                this.backgroundUpdateTimer.Stop();
            }
        }
           
        
    }
}
