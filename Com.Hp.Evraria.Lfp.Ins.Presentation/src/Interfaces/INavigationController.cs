/*
 * Exposes the wizard pages only as UserControl, so view models that hold this interface switch
 * pages, open the maintenance wizard and show messages without referring to the concrete page
 * classes.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces
{
    using System.Windows.Controls;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;

    /// <summary>
    /// What the view models ask of the navigation controller: the wizard pages, the maintenance
    /// wizard and the message box.
    /// </summary>
    public interface INavigationController
    {
        UserControl DiscoveryPrintersPage { get; }

        UserControl ComponentsToInstallPage { get; }

        UserControl SelectConnectionTypePage { get; }

        UserControl InstallingComponentsPage { get; }

        UserControl FinishedInstallationPage { get; }

        UserControl FinishedPublicityPage { get; }

        UserControl MaintenanceSelectionPage { get; }

        UserControl UninstallingComponentsPage { get; }

        UserControl UpgradingComponentsPage { get; }

        UserControl FinishedSuccessUninstallationPage { get; }

        UserControl FinishedCompletedUninstallationPage { get; }

        UserControl FinishedUpgradePage { get; }

        UserControl ComponentsToUpgradePage { get; }

        UserControl StartUpgradeInstallation { get; }

        void ShowWizardMaintenanceInstallationView();

        /// <summary>
        /// Severity, buttons and the asking view model are passed as separate enum values, and the
        /// caller gets a bool back from the box.
        /// </summary>
        bool AdviceMessageBox(string message, string title, HPDIIMessageBoxType type, HPDIIButtonBoxType buttonType, HPDIIOwnerVM owner);
    }
}
