/*
 * Edits the proactive support settings. The constructor loads a BELNERELConfig from its stored
 * form and keeps its enabled flag and its two periods as TimeSpanType choices.
 * SavePSSettingsCommand converts these back, logs metrics and serializes the config. The window
 * commands forward to an IViewControllerRadar that InitializeObject must supply, and until then
 * they do nothing. The parameterless constructor never calls Deserialize and leaves every field at
 * its default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Globalization;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// Contents for ProactiveSupport settings window view
    /// </summary>
    public class ProactiveSupportSettingsVM : ViewModelBase
    {

        #region Private

        private string windowTitle;
        private bool proactiveSupportActive;
        private bool isFirstStart;
        private TimeSpanType runDiagnosticScan;
        private TimeSpanType checkUpdateRules;
        private DateTime lastUpdateRules;

        private RelayCommand openNavigationCommand;
        private IViewControllerRadar controller;
        private RelayCommand openDownloadRulesWindowCommand;
        private RelayCommand openDeclinedRecommendationsWindowCommand;
        private ICommand savePSSettingsCommand;

        /// <summary>
        /// Loaded by the constructor and written back by SavePSSettingsInfo. The view model's own
        /// fields are working copies that are edited until a save.
        /// </summary>
        private BELNERELConfig proactiveSupportConfig = new BELNERELConfig();
        #endregion

        #region Constructor & Initial Function

        public ProactiveSupportSettingsVM()
        { }

        public ProactiveSupportSettingsVM(bool? isRadarActive)
        {
            proactiveSupportConfig.Deserialize();
            // A null argument means a normal opening that uses the stored flag. A value means the
            // caller picks the flag on a first start, and setting IsFirstStart makes a save clear
            // the global first-start setting.
            if (isRadarActive == null)
            {
                proactiveSupportActive = proactiveSupportConfig.Enabled;
            }
            else
            {
                proactiveSupportActive = (bool)isRadarActive;
                isFirstStart = true;
            }
            // Stored spans are reduced to the choices the view offers;
            // ConverterTimeSpanToTimeSpanType decides how spans outside the list map.
            runDiagnosticScan = ConverterTimeSpanToTimeSpanType(proactiveSupportConfig.CheckSpan);
            checkUpdateRules = ConverterTimeSpanToTimeSpanType(proactiveSupportConfig.UpdateSpan);
            lastUpdateRules = proactiveSupportConfig.UpdateTime;
        }

        /// <summary>
        /// Must be called before the window commands are used; with no controller they return
        /// without effect.
        /// </summary>
        public void InitializeObject(IViewControllerRadar controllerObject)
        {
            controller = controllerObject;
        }

        #endregion Constructor & Initial Function

        #region Public Properties

        /// <summary>
        /// Static and always false, so the modal close button stays hidden for any binding that
        /// reads it.
        /// </summary>
        public static bool ModalWindowCloseButtonVisibility
        {
            get { return false; }
        }

        public string FormTitle
        {
            get
            {
                if (windowTitle == null)
                {
                    windowTitle = FormBarTitle.GetFormBarTitle("litIndexText2HelpLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }
                return windowTitle;
            }
        }

        public bool ProactiveSupportActive
        {
            get { return proactiveSupportActive; }
            set
            {
                proactiveSupportActive = value;
                OnPropertyChanged("ProactiveSupportActive");
            }
        }

        public bool IsFirstStart
        {
            get { return isFirstStart; }
            set { isFirstStart = value; }
        }

        public TimeSpanType RunDiagnosticScan
        {
            get { return runDiagnosticScan; }
            set
            {
                runDiagnosticScan = value;
                OnPropertyChanged("RunDiagnosticScan");
            }
        }

        public TimeSpanType CheckUpdateRules
        {
            get { return checkUpdateRules; }
            set
            {
                checkUpdateRules = value;
                OnPropertyChanged("CheckUpdateRules");
            }
        }

        public DateTime LastUpdateRules
        {
            get { return lastUpdateRules; }
        }

        public string LastUpdateRulesName
        {
            // Resolves the locator on every read; if the service locator returns null, the text is
            // empty.
            get { return GetLocalizationLastUpdate(LastUpdateRules, ServiceLocator.GetService<ILiteralStringLocator>()); }
        }

        public bool ThereIsLastUpdate
        {
            get
            {
                bool thereIsLastUpdate = false;
                // True for any stored time other than the DateTime.MinValue default, which marks
                // rules that were never updated.
                if (!IsNeverUpdateRules(LastUpdateRules))
                {
                    thereIsLastUpdate = true;
                }
                return thereIsLastUpdate;
            }
        }

        #endregion Public Properties

        #region Command
        /// <summary>
        /// get OpenNavigationCommand
        /// </summary>
        public ICommand OpenNavigationCommand
        {
            get
            {
                if (openNavigationCommand == null)
                {
                    // The command parameter is passed on unchanged as the URL, and no metric is
                    // logged.
                    openNavigationCommand = new RelayCommand(
                        delegate(object param)
                        { new OpenNavigationCommand().DoDisplayUrl(param); });
                }

                return openNavigationCommand;
            }
        }

        /// <summary>
        /// get OpenDeclinedRecommendationsWindowCommand
        /// </summary>
        public ICommand OpenDeclinedRecommendationsWindowCommand
        {
            get
            {
                if (openDeclinedRecommendationsWindowCommand == null)
                {
                    openDeclinedRecommendationsWindowCommand = new RelayCommand(
                        delegate(object param)
                        { ShowProactiveSupportDeclinedRecommendations(); });
                }

                return openDeclinedRecommendationsWindowCommand;
            }
        }

        private void ShowProactiveSupportDeclinedRecommendations()
        {
            if (controller != null)
            {
                controller.ShowProactiveSupportDeclinedRecommendations();
            }
        }

        /// <summary>
        /// get DownloadRulesCommand
        /// </summary>
        public ICommand OpenDownloadRulesWindowCommand
        {
            get
            {
                if (openDownloadRulesWindowCommand == null)
                {
                    openDownloadRulesWindowCommand = new RelayCommand(
                        delegate(object param)
                        { ShowProactiveSupportDownloadRulesWindow(); });
                }

                return openDownloadRulesWindowCommand;
            }
        }

        private void ShowProactiveSupportDownloadRulesWindow()
        {
            if (controller != null)
            {
                controller.ShowProactiveSupportDownloadRulesWindow();
            }
        }

        /// <summary>
        /// get SavePSSettingsCommand
        /// </summary>
        public ICommand SavePSSettingsCommand
        {
            get
            {
                if (savePSSettingsCommand == null)
                {
                    savePSSettingsCommand = new RelayCommand(
                        delegate(object param) { SavePSSettingsInfo(); },
                        delegate(object param) { return true; });
                }

                return savePSSettingsCommand;
            }
        }
        #endregion Command

        #region Private & Protected

        /// <summary>
        /// Only the whole-day count matters. 1, 7, 15 and 30 map to their choices, and anything
        /// else, including zero, falls back to Weekly. For example, 1 day 12 hours gives Daily,
        /// while 14 days gives Weekly, so a later save stores 7 days.
        /// </summary>
        public static TimeSpanType ConverterTimeSpanToTimeSpanType(TimeSpan timeSpan)
        {
            TimeSpanType timeSpanType = TimeSpanType.Weekly;
            switch (timeSpan.Days)
            {
                case 1: timeSpanType = TimeSpanType.Daily; break;
                case 7: timeSpanType = TimeSpanType.Weekly; break;
                case 15: timeSpanType = TimeSpanType.TwiceMonthly; break;
                case 30: timeSpanType = TimeSpanType.Monthly; break;
            }
            return timeSpanType;
        }

        /// <summary>
        /// Inverse of the converter above, giving 1, 7, 15 or 30 whole days; an unlisted enum value
        /// also gives 7 days.
        /// </summary>
        private static TimeSpan ConvertTimeSpanTypeToTimeSpan(TimeSpanType timeSpanType)
        {
            TimeSpan timeSpan;
            switch (timeSpanType)
            {
                case TimeSpanType.Daily: timeSpan = new TimeSpan(1, 0, 0, 0); break;
                case TimeSpanType.Weekly: timeSpan = new TimeSpan(7, 0, 0, 0); break;
                case TimeSpanType.TwiceMonthly: timeSpan = new TimeSpan(15, 0, 0, 0); break;
                case TimeSpanType.Monthly: timeSpan = new TimeSpan(30, 0, 0, 0); break;
                default: timeSpan = new TimeSpan(7, 0, 0, 0); break;
            }
            return timeSpan;
        }

        /// <summary>
        /// Formats the time with the invariant culture (month/day/year with 24-hour time) and
        /// compares it with the text of DateTime.MinValue, so only midnight of that first day
        /// counts as never updated. Fractions of a second are not in the text and do not change the
        /// result.
        /// </summary>
        private static bool IsNeverUpdateRules(DateTime timeLastUpdate)
        {
            return string.Compare(Convert.ToString(timeLastUpdate, CultureInfo.InvariantCulture), "01/01/0001 00:00:00", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// The first-start flag goes to the global configuration, while the spans go to the local
        /// BELNERELConfig written by Serialize at the end.
        /// </summary>
        private void SavePSSettingsInfo()
        {
            if (IsFirstStart)
            {
                ConfigurationManager.Instance.ConfigurationSettings.ProactiveSupportConfig.IsPSFirstStart = false;
            }
            // Only the enabled flag and the two spans are written; UpdateTime in the config keeps
            // its loaded value.
            proactiveSupportConfig.Enabled = ProactiveSupportActive;
            proactiveSupportConfig.CheckSpan = ConvertTimeSpanTypeToTimeSpan(RunDiagnosticScan);
            proactiveSupportConfig.UpdateSpan = ConvertTimeSpanTypeToTimeSpan(CheckUpdateRules);

            // The click is named after the new state and labelled with the current local long date
            // and long time.
            PrivoNia.MetricService.Instance.AddButtonClick((ProactiveSupportActive) ? "RadarActived" : "RadarDisactived", DateTime.Now.ToLongDateString() + " " +
                DateTime.Now.ToLongTimeString(), "", 1, "");

            // Spans are converted back to TimeSpanType names such as Daily, so the metric receives
            // choice names rather than day counts.
            PrivoNia.MetricService.Instance.SetProactiveSupportSettings(
                proactiveSupportConfig.Enabled,
                ConverterTimeSpanToTimeSpanType(proactiveSupportConfig.CheckSpan).ToString(),
                ConverterTimeSpanToTimeSpanType(proactiveSupportConfig.UpdateSpan).ToString());

            // The config is saved first. Registration runs only when support is enabled, and
            // turning support off does nothing beyond saving the flag.
            proactiveSupportConfig.Serialize();
            if (proactiveSupportConfig.Enabled)
            {
                BELNERELManager.RegisterApplication();
            }
        }

        /// <summary>
        /// monthName holds the full invariant date and time text, which fills placeholder {0} of
        /// the localized pattern; with a null locator the result is an empty string.
        /// </summary>
        private static string GetLocalizationLastUpdate(DateTime timeLastUpdate, ILiteralStringLocator locator)
        {
            string tmpData = string.Empty;
            string monthName = Convert.ToString(timeLastUpdate, CultureInfo.InvariantCulture);

            if (locator != null)
            {
                tmpData = string.Format(CultureInfo.InvariantCulture, locator.GetStringNames("litRadarUpdateMostRecent"), monthName);
            }
            return tmpData;
        }
        #endregion
    }
}
