namespace Com.Hp.Evraria.Lfp.Pu.Axl.Services
{
    using System.Diagnostics.CodeAnalysis;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

    /// <summary>
    /// This interface represents all objects that will provide access to cryptography services.
    /// </summary>
    public interface ICryptographyService
    {
        /// <summary>
        /// The main seed for all printers.
        /// </summary>
        void InitializeSeed();

        /// <summary>
        /// Encrypts the specified original to an encrypted string.
        /// </summary>
        /// <param name="original">The original.</param>
        /// <returns>The encrypted string.</returns>
        string Encrypt(string original);

        /// <summary>
        /// Decrypts the specified encrypted.
        /// </summary>
        /// <param name="encrypted">The encrypted string.</param>
        /// <returns>The original unencrypted string.</returns>
        string Decrypt(string encrypted);
    }

    /// <summary>
    /// This interface defines the methods used to locate names for literal strings.
    /// </summary>
    public interface ILiteralStringLocator
    {
        /// <summary>
        /// A string composed of methods that should be called, delimited by comma. The final default value must be null.
        /// These methods are used to return ResourceDictionary.
        /// </summary>
        string GetStringNames(string idValue);
    }

    /// <summary>
    /// Interface represents a "Controller" in MVC.  It will provide all business logic to
    /// adjust the ViewModel base on the various events happening.  Only the View will have
    /// a link to this because ViewModel doesn't care who adjusts it.
    /// </summary>
    public interface IViewController
    {
        /// <summary>
        /// Gets the whitelist of properties for Logging Assert Exceptions from the SDK
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It must return an array of strings.")]
        string[] Whitelist { get; }

        /// <summary>
        /// Gets the configuration level of the log from the SDK
        /// </summary>
        string ConfigurationLevelLogSdk { get; }

        /// <summary>
        /// Opens a dialog box showing the current print disabled reasons.
        /// </summary>
        void ShowPdsa();

        /// <summary>
        /// Opens a dialog box showing the current alert settings.
        /// </summary>
        void ShowAlertSettings();

        /// <summary>
        /// Opens a dialog box showing the help.
        /// </summary>
        /// <param name="sectionHelp">Section from which we call the help.</param>
        void ShowHelp(SectionHelpType sectionHelp);

        /// <summary>
        /// Opens a dialog box showing the help subject related with the alert information.
        /// </summary>
        void ShowHelpAlerts();

        /// <summary>
        /// Opens a dialog box showing the about.
        /// </summary>
        void ShowAbout();

        /// <summary>
        /// Opens a dialog box showing firmware upgrade.
        /// </summary>
        void ShowFirmwareUpgrade();

        /// <summary>
        /// Shows the wizard steps.
        /// </summary>
        /// <param name="parameter">The wizard type.</param>
        /// <param name="device">The device wizard will apply to.</param>
        void ShowWizardSteps(WizardType parameter, PrinterVM device);

        /// <summary>
        /// It is used for us add printers process.
        /// It does not have any extra parameter because to add a printer, you do not have a printer in the application.
        /// </summary>
        void AddPrinterShowWizardSteps();

        /// <summary>
        /// Shows the wizard steps to unpair a printer.
        /// </summary>
        /// <param name="device">The device to unpair.</param>
        void DeletePrinterShowWizardSteps(PrinterVM device);

        /// <summary>
        /// Shows this window. This will be shown always in the application.
        /// </summary>
        /// <param name="currentPrinter">The currently selected printer.</param>
        /// <param name="firmwareUpgradeFileName">File to launch by help link with information about firmware hotfix and the current file we need to launch.</param>
        void ShowFWUpgrade(PrinterVM currentPrinter, string firmwareUpgradeFileName);
                
        /// <summary>
        /// Shows all pending alerts in a window. Closes this window from control, not from the view model.
        /// </summary>
        void ShowAlertWindow();
        
