/*
 * Wraps a printer's alert settings for a WPF settings panel. The constructor builds an
 * AlertSettings object and copies printer details from a PrinterVM, and the bindable properties
 * read and write that object while raising change notifications through ViewModelBase. Changing
 * UncriticalAlertsStatus notifies IsNoncriticalAlertsActive and then
 * IsJobsAlertNotificationActive. Reading the first clears the job-alert flag when non-critical
 * alerts are ShowNever, so the second refresh shows the cleared value. Localized texts come from
 * an ILiteralStringLocator that is resolved on first use unless a subclass sets Locator earlier,
 * and a command toggles IsExpanded.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public class DeviceAlertSettingsInfoVM : ViewModelBase
    {
        #region Private & Protected

        /// <summary>
        /// Starts true, so the panel is shown expanded until the toggle command flips it.
        /// </summary>
        private bool isExpanded = true;
        /// <summary>
        /// Starts true, so a view model built without a PrinterVM still lists the while-printing
        /// choice in AlertStatusValues.
        /// </summary>
        private bool isPrinterSirius = true;
        private AlertSettings settings;
        private string driverName;
        private string connectionString;
        private bool isPrinterJobAlertsSupported;
        private ICommand alertSettingsExpandState;
        private ObservableCollection<string> alertStatusValues;
        private ILiteralStringLocator locator;

        #endregion

        #region Constructor
        public DeviceAlertSettingsInfoVM(PrinterVM printerVM)
        {

            if (printerVM != null)
            {
                // Every property edit goes to the AlertSettings built here from
                // printerVM.AlertSettingsInfo.
                this.settings = new AlertSettings(printerVM.AlertSettingsInfo);
                this.driverName = printerVM.DriverName;
                this.connectionString = printerVM.ConnectionString;
                this.isPrinterJobAlertsSupported = printerVM.SKUConf.SkuWithJobAlerts;
                this.isPrinterSirius = printerVM.SKUConf.SkuIsSirius;
            }
            else
            {
                // With no printer, only settings gets a default object. driverName and
                // connectionString stay null and job alerts stay unsupported, so Equals matches
                // only printers whose DriverName is also null.
                this.settings = new AlertSettings();
            }
        }
        #endregion

        #region Public & Protected

        public AlertSettings Settings
        {
            get { return this.settings; }
        }

        public string DriverName
        {
            get { return this.driverName; }
        }

        public string ConnectionString
        {
            get { return this.connectionString; }
        }

        public bool IsAlertNotificationActive

        {
            get { return this.settings.IsAlertsNotificationActive; }

            set
            {
                this.settings.IsAlertsNotificationActive = value;
                // AlertNotificationText depends on this flag, so it is notified too, which swaps
                // the view between the on and off help texts.
                base.OnPropertyChanged("IsAlertNotificationActive");
                base.OnPropertyChanged("AlertNotificationText");
            }
        }
        public bool IsJobsAlertNotificationActive
        {

            get { return this.settings.IsJobsAlertsNotificationActive; }

            set
            {
                // No change notification is raised here; the UncriticalAlertsStatus setter is what
                // refreshes bindings of this property.
                this.settings.IsJobsAlertsNotificationActive = value;
            }
        }

        public bool IsNoncriticalAlertsActive
        {
            get
            {
                bool isNoncriticalAlertsActive = false;
                if (this.settings.UncriticalAlertsStatus != AlertStatus.ShowNever)
                {
                    isNoncriticalAlertsActive = true;
                }
                else
                {
                    // Reading this property has a side effect. When non-critical alerts are
                    // ShowNever it also switches job alerts off in settings, so job alerts cannot
                    // stay on while non-critical alerts are never shown.
                    this.settings.IsJobsAlertsNotificationActive = false;
                }

                return isNoncriticalAlertsActive;
            }
        }

        public string AlertNotificationText
        {
            get
            {
                // The locator is resolved lazily and then kept; a subclass can preset it through
                // Locator so that this lookup is skipped.
                if (locator == null)
                {
                    locator = ServiceLocator.GetService<ILiteralStringLocator>();
                }
                if (!IsAlertNotificationActive)
                {
                    return locator.GetStringNames("litAlertSettingsHelpOffExtended");
                }
                return locator.GetStringNames("litAlertSettingsHelpOn");
            }
        }

        public AlertStatus CriticalAlertsStatus
        {

            get { return this.settings.CriticalAlertsStatus; }

            set
            {
                this.settings.CriticalAlertsStatus = value;
            }
        }

        public AlertStatus UncriticalAlertsStatus
        {
            get { return this.settings.UncriticalAlertsStatus; }

            set
            {
                this.settings.UncriticalAlertsStatus = value;
                // Order matters. When a binding reads IsNoncriticalAlertsActive after this
                // notification, the job-alert flag is cleared if the new status is ShowNever, and
                // the next notification then makes the job-alert binding pick up false.
                base.OnPropertyChanged("IsNoncriticalAlertsActive");
                base.OnPropertyChanged("IsJobsAlertNotificationActive");
            }
        }

        /// <summary>
        /// Set/Get IsExpanded
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                isExpanded = value;
                base.OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Get IsPrinterJobAlertsSupported
        /// </summary>
        public bool IsPrinterJobAlertsSupported
        {
            get
            {
                return isPrinterJobAlertsSupported;
            }

        }

        /// <summary>
        /// Get AlertSettingsExpandState
        /// </summary>
        public ICommand AlertSettingsExpandState
        {
            get
            {
                if (this.alertSettingsExpandState == null)
                {
                    // Created once on first read. It can always execute, and each execution flips
                    // IsExpanded through its setter, which raises the change notification.
                    this.alertSettingsExpandState = new RelayCommand(delegate(object param) { ForceExpandContainer(); },
                    delegate(object param) { return true; });
                }
                return this.alertSettingsExpandState;
            }
        }

        /// <summary>
        /// get AlertStatusValues
        /// </summary>
        public ObservableCollection<string> AlertStatusValues
        {
            get
            {
                // Built on first read and cached; later reads return the same collection without
                // consulting the locator again.
                if (this.alertStatusValues == null)
                {
                    alertStatusValues = new ObservableCollection<string>();
                    if (locator == null)
                    {
                        locator = ServiceLocator.GetService<ILiteralStringLocator>();
                    }
                    // Entries follow the order Enum.GetValues returns, which is sorted by
                    // underlying value. ShowWhilePrinting is left out unless the printer is
                    // Sirius, and any enum value without its own case is listed by its enum name
                    // rather than by a localized text.
                    foreach (AlertStatus currAlert in Enum.GetValues(typeof(AlertStatus)))
                    {
                        switch (currAlert)
                        {
                            case AlertStatus.ShowAlways:
                                alertStatusValues.Add(locator.GetStringNames("litAlways"));
                                break;
                            case AlertStatus.ShowNever:
                                alertStatusValues.Add(locator.GetStringNames("litNever"));
                                break;
                            case AlertStatus.ShowWhilePrinting:
                                if (this.isPrinterSirius)
                                {
                                    alertStatusValues.Add(locator.GetStringNames("litIamWhilePrinting"));
                                }
                                break;
                            default:
                                alertStatusValues.Add(currAlert.ToString());
                                break;
                        }
                    }
                }
                return alertStatusValues;
            }
        }

        protected ILiteralStringLocator Locator
        {
            get
            {
                return this.locator;
            }
            set
            {
                this.locator = value;
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Matches by driver name only, and a null printer is never equal. This overload takes a
        /// PrinterVM and does not override object.Equals.
        /// </summary>
        public bool Equals(PrinterVM printer)
        {
            if (printer == null)
            {
                return false;
            }

            return (printer.DriverName == this.DriverName);
        }
        #endregion

        #region Protected
        protected void ForceExpandContainer()
        {
            IsExpanded = !this.isExpanded;
        }

        /// <summary>
        /// For subclasses. It gives a non-null settings object so the properties can be read, and
        /// leaves the other fields at their initial values.
        /// </summary>
        protected DeviceAlertSettingsInfoVM()
        {
            this.settings = new AlertSettings();
        }
        #endregion
    }
}
