namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// The Class is used to Manage the proactive support to Decline the recommendation.
    /// </summary>
    public class ProactiveSupportRecommendationInfoVM : ViewModelBase
    {
        #region privatedata

        /// <summary>
        /// Represent an action recommendation.
        /// </summary>
        private bool action;

        /// <summary>
        /// Represent an instance of the device controller.
        /// </summary>
        private IViewControllerRadar controller;

        /// <summary>
        /// Represent an instance of the command to decline the recommendation.
        /// </summary>
        private RelayCommand declineRecommendationCommand;

        /// <summary>
        /// Represent an instance of the command to open the apply solution window.
        /// </summary>
        private RelayCommand openApplySolutionWindowCommand;

        /// <summary>
        /// Represent a device recommendation's title.
        /// </summary>
        private string deviceRecommendationTitle = string.Empty;

        /// <summary>
        /// Represent an instance of the literal locator to obtain the current locale.
        /// </summary>
        private ILiteralStringLocator locator;

        /// <summary>
        /// Represent an instance of the command to open url.
        /// </summary>
        private RelayCommand openUrlInWebBrowserCommand;

        /// <summary>
        /// Represent an instance of the manager object to access to proactive support methods.
        /// </summary>
        private BELNERELManager radarManager;

        /// <summary>
        /// Internal value.
        /// </summary>
        private bool urgent;

        /// <summary>
        /// Represent an instance of the localized view window title.
        /// </summary>
        private string windowTitle;

        /// <summary>
        /// Represent an instance of the recommendation's content.
        /// </summary>
        private IList<BELNERELParagraph> internalRecommendationInfo = new List<BELNERELParagraph>();

        /// <summary>
        /// Internal value which contains the recommendation's solution id.
        /// </summary>
        private string solutionId = string.Empty;
        #endregion

        /// <summary>
        /// Initializes a new instance of the ProactiveSupportRecommendationInfoVM class.
        /// </summary>
        /// <param name="controller">
        ///  Controller object.
        /// </param>
        /// <param name="solutionId">
        /// Recommendation's solution id.
        /// </param>
        public ProactiveSupportRecommendationInfoVM(IViewControllerRadar controller, string solutionId)
        {
            // This constructor reads the recommendation while the object is being built and throws
            // ArgumentException when the id has no prescription.
            this.locator = ServiceLocator.GetService<ILiteralStringLocator>();
            this.radarManager = new BELNERELManager();

            this.controller = controller;
            // The manager has to be created before this call. Otherwise FillRecommendationInfo
            // does nothing and the object stays empty.
            this.FillRecommendationInfo(solutionId);
        }

        /// <summary>
        /// Initializes a new instance of the ProactiveSupportRecommendationInfoVM class.
        /// </summary>
        /// <param name="locator">
        ///  Literal String Locator object.
        /// </param>
        protected ProactiveSupportRecommendationInfoVM(ILiteralStringLocator locator)
        {
            // This constructor leaves the controller and the manager null and loads no
            // recommendation, so decline and apply only log an error or do nothing.
            this.locator = locator;
        }

        #region publicatributes

        /// <summary>
        /// Gets a value indicating whether action.
        /// </summary>
        public bool Action
        {
            get
            {
                return this.action;
            }

            protected set
            {
                this.action = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether close button is visible.
        /// </summary>
        public static bool ModalWindowCloseButtonVisibility
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a command to decline button.
        /// </summary>
        public ICommand DeclineRecommendationCommand
        {
            get
            {
                if (this.declineRecommendationCommand == null)
                {
                    this.declineRecommendationCommand = new RelayCommand(
                        param => this.DeclineRecommendation());
                }

                return this.declineRecommendationCommand;
            }
        }

        /// <summary>
        /// Gets a command to ask for open a new window.
        /// </summary>
        public ICommand OpenApplySolutionWindowCommand
        {
            get
            {
                if (this.openApplySolutionWindowCommand == null)
                {
                    this.openApplySolutionWindowCommand = new RelayCommand(
                        param => this.ShowProactiveSupportApplySolutionWindow());
                }

                return this.openApplySolutionWindowCommand;
            }
        }

        /// <summary>
        /// Gets a device recommendation's title.
        /// </summary>
        public string DeviceRecommendationTitle
        {
            get
            {
                return this.deviceRecommendationTitle;
            }

            protected set
            {
                this.deviceRecommendationTitle = value;
            }
        }

        /// <summary>
        /// Gets a view window's title.
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (this.windowTitle == null)
                {
                    // When there is no locator, the application name is used as the title.
                    this.windowTitle = this.locator != null ? FormBarTitle.GetFormBarTitle(
                                                                  "litIndexText2HelpLowerCase",
                                                                  this.locator,
                                                                  false) : ConfigurationManager.ApplicationName;
                }

                return this.windowTitle;
            }
        }

        /// <summary>
        /// Gets a command to open url.
        /// </summary>
        public ICommand OpenUrlInWebBrowserCommand
        {
            get
            {
                if (this.openUrlInWebBrowserCommand == null)
                {
                    this.openUrlInWebBrowserCommand = new RelayCommand(
                        param => new OpenNavigationCommand().DoDisplayUrl(param));
                }

                return this.openUrlInWebBrowserCommand;
            }
        }

        /// <summary>
        /// Gets a recommendation's information.
        /// </summary>
        public IList<BELNERELParagraph> RecommendationInfo
        {
            get
            {
                return this.internalRecommendationInfo;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the recommendation is urgent.
        /// </summary>
        public bool Urgent
        {
            get
            {
                return this.urgent;
            }

            protected set
            {
                this.urgent = value;
            }
        }
        #endregion

        /// <summary>
        /// Method to open the apply solution window if controller instance is initialized.
        /// </summary>
        private void ShowProactiveSupportApplySolutionWindow()
        {
            if (this.controller != null)
            {
                // solutionId is empty unless FillRecommendationInfo found a matching prescription.
                this.controller.ShowProactiveSupportApplySolutionWindow(this.solutionId);
            }
        }
        #region genericMethods

        /// <summary>
        /// Method that shows a warning message to confirm that the user wants decline this recommendation.
        /// </summary>
        /// <returns>
        /// True if the user wants decline the recommendation, false otherwise.
        /// </returns>
        protected bool CanDeclineRecommendation()
        {
            // With no controller the result defaults to true, so the decline goes ahead without
            // asking the user.
            bool result = true;

            if (this.controller != null)
            {
                // The first text is a format string with {0} as the solution id. Two carriage
                // returns separate it from the second text.
                string questionMessage = string.Format(CultureInfo.InvariantCulture, this.locator.GetStringNames("litRadarDeclinedConfirmSelectionText1"), this.solutionId);
                questionMessage += "\r";
                questionMessage += "\r";
                questionMessage += this.locator.GetStringNames("litRadarDeclinedConfirmSelectionText2");

                result = this.controller.AdviceMessageBox(
                                              questionMessage,
                                              ConfigurationManager.ApplicationName,
                                              WindowSeverity.Warning,
                                              ButtonType.YesNo,
                                              MessageBoxView.Default);
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("View controller is null.");
            }

            return result;
        }

        /// <summary>
        /// Method that execute the recommendation's decline operation.
        /// </summary>
        protected void DeclineRecommendation()
        {
            // The decline is done only after the user confirms it. A failure from the manager is
            // only logged, and the user sees no message.
            if (this.radarManager != null)
            {
                if (this.CanDeclineRecommendation())
                {
                    // Passing false to EnablePrescription disables the prescription, and that is
                    // how a decline is recorded.
                    BELNERELError result = this.radarManager.EnablePrescription(
                                                         this.solutionId,
                                                          false);
                    if (result != BELNERELError.Success)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("Radar manager can not decline the recommendation.");
                    }
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("Radar manager is null.");
            }
        }

        /// <summary>
        /// Method that fills the recommendation's information.
        /// </summary>
        /// <param name="solutionIdToManage">
        /// Recommendation's solution id
        /// </param>
        protected void FillRecommendationInfo(string solutionIdToManage)
        {
            // With no manager the call does nothing, so the fields keep their defaults and no
            // exception is thrown.
            if (this.radarManager != null)
            {
                BELNERELPrescription prescriptionToManage = this.SearchPrescription(solutionIdToManage);

                if (prescriptionToManage != null)
                {
                    // The id is stored only after a match is found, so an unknown id leaves
                    // solutionId empty.
                    this.solutionId = solutionIdToManage;
                    this.deviceRecommendationTitle = this.MakeDeviceRecommendationTitle(prescriptionToManage);
                    // Only Critical counts as urgent. Every other severity gives false.
                    this.urgent = prescriptionToManage.Severity == BELNERELSeverity.Critical;
                    this.action = prescriptionToManage.Action;
                    // This replaces the empty list set at construction with the list from the
                    // manager.
                    this.internalRecommendationInfo = this.radarManager.GetPrescriptionContents(solutionIdToManage);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Fatal("The solutionId value has not any recommendation associated.");
                    throw new ArgumentException("The solutionId value has not any recommendation associated.");
                }
            }
        }

        /// <summary>
        /// Method to generate a device recommendation's title.
        /// </summary>
        /// <param name="prescription">
        /// Represent the prescription to manage
        /// </param>
        /// <returns>
        /// A text which represent the device recommendation's title.
        /// </returns>
        protected string MakeDeviceRecommendationTitle(BELNERELPrescription prescription)
        {
            // This English text is kept only when the locator is null and the prescription has no
            // device. Otherwise the localized text or the "Model: Title" form is used.
            string result = "Printing System";
            if (prescription != null && prescription.Device != null)
            {
                // Example: a device model "X" and a title "Y" give "X: Y".
                result = prescription.Device.Model + ": " + prescription.Title;
            }
            else if (this.locator != null)
            {
                result = this.locator.GetStringNames("litPrintingSystemLowerCase");
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("Locator and device are invalid");
            }

            return result;
        }

        /// <summary>
        /// Method that searches a prescription by solution id.
        /// </summary>
        /// <param name="solutionIdToManage">
        /// Solution id to find
        /// </param>
        /// <returns>
        /// Null if the prescription doesn't exist, a reference to prescription if it exists.
        /// </returns>
        protected BELNERELPrescription SearchPrescription(string solutionIdToManage)
        {
            BELNERELPrescription result = null;

            // The first match by exact, case-sensitive string comparison wins. A null id matches
            // only a prescription whose SolutionId is also null.
            foreach (BELNERELPrescription item in this.radarManager.Prescriptions)
            {
                if (item.SolutionId == solutionIdToManage)
                {
                    result = item;
                    break;
                }
            }

            return result;
        }
        #endregion
    }
}