        /// <summary>
        /// Shows all information about a push update process.
        /// </summary>
        /// <param name="updateInfo"> Parsed update information </param>
        void ShowAutoUpdateWindow(ParsedUpdateInformation updateInfo);

        /// <summary>
        /// Opens an advice message.
        /// </summary>
        /// <param name="message">Message to show.</param>
        /// <param name="title">Title of the window.</param>
        /// <param name="type">Signaling image to be shown.</param>
        /// <param name="buttonType">Ok or YesNo button.</param>
        /// <param name="ownerView">Message box with other configuration.</param>
        /// <returns>True, if user answers true (unused when OK box).</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "This default parameter is necessary.")]
        bool AdviceMessageBox(string message, string title, WindowSeverity type, ButtonType buttonType, MessageBoxView ownerView = MessageBoxView.Default);

        /// <summary>
        /// Opens an advice message.
        /// </summary>
        /// <param name="windowTitle">Title of the window.</param>
        /// <param name="title">Title to show.</param>
        /// <param name="message">Message to show.</param>
        /// <param name="description">Second message to show.</param>
        /// <param name="type">Signaling image to be shown.</param>
        /// <param name="buttonType">Ok or YesNo button.</param>
        /// <returns>True, if user answers true (unused when OK box).</returns>
        bool AdviceProgressBar(string windowTitle, string title, string message, string description, WindowSeverity type, ButtonType buttonType);


        /// <summary>
        /// Closes the application.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#", Justification = "It is necessary the value in another view model different where the user has selected.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "5#", Justification = "It is necessary the value in another view model different where the user has selected.")]
        void CloseApplication();

        /// <summary>
        /// Restarts the application.
        /// </summary>
        void RestartApplication();

        /// <summary>
        /// Shows paper properties.
        /// </summary>
        /// <param name="confWindow">ConfigurationWindow type.</param>
        void ShowPaperProperties(HPCCViewType confWindow);

        /// <summary>
        /// Shows the synchronize papers process.
        /// </summary>
        void ShowSynchronizePapersProcess();

        /// <summary>
        /// Shows the profile management window.
        /// </summary>
        /// <param name="confWindow">ConfigurationWindow type.</param>
        void ShowProfileManagement(HPCCViewType confWindow);

        /// <summary>
        /// Shows paper calibration process.
        /// </summary>
        void ShowPaperCalibration();

        /// <summary>
        /// Shows the ColorCenter wizard.
        /// </summary>
        /// <param name="currentSelectedPaperId">The current selected paper id.</param>
        /// <param name="selectWizard">The select wizard.</param>
        void ShowColorCenterWizard(string currentSelectedPaperId, HPCCSelectStepWizard selectWizard);

        /// <summary>
        /// Show wake up process.
        /// </summary>
        /// <param name="openWindow">Which WPF page launch from wakeup process.</param>
        void ShowWakeupProcess(NextWakeupWindow openWindow);

        /// <summary>
        /// Shows the job center.
        /// </summary>
        void ShowJobCenterWebBrowser();

        /// <summary>
        /// Hides the job center.
        /// </summary>
        void HiddenJobCenterWebBrowser();

        /// <summary>
        /// Launches a new ticket in the job center.
        /// </summary>
        void LaunchNewJobCenterPage();
    }
    
    /// <summary>
    /// Interface represents a "Controller" in MVC.  It will provide all business logic to
    /// adjust the ViewModel base on the various events happening.  Only the View will have
    /// a link to this because ViewModel doesn't care who adjusts it.
    /// </summary>
    public interface IViewControllerRadar
    {
        /// <summary>
        /// Gets the whitelist of properties for Logging Assert Exceptions from the SDK
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It must return an array of strings.")]
        string[] Whitelist { get; }

        /// <summary>
        /// Gets the configuration level of the log from the SDK
        /// </summary>
        string ConfigurationLevelLogSdk { get; }

