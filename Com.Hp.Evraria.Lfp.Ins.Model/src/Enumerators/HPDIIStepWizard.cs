namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// HPDII steps wizard end user actions.
    /// </summary>
    public enum HPDIIStepWizard
    {
        /// <summary>
        /// Unknowk step.
        /// </summary>
        Unknown,

        /// <summary>
        /// Selection options screen with action 1
        /// </summary>
        MISelectionOptionsStep1,

        /// <summary>
        /// Selection options screen with action 2
        /// </summary>
        MISelectionOptionsStep2,

        /// <summary>
        /// Select connection type screen.
        /// </summary>
        MISelectConnectionTypeStep1,

        /// <summary>
        /// Search printers screen with action 1
        /// </summary>
        MIDiscoveryPrintersStep1,

        /// <summary>
        /// Search printers screen with action 2
        /// </summary>
        MIDiscoveryPrintersStep2,

        /// <summary>
        /// Delete options selection screen.
        /// </summary>
        MIDeleteOptionsSelected,

        /// <summary>
        /// Select apps to install with action 1
        /// </summary>
        MIAppsToInstallStep1,

        /// <summary>
        /// Select apps to install with action 2
        /// </summary>
        MIAppsToInstallStep2,

        /// <summary>
        /// Components to install selection screen with action 1
        /// </summary>
        MIComponentsToInstallStep1,

        /// <summary>
        /// Components to install selection screen with action 2
        /// </summary>
        MIComponentsToInstallStep2,

        /// <summary>
        /// Install components screen with action 1
        /// </summary>
        MIInstallingComponentsStep1,

        /// <summary>
        /// Finished instalation screen with action 1
        /// </summary>
        MIFinishedInstallationStep1,

        /// <summary>
        /// Discover printer by Ip address screen with action 1
        /// </summary>
        MIDiscoveryOnePrinterByIpStep1,

        /// <summary>
        /// Discover printer by Ip address screen with action 2
        /// </summary>
        MIDiscoveryOnePrinterByIpStep2,

        /// <summary>
        /// Discoverin printers screen with action from help me choose
        /// </summary>
        MIDiscoveryPrintersFromHelpMeStep1,

        /// <summary>
        /// Search printer not find network printers screen with action 1
        /// </summary>
        MIDiscoveryPrintersFailed,

        /// <summary>
        /// Search printers screen with action 1
        /// </summary>
        FIDiscoveryPrintersStep1,

        /// <summary>
        /// Search printers screen with action 2
        /// </summary>
        FIDiscoveryPrintersStep2,

        /// <summary>
        /// Search printer not find network printers screen
        /// </summary>
        FIDiscoveryPrintersFailed,

        /// <summary>
        /// Components to install selection screen with action 1
        /// </summary>
        FIComponentsToInstallStep1,

        /// <summary>
        /// Components to install selection screen with action 2
        /// </summary>
        FIComponentsToInstallStep2,

        /// <summary>
        /// Select connection type screen.
        /// </summary>
        FISelectConnectionTypeStep1,

        /// <summary>
        /// Discover printer screen with action 1
        /// </summary>
        FIDiscoveryOnePrinterByIpStep1,

        /// <summary>
        /// Discover printer screen with action 2
        /// </summary>
        FIDiscoveryOnePrinterByIpStep2,

        /// <summary>
        /// Discoverin printers screen with action from help me choose
        /// </summary>
        FIDiscoveryPrintersFromHelpMeStep1,

        /// <summary>
        /// Screen to Install components with action 1
        /// </summary>
        FIInstallingComponentsStep1,

        /// <summary>
        /// Finished instalation screen with action 1
        /// </summary>
        FIFinishedInstallationStep1,

        /// <summary>
        /// Finished publicity screen
        /// </summary>
        FIFinishedPublicityStep,

        /// <summary>
        /// Screen to uninstall components with action 1
        /// </summary>
        MIUninstallingStep1,

        /// <summary>
        /// Screen to uninstall components with action 2
        /// </summary>
        MIUninstallingStep2,

        /// <summary>
        /// End of uninstallation.
        /// </summary>
        MIFinishedUninstallation,

        /// <summary>
        /// End of uninstallation with error.
        /// </summary>
        MIFinishedErrorUninstallation,

        /// <summary>
        /// Setup Upgrade Step 1
        /// </summary>
        UIStartUpgradeStep1,

        /// <summary>
        /// Components to Upgrade selection screen Step 1
        /// </summary>
        UIComponentsToUpgradeStep1,

        /// <summary>
        /// Components to Upgrade selection screen with action 2
        /// </summary>
        UIComponentsToUpgradeStep2,

        /// <summary>
        /// Screen to Upgrade components with Step 1
        /// </summary>
        UIUpgradingComponentsStep1,

        /// <summary>
        /// Finished Upgrade screen with action 1
        /// </summary>
        UIFinishedUpgradeStep1,

        // The steps of the presentation layer's wizards.
        AppsToInstallPage,
        AppsToInstallSelectedPage,
        ComponentsToInstallPage,
        ComponentsToInstallSelectedPage,
        ComponentsToUpgradePage,
        DiscoverPrintersFirstView,
        DiscoverPrintersSecondView,
        DiscoveryPrinterIPHNPage,
        DiscoveryPrinterPage,
        DiscoveryPrintersPage,
        EnterPrinterIPPage,
        FinishFirstView,
        FinishPage,
        FinishPageUpgrade,
        FinishSecondView,
        FinishedInstallationPage,
        FirstPageUpgrade,
        FoundThePrinterByIPFirstView,
        FoundThePrinterByIPSecondView,
        InstallFirstView,
        InstallingComponentsPage,
        MaintenanceSelectionPage,
        MaintenanceSelectionSoftwareOptionPage,
        NewInstallationViewStepOne,
        NewInstallationViewStepTwo,
        SelectConnectionTypePage,
        SelectConnectionTypeView,
        SelectPrinterIPHNPage,
        SelectPrinterPage,
        ThirdView,
        UnInstallConfirmationSelectedVM,
        UninstallSelectedPage,
        UninstallationFinishSuccessful,
        UninstallationFinishUnsuccessful,
        UninstallingComponentsPage,
        UpgradingComponentsPage
    }
}
