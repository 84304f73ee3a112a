/*
 * Keeps the proactive support enabled flag in step with its stored configuration. The constructor
 * loads proactiveSupportConfig and copies Enabled into proactiveSupportActive, which the view
 * binds through ProactiveSupportActive. SaveProactiveSupportActiveCommand clears the first-start
 * flag, records a metric click and writes the flag back. When the flag is on, it also registers
 * the application with BELNERELManager. InitializeObject supplies the controller that
 * ShowProactiveSupportSettings needs; without it that call does nothing.
 */
using System;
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
    public class ProactiveSupportAcceptanceVM : ViewModelBase
    {
        private string windowTitle;
        private IViewControllerRadar controller;
        /// <summary>
        /// Shared by the constructor and SaveProactiveSupportInfoActive; it is created at
        /// declaration so that Deserialize can run in the constructor.
        /// </summary>
        private BELNERELConfig proactiveSupportConfig = new BELNERELConfig();
        private RelayCommand openNavigationCommand;
        private bool proactiveSupportActive;
        private RelayCommand showProactiveSupportSettingsCommand;
        private ICommand saveProactiveSupportActiveCommand;

        ///<summary>
        /// Constructor
        ///</summary>
        public ProactiveSupportAcceptanceVM()
        {
            proactiveSupportConfig.Deserialize();
            // The view starts from the stored value, so saving an unchanged toggle writes the same
            // Enabled value back.
            proactiveSupportActive = proactiveSupportConfig.Enabled;
        }
                
        public void InitializeObject(IViewControllerRadar controllerObject)
        {
            // Until this runs, controller is null and ShowProactiveSupportSettings returns without
            // doing anything.
            controller = controllerObject;
        }

        ///<summary>
        /// This property gets the current culture selected.
        ///</summary>
        public static CultureInfo CurrentCultureSelected
        {
            get
            {
                return FuturamaConfiguration.CurrentCulture;
            }
        }

        ///<summary>
        /// This property gets the form title by taking the main window caption and appending the suffix view model specific to this view model.
        ///</summary>
        public string FormTitle
        {
            get
            {
                // The title is built on first read and cached; later reads return the same string.
                if (windowTitle == null)
                {
                    windowTitle = FormBarTitle.GetFormBarTitle("litIndexText2HelpLowerCase", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                }

                return windowTitle;
            }
        }

        ///<summary>
        /// ProactiveSupportActive property
        ///</summary>
        public bool ProactiveSupportActive
        {
            get
            {
                return proactiveSupportActive;
            }

            set
            {
                proactiveSupportActive = value;
                // Only the in-memory flag changes here; nothing is persisted until
                // SaveProactiveSupportActiveCommand runs.
                OnPropertyChanged("ProactiveSupportActive");
            }
        }

        ///<summary>
        /// Open Navigation URL command.
        ///</summary>
        public ICommand OpenNavigationCommand
        {
            get
            {
                if (openNavigationCommand == null)
                {
                    // Each execution creates a new OpenNavigationCommand and passes the command
                    // parameter to DoDisplayUrl unchanged.
                    openNavigationCommand = new RelayCommand(param => new OpenNavigationCommand().DoDisplayUrl(param));
                }

                return openNavigationCommand;
            }
        }

        ///<summary>
        ///Command for ShowProactiveSupportSettings
        ///</summary>
        public ICommand ShowProactiveSupportSettingsCommand
        {
            get
            {
                if (showProactiveSupportSettingsCommand == null)
                {
                    showProactiveSupportSettingsCommand = new RelayCommand(
                        param => ShowProactiveSupportSettings());
                }

                return showProactiveSupportSettingsCommand;
            }
        }

        /// <summary>
        ///  Show Settings proactive support window
        /// </summary>
        public void ShowProactiveSupportSettings()
        {
            if (controller != null)
            {
                // Passes the current toggle value to the settings window, even if it has not been
                // saved yet.
                controller.ShowProactiveSupportSettings(ProactiveSupportActive);
            }
        }

        ///<summary>
        /// SaveProactiveSupportActiveCommand property
        ///</summary>
        public ICommand SaveProactiveSupportActiveCommand
        {
            get
            {
                if (saveProactiveSupportActiveCommand == null)
                {
                    // The can-execute predicate always returns true, so saving is never disabled.
                    saveProactiveSupportActiveCommand = new RelayCommand
                        (param => SaveProactiveSupportInfo(), param => true);
                }

                return saveProactiveSupportActiveCommand;
            }
        }

        /// <summary>
        /// Save proactive support information (isPSFirstStart and ProactiveSupportActive)
        /// </summary>
        private void SaveProactiveSupportInfo()
        {
            // Runs first, before the metric and the write. The metric name follows the toggle, and
            // its timestamp joins the current culture's long date and long time with a space.
            ConfigurationManager.Instance.ConfigurationSettings.ProactiveSupportConfig.IsPSFirstStart = false;

            // Event associated with the activación/desactivación
            PrivoNia.MetricService.Instance.AddButtonClick(ProactiveSupportActive ? "RadarActived" : "RadarDisactived", 
                                                    DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(),
                                                    string.Empty, 
                                                    1,
                                                    string.Empty);

            // Persisting runs last, after the metric has been recorded.
            SaveProactiveSupportInfoActive();
        }

        /// <summary>
        /// Save proactive support information for active/inactive radar
        /// </summary>
        private void SaveProactiveSupportInfoActive()
        {
            // Reloads the stored values right before writing, so the write starts from what is
            // currently stored and changes only Enabled.
            proactiveSupportConfig.Deserialize();
            proactiveSupportConfig.Enabled = ProactiveSupportActive;
            proactiveSupportConfig.Serialize();
            // Registration happens only when the flag is on; turning it off only writes the flag.
            if (proactiveSupportConfig.Enabled)
            {
                BELNERELManager.RegisterApplication();
            }
        }
    }
}