        /// <summary>
        /// Shows the content improvement program page.
        /// </summary>
        void ShowCip();

        /// <summary>
        /// Shows the content improvement program statements page.
        /// </summary>
        void ShowCipStatements();

        /// <summary>
        /// Shows the page where the user accepts the radar windows service installation.
        /// </summary>
        void ShowProactiveSupportAcceptance();
        
        /// <summary>
        /// Shows the page where the user can select and deselect its preferences concerning the service configuration.
        /// </summary>
        /// <param name="isRadarActive">if set to <c>true</c> the Radar status is "Active".</param>
        void ShowProactiveSupportSettings(bool? isRadarActive);

        /// <summary>
        /// Shows the page where the user can find details about a selected alert.
        /// </summary>
        /// <param name="solutionId">The solution id.</param>
        void ShowProactiveSupportRecommendationInfo(string solutionId);

        /// <summary>
        /// Shows the page where the status of download rules is displayed to the user.
        /// </summary>
        void ShowProactiveSupportDownloadRulesWindow();
        
        /// <summary>
        /// Shows the page where the status of downloading and applying the rules of an accepted solution is displayed to the user.
        /// </summary>
        /// <param name="solutionId">The solution id.</param>
        void ShowProactiveSupportApplySolutionWindow(string solutionId);

        /// <summary>
        /// Shows the page where the status of scanning by the rules is displayed to the user.
        /// </summary>
        void ShowProactiveSupportScanRules();

        /// <summary>
        /// Shows the page where a fail in scanning by the rules is displayed to the user.
        /// </summary>
        void ShowProactiveSupportScanRulesFailed();

        /// <summary>
        /// Shows the page where the user can decide wether to view the previously declined recommendations.
        /// </summary>
        void ShowProactiveSupportDeclinedRecommendations();

        /// <summary>
        /// Opens a dialog box showing the current alert settings.
        /// </summary>
        void ShowAlertSettings();

        /// <summary>
        /// Opens a dialog box showing the help.
        /// </summary>
        /// <param name="sectionHelp">Section from which we call the help.</param>
        void ShowHelp(SectionHelpType sectionHelp);

        /// <summary>
        /// Opens a dialog box showing the help subject related with the alert information.
        /// </summary>
        void ShowHelpAlerts();

        /// <summary>
        /// Opens a dialog box showing the about.
        /// </summary>
        void ShowAbout();

        /// <summary>
        /// Shows the wizard steps.
        /// </summary>
        /// <param name="parameter">The wizard type.</param>
        /// <param name="device">The device wizard will apply to.</param>
        void ShowWizardSteps(WizardType parameter, PrinterVM device);

        /// <summary>
        /// It is used for us add printers process.
        /// It does not have any extra parameter because to add a printer, you do not have a printer in the application.
        /// </summary>
        void AddPrinterShowWizardSteps();

        /// <summary>
        /// Shows the wizard steps to unpair a printer.
        /// </summary>
        /// <param name="device">The device to unpair.</param>
        void DeletePrinterShowWizardSteps(PrinterVM device);

        /// <summary>
        /// Shows this window. This will be shown always in the application.
        /// </summary>
        /// <param name="currentPrinter">The currently selected printer.</param>
        /// <param name="firmwareUpgradeFileName">File to launch by help link with information about firmware hotfix and the current file we need to launch.</param>
        void ShowFWUpgrade(PrinterVM currentPrinter, string firmwareUpgradeFileName);

        /// <summary>
        /// Shows all pending alerts in a window. Closes this window from control, not from the view model.
        /// </summary>
        void ShowAlertWindow();

        /// <summary>
        /// Shows all information about a push update process.
        /// </summary>
        /// <param name="updateInfo"> Parsed update information </param>
        void ShowAutoUpdateWindow(ParsedUpdateInformation updateInfo);

