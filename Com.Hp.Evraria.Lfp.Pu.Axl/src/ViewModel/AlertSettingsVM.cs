namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// ViewModel for Alert settings
    /// </summary>
    public class AlertSettingsVM : ViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Reference to MainWindowVM of this program
        /// </summary>
        private MainWindowVM mainVM;

        /// <summary>
        /// Relay command for save the form's settings
        /// </summary>
        private ICommand saveAlertSettingsCommand;

        /// <summary>
        /// To store the form's name
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// The command to show help documentation
        /// </summary>
        private RelayCommand showHelpAlertsCommand;

        /// <summary>
        /// Window controller
        /// </summary>
        private IViewController controller;

        /// <summary>
        /// Checks if list of printers discovered contain any Printer object
        /// </summary>
        public bool ContainPrintersDiscovered
        {
            get
            {
                return this.mainVM.PrintersDiscovered;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertSettingsVM" /> class.
        /// </summary>
        /// <param name="mainVM">The reference to main window view model</param>
        public AlertSettingsVM(MainWindowVM mainVM)
        {
            if (mainVM != null)
            {
                this.mainVM = mainVM;
            }
            else
            {
                throw new System.ArgumentNullException("mainVM");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertSettingsVM" /> class.
        /// </summary>
        protected AlertSettingsVM()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Attribute for store printers of AlertsSettings window.
        /// It's auxiliar attribute for cancel changes
        /// </summary>
        private ObservableCollection<DeviceAlertSettingsInfoVM> auxPrintersList = new ObservableCollection<DeviceAlertSettingsInfoVM>();

        /// <summary>
        /// Gets the list of printers.
        /// </summary>
        public ObservableCollection<DeviceAlertSettingsInfoVM> Devices
        {
            get 
            {
                this.auxPrintersList.Clear();

                foreach (PrinterVM printerVM in this.mainVM.Printers)
                {
                    this.auxPrintersList.Add(new DeviceAlertSettingsInfoVM(printerVM));
                }

                return this.auxPrintersList;                   
            }
        }

        /// <summary>
        /// Gets the title of current form (window bar title)
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (this.windowTitle == null)
                {
                    this.windowTitle = FormBarTitle.GetFormBarTitle(
                        "litMenuAlertSettingsLowerCase",
                        ServiceLocator.GetService<ILiteralStringLocator>(),
                        withSuffix: false);
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets SaveAlertSettingsCommand
        /// </summary>
        public ICommand SaveAlertSettingsCommand
        {
            get
            {
                if (this.saveAlertSettingsCommand == null)
                {
                    this.saveAlertSettingsCommand = new RelayCommand(
                      param => this.SaveAlertSettings(),
                      param => true);
                }

                return this.saveAlertSettingsCommand;
            }
        }

        /// <summary>
        /// Gets the auxiliar list of printers of the AlertsSettings window.
        /// </summary>
        protected ObservableCollection<DeviceAlertSettingsInfoVM> AuxPrintersList
        {
            get
            {
                return this.auxPrintersList;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Saves the Alerts Settings
        /// </summary>
        protected void SaveAlertSettings()
      {
         // Save alert settings into each printerVM
         foreach (PrinterVM printerVM in this.mainVM.Printers)
         {
            foreach (DeviceAlertSettingsInfoVM alertSettingsInfo in this.auxPrintersList)
            {               
               if (alertSettingsInfo.Equals(printerVM))
               {
                  // Settinssg are saved just when Save button is pressed
                  printerVM.AlertSettingsInfo.CriticalAlertsStatus = alertSettingsInfo.Settings.CriticalAlertsStatus;
                  printerVM.AlertSettingsInfo.IsAlertsNotificationActive = alertSettingsInfo.Settings.IsAlertsNotificationActive;
                  printerVM.AlertSettingsInfo.UncriticalAlertsStatus = alertSettingsInfo.Settings.UncriticalAlertsStatus;
                  printerVM.AlertSettingsInfo.IsJobsAlertsNotificationActive = alertSettingsInfo.Settings.IsJobsAlertsNotificationActive;
                  break;
               }
            }
         }

         PrivoNia.MetricService.Instance.AddButtonClick("AlertSettingsModified", "", "", 1, "");
         // Save the list of printers to disk.
         Model.ConfigurationManager.Instance.SaveToDisk(Model.FormatFile.Binary);
      }

        /// <summary>
        /// Initializes object
        /// </summary>
        /// <param name="controllerObject">View controller</param>
        public void InitializeObject(IViewController controllerObject)
        {
            this.controller = controllerObject;
        }

        /// <summary>
        /// Show Help Alert HTML help page
        /// </summary>
        public virtual void ShowHelpAlerts()
        {
            if (this.controller != null)
            {
                this.controller.ShowHelpAlerts();
            }
        }

        /// <summary>
        /// Gets the command to show help documentation
        /// </summary>        
        public ICommand ShowHelpAlertsCommand
        {
            get
            {
                if (this.showHelpAlertsCommand == null)
                {
                    this.showHelpAlertsCommand = new RelayCommand(
                      param => this.ShowHelpAlerts());
                }

                return this.showHelpAlertsCommand;
            }
        }

        #endregion
    }
}