        /// <summary>
        /// Opens an advice message.
        /// </summary>
        /// <param name="message">Message to show.</param>
        /// <param name="title">Title of the window.</param>
        /// <param name="type">Signaling image to be shown.</param>
        /// <param name="buttonType">Ok or YesNo button.</param>
        /// <param name="ownerView">Message box with other configuration.</param>
        /// <returns>True, if user answers true (unused when OK box).</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "This default parameter is necessary.")]
        bool AdviceMessageBox(string message, string title, WindowSeverity type, ButtonType buttonType, MessageBoxView ownerView = MessageBoxView.Default);

        /// <summary>
        /// Opens an advice message.
        /// </summary>
        /// <param name="windowTitle">Title of the window.</param>
        /// <param name="title">Title to show.</param>
        /// <param name="message">Message to show.</param>
        /// <param name="description">Second message to show.</param>
        /// <param name="type">Signaling image to be shown.</param>
        /// <param name="buttonType">Ok or YesNo button.</param>
        /// <returns>True, if user answers yes(true) in YesNo button (if user chooses Cancel value, should be false).</returns>
        bool AdviceProgressBar(string windowTitle, string title, string message, string description, WindowSeverity type, ButtonType buttonType);

        /// <summary>
        /// Opens an advice message with a input asking to users.
        /// </summary>
        /// <param name="message">Message to show.</param>
        /// <param name="title">Title of the window.</param>
        /// <param name="type">Signaling image to be shown.</param>
        /// <param name="inputType">The selected InputBox Type.</param>
        /// <param name="textSelectedByUser">If user answer true, this data contains information written in the windows.</param>
        /// <returns>True, if user answers true (Ok, Yes buttons; false, if id contains Cancel button.).</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#", Justification = "It is necessary the value in another view model different where the user has selected.")]
        bool InputBox(string message, string title, WindowSeverity type, InputType inputType, ref string textSelectedByUser);

        /// <summary>
        /// Opens an advice message with a input combo box asking to users.
        /// </summary>
        /// <param name="message">Message to show.</param>
        /// <param name="title">Title of the window.</param>
        /// <param name="type">Signaling image to be shown.</param>
        /// <param name="inputType">The selected InputBox Type.</param>
        /// <param name="options">The options of the combo box to show.</param>
        /// <param name="textSelectedByUser">If user answer true, this data contains information written in the windows.</param>
        /// <returns>True, if user answers true (Ok, Yes buttons; false, if id contains Cancel button.).</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "5#", Justification = "It is necessary the value in another view model different where the user has selected.")]
        bool InputBox(string message, string title, WindowSeverity type, InputType inputType, System.Collections.ObjectModel.ObservableCollection<BELNERELPromptOption> options, ref string textSelectedByUser);

        /// <summary>
        /// Closes the application.
        /// </summary>
        void CloseApplication();

        /// <summary>
        /// Restarts the application.
        /// </summary>
        void RestartApplication();

        /// <summary>
        /// Shows paper properties.
        /// </summary>
        /// <param name="confWindow">ConfigurationWindow type.</param>
        void ShowPaperProperties(HPCCViewType confWindow);

        /// <summary>
        /// Shows the synchronize papers process.
        /// </summary>
        void ShowSynchronizePapersProcess();

        /// <summary>
        /// Shows the profile management window.
        /// </summary>
        /// <param name="confWindow">ConfigurationWindow type.</param>
        void ShowProfileManagement(HPCCViewType confWindow);

        /// <summary>
        /// Shows paper calibration process.
        /// </summary>
        void ShowPaperCalibration();

        /// <summary>
        /// Shows the ColorCenter wizard.
        /// </summary>
        /// <param name="currentSelectedPaperId">The current selected paper id.</param>
        /// <param name="selectWizard">The select wizard.</param>
        void ShowColorCenterWizard(string currentSelectedPaperId, HPCCSelectStepWizard selectWizard);

        /// <summary>
        /// Show wake up process.
        /// </summary>
        /// <param name="openWindow">Which WPF page launch from wakeup process.</param>
        void ShowWakeupProcess(NextWakeupWindow openWindow);

        /// <summary>
        /// Shows the job center.
        /// </summary>
        void ShowJobCenterWebBrowser();

        /// <summary>
        /// Hides the job center.
        /// </summary>
        void HiddenJobCenterWebBrowser();

        /// <summary>
        /// Launches a new ticket in the job center.
        /// </summary>
        void LaunchNewJobCenterPage();
    }

}

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// Difference type of steps in ColorCenter wizards.
    /// </summary>
    public enum HPCCPPSelectChangePaperStepWizard
    {
        /// <summary>
        /// unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// ChangePaperPropertiesStepShowProperties.
        /// </summary>
        ChangePaperPropertiesStepShowProperties,

        /// <summary>
        /// ChangePaperPropertiesStepSavedSuccessfully.
        /// </summary>
        ChangePaperPropertiesStepSavedSuccessfully,

        /// <summary>
        /// ChangePaperPropertiesStepSavedError.
        /// </summary>
        ChangePaperPropertiesStepSavedError,

        /// <summary>
        /// PaperPresetManagementStepShowProperties.
        /// </summary>
        PaperPresetManagementStepShowProperties,

        /// <summary>
        /// CreatePaperPresetStepRequestPaperName.
        /// </summary>
        CreatePaperPresetStepRequestPaperName,

        /// <summary>
        /// CreatePaperPresetStepPaperCreatedSuccessfully.
        /// </summary>
        CreatePaperPresetStepPaperCreatedSuccessfully,

        /// <summary>
        /// CreatePaperPresetStepPaperCreatingError.
        /// </summary>
        CreatePaperPresetStepPaperCreatingError,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// CreatePaperPresetStepProfileQuestion.
        /// </summary>
        CreatePaperPresetStepProfileQuestion,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// CreatePaperPresetStepAdvicePaperNotLoaded.
        /// </summary>
        CreatePaperPresetStepAdvicePaperNotLoaded,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// CreatePaperPresetStepSecondAdvicePaperNotLoaded.
        /// </summary>
        CreatePaperPresetStepSecondAdvicePaperNotLoaded,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// CreatePaperPresetStepCheckingPaperLoaded.
        /// </summary>
        CreatePaperPresetStepCheckingPaperLoaded,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// CreatePaperPresetStepCheckingPaperLoadedFinished.
        /// </summary>
        CreatePaperPresetStepCheckingPaperLoadedFinished,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// LaunchCreatePaperPreset.
        /// </summary>
        LaunchCreatePaperPreset,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// LaunchSavePaperProperties.
        /// </summary>
        LaunchSavePaperProperties,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// LaunchResetPaperProperties.
        /// </summary>
        LaunchResetPaperProperties,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// LaunchExportIccProfileGlossEnhancerOn.
        /// </summary>
        LaunchExportIccProfileGlossEnhancerOn,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// LaunchExportIccProfileGlossEnhancerOff.
        /// </summary>
        LaunchExportIccProfileGlossEnhancerOff,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// LaunchUpdatePaper.
        /// </summary>
        LaunchUpdatePaper,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// ResetPaperPropertiesStepSavedSuccessfully.
        /// </summary>
        ResetPaperPropertiesStepSavedSuccessfully,

        /// <summary>
        /// This line is used for ColorCenter System Wizard.
        /// ResetPaperPropertiesStepSavedError.
        /// </summary>
        ResetPaperPropertiesStepSavedError,

        /// <summary>
        /// This line is used for ColorCenter To Know if paper loaded has finished with print.
        /// CreatePaperPresetStepCheckingPaperLoadedFinishedIsLoaded.
        /// </summary>
        CreatePaperPresetStepCheckingPaperLoadedFinishedIsLoaded
    }
}
