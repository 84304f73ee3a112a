/*
 * Opens and tracks the installer's windows: one of three wizard windows (first install,
 * maintenance, upgrade), the modal error and lower installation dialogs, and modal message boxes.
 * Each wizard method builds its own set of page controls and passes the controller to a new wizard
 * view model. It then binds every page and the window to that one view model, shows the window,
 * and disposes the view model when the window closes. The page fields are shared by modes, so the
 * page properties return whichever pages were built last. Message boxes always open on the
 * controller's dispatcher thread and report the user's answer as a bool.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Views;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Controllers
{
    /// <summary>
    /// Deriving from DispatcherObject ties the controller to the thread that creates it.
    /// AdviceMessageBox uses that Dispatcher to run its dialogs on this thread, even when it is
    /// called from a worker thread.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
     Justification = "It is not neccessary to implement disposable.")]
    public class NavigationController : DispatcherObject, INavigationController
    {
        #region FIELDS

        /// <summary>
        /// The error and lower dialogs are recreated on every call, so these fields hold only the
        /// most recent window.
        /// </summary>
        private ErrorInstallationView errorInstallationView;

        private LowerInstallationView lowerInstallationView;

        /// <summary>
        /// Each field is non-null once the matching Show method has run. The Show methods use it to
        /// build each wizard window only on their first call and otherwise just focus it, and
        /// OpenMessageBox uses it as a dialog owner.
        /// </summary>
        private WizardFirstInstallationView wizardFirstInstallationView;
        private WizardMaintenanceInstallationView wizardMaintenanceInstallationView;
        private WizardUpgradeInstallationView wizardUpgradeInstallationView;

        #region Integrated Installer Pages

        /// <summary>
        /// The first-install and maintenance wizards both assign the discovery, components,
        /// connection, installing and finished pages, so whichever of them runs later replaces the
        /// earlier pages in these fields.
        /// </summary>
        private DiscoveryPrintersPage discoveryPrintersPage;
        private ComponentsToInstallPage componentsToInstallPage;
        private SelectConnectionTypePage selectConnectionTypePage;
        private InstallingComponentsPage installingComponentsPage;
        private FinishedInstallationPage finishedInstallationPage;
        private FinishedPublicityPage finishedPublicityPage;

        // Maintenance Pages
        private MaintenanceSelectionPage maintenanceSelectionPage;

        private UninstallingComponentsPage uninstallingComponentsPage;
        private FinishedSuccessUninstallationPage finishedSuccessUninstallationPage;
        private FinishedCompletedUninstallationPage finishedCompletedUninstallationPage;

        // Upgrade Pages
        private ComponentsToUpgradePage componentsToUpgradePage;
        private StartUpgradeInstallation startUpgradeInstallation;
        private UpgradingComponentsPage upgradingComponentsPage;
        private FinishedUpgradePage finishedUpgradePage;

        #endregion

        /// <summary>
        /// One message box view model is reused for every AdviceMessageBox call. Each call reloads
        /// its text and buttons, then reads its Yes or Ok flag after the dialog closes.
        /// </summary>
        private InstallerMessageBoxVM viewModelMessageBox = new InstallerMessageBoxVM();

        #endregion

        #region PROPERTIES

        #region ComponentsPages

        /// <summary>
        /// Each page property returns null until the Show method of a mode that uses that page has
        /// run. The properties expose the pages only as UserControl.
        /// </summary>
        public System.Windows.Controls.UserControl DiscoveryPrintersPage
        {
            get { return discoveryPrintersPage; }
        }

        public System.Windows.Controls.UserControl ComponentsToInstallPage
        {
            get { return componentsToInstallPage; }
        }

        public System.Windows.Controls.UserControl SelectConnectionTypePage
        {
            get { return selectConnectionTypePage; }
        }

        public System.Windows.Controls.UserControl InstallingComponentsPage
        {
            get { return installingComponentsPage; }
        }

        public System.Windows.Controls.UserControl FinishedInstallationPage
        {
            get { return finishedInstallationPage; }
        }

        public System.Windows.Controls.UserControl FinishedPublicityPage
        {
            get { return finishedPublicityPage; }
        }

        public System.Windows.Controls.UserControl MaintenanceSelectionPage
        {
            get { return maintenanceSelectionPage; }
        }

        public System.Windows.Controls.UserControl UninstallingComponentsPage
        {
            get { return uninstallingComponentsPage; }
        }

        public System.Windows.Controls.UserControl UpgradingComponentsPage
        {
            get { return upgradingComponentsPage; }
        }

        public System.Windows.Controls.UserControl FinishedSuccessUninstallationPage
        {
            get { return finishedSuccessUninstallationPage; }
        }

        public System.Windows.Controls.UserControl FinishedCompletedUninstallationPage
        {
            get { return finishedCompletedUninstallationPage; }
        }

        public System.Windows.Controls.UserControl FinishedUpgradePage
        {
            get { return finishedUpgradePage; }
        }

        /// <summary>
        /// The upgrade pages stay null until ShowWizardUpgradeInstallationView has run.
        /// </summary>
        public UserControl ComponentsToUpgradePage
        {
            get { return componentsToUpgradePage; }
        }

        public UserControl StartUpgradeInstallation
        {
            get { return startUpgradeInstallation; }
        }

        #endregion

        #endregion

        #region FUNCTIONS

        #region NAVIGATION

        /// <summary>
        /// Builds and shows the first-install wizard on the first call, giving its view model the
        /// installation directory. Later calls only focus the existing window and ignore the
        /// argument.
        /// </summary>
        public void ShowWizardFirstInstallationView(string installationDirectory)
        {
            if (this.wizardFirstInstallationView == null)
            {
                // The view model is disposed when the window closes; the pages and the window
                // keep it as DataContext until then.
                WizardInstallationBase wizardInstallation = new WizardFirstInstallationVM(installationDirectory);
                {
                    HPDIntegratedInstallerLogger.Logger.Debug("NavigationControler:ShowWizardFirstInstallationView --->  BEGIN.");

                    #region Page Creation

                    // The pages are created before InitializeObject runs, so the page properties
                    // of the controller passed to it already return these new instances rather
                    // than null or an older set.
                    discoveryPrintersPage = new DiscoveryPrintersPage();
                    componentsToInstallPage = new ComponentsToInstallPage();
                    selectConnectionTypePage = new SelectConnectionTypePage();
                    installingComponentsPage = new InstallingComponentsPage();
                    finishedInstallationPage = new FinishedInstallationPage();
                    finishedPublicityPage = new FinishedPublicityPage();

                    #endregion

                    #region Page Data Context Assignment

                    HPDIntegratedInstallerLogger.Logger.Debug("NavigationControler:ShowWizardFirstInstallationView --->  InitializeObject");
                    // This call must stay after page creation and before binding; the view model
                    // receives this controller itself.
                    wizardInstallation.InitializeObject(this);


                    HPDIntegratedInstallerLogger.Logger.Debug("NavigationControler:ShowWizardFirstInstallationView --->  Assign Data Contexts");

                    // All pages share the single view model, so state set on one page is the same
                    // object the next page reads, with no copying between pages.
                    discoveryPrintersPage.DataContext = wizardInstallation;
                    componentsToInstallPage.DataContext = wizardInstallation;
                    selectConnectionTypePage.DataContext = wizardInstallation;
                    installingComponentsPage.DataContext = wizardInstallation;
                    finishedInstallationPage.DataContext = wizardInstallation;
                    finishedPublicityPage.DataContext = wizardInstallation;

                    #endregion

                    #region Page Creation and Display

                    HPDIntegratedInstallerLogger.Logger.Debug("NavigationControler:ShowWizardFirstInstallationView --->  Create the New Wizard Installation Base");

                    wizardFirstInstallationView = new WizardFirstInstallationView(wizardInstallation);
                    wizardFirstInstallationView.DataContext = wizardInstallation;
                    wizardFirstInstallationView.Closed += delegate { wizardInstallation.Dispose(); };

                    HPDIntegratedInstallerLogger.Logger.Debug("NavigationControler:ShowWizardFirstInstallationView --->  Show Wizard First Installation");

                    // Setting Topmost around Show raises the new window above others when it
                    // appears, then lets it behave as a normal window afterwards.
                    wizardFirstInstallationView.Topmost = true;
                    wizardFirstInstallationView.Show();
                    wizardFirstInstallationView.Topmost = false;

                    HPDIntegratedInstallerLogger.Logger.Debug("NavigationControler:ShowWizardFirstInstallationView --->  END");

                    #endregion
                }
            }
            else
            {
                // On a second call no new view model or pages are made; the open window is only
                // brought to focus.
                wizardFirstInstallationView.Focus();
            }
        }
        /// <summary>
        /// Follows the same steps as the first-install wizard, without logging or a directory. It
        /// uses a maintenance view model and a larger page set that adds the maintenance selection
        /// and uninstall pages.
        /// </summary>
        public void ShowWizardMaintenanceInstallationView()
        {
            if (this.wizardMaintenanceInstallationView == null)
            {
                WizardInstallationBase wizardInstallation = new WizardMaintenanceInstallationVM();
                {
                    #region Page Creation
                    // This rebuilds the install pages too, replacing in the shared fields any that
                    // were created by the first-install wizard.
                    maintenanceSelectionPage = new MaintenanceSelectionPage();
                    discoveryPrintersPage = new DiscoveryPrintersPage();
                    componentsToInstallPage = new ComponentsToInstallPage();
                    selectConnectionTypePage = new SelectConnectionTypePage();
                    installingComponentsPage = new InstallingComponentsPage();
                    finishedInstallationPage = new FinishedInstallationPage();
                    uninstallingComponentsPage = new UninstallingComponentsPage();
                    finishedSuccessUninstallationPage = new FinishedSuccessUninstallationPage();
                    finishedCompletedUninstallationPage = new FinishedCompletedUninstallationPage();

                    #endregion

                    #region Page Data Context Assignment

                    wizardInstallation.InitializeObject(this);

                    maintenanceSelectionPage.DataContext = wizardInstallation;
                    discoveryPrintersPage.DataContext = wizardInstallation;
                    componentsToInstallPage.DataContext = wizardInstallation;
                    selectConnectionTypePage.DataContext = wizardInstallation;
                    installingComponentsPage.DataContext = wizardInstallation;
                    finishedInstallationPage.DataContext = wizardInstallation;
                    finishedCompletedUninstallationPage.DataContext = wizardInstallation;

                    #endregion

                    #region Page Display

                    wizardMaintenanceInstallationView = new WizardMaintenanceInstallationView(wizardInstallation);
                    wizardMaintenanceInstallationView.DataContext = wizardInstallation;
                    wizardMaintenanceInstallationView.Closed += delegate { wizardInstallation.Dispose(); };
                    wizardMaintenanceInstallationView.Topmost = true;
                    wizardMaintenanceInstallationView.Show();
                    wizardMaintenanceInstallationView.Topmost = false;

                    #endregion
                }
            }
            else
            {
                wizardMaintenanceInstallationView.Focus();
            }
        }
        /// <summary>
        /// Builds the four upgrade pages, binds them and the window to a new upgrade view model,
        /// and shows the window on the first call. Later calls only focus it.
        /// </summary>
        public void ShowWizardUpgradeInstallationView()
        {
            if (this.wizardUpgradeInstallationView == null)
            {
                WizardInstallationBase wizardInstallation = new WizardUpgradeInstallationVM();
                {
                    #region Page Creation

                    this.startUpgradeInstallation = new StartUpgradeInstallation();
                    this.componentsToUpgradePage = new ComponentsToUpgradePage();
                    this.upgradingComponentsPage = new UpgradingComponentsPage();
                    finishedUpgradePage = new FinishedUpgradePage();

                    #endregion

                    #region Page Data Context Assignment

                    wizardInstallation.InitializeObject(this);

                    startUpgradeInstallation.DataContext = wizardInstallation;
                    componentsToUpgradePage.DataContext = wizardInstallation;
                    upgradingComponentsPage.DataContext = wizardInstallation;
                    finishedUpgradePage.DataContext = wizardInstallation;

                    #endregion

                    #region Page Display

                    wizardUpgradeInstallationView = new WizardUpgradeInstallationView(wizardInstallation);
                    wizardUpgradeInstallationView.DataContext = wizardInstallation;
                    wizardUpgradeInstallationView.Closed += delegate { wizardInstallation.Dispose(); };
                    wizardUpgradeInstallationView.Topmost = true;
                    wizardUpgradeInstallationView.Show();
                    wizardUpgradeInstallationView.Topmost = false;

                    #endregion
                }
            }
            else
            {
                wizardUpgradeInstallationView.Focus();
            }
        }

        /// <summary>
        /// Creates a new error dialog on each call and hands this controller to its view model.
        /// ShowDialog blocks the caller until the user closes the dialog.
        /// </summary>
        public void ShowErrorInstallationView()
        {
            errorInstallationView = new ErrorInstallationView();
            errorInstallationView.DataContext = new ErrorInstallationVM(this);
            errorInstallationView.ShowDialog();
        }

        /// <summary>
        /// Works like ShowErrorInstallationView, but for the lower installation dialog and its view
        /// model.
        /// </summary>
        public void ShowLowerInstallationView()
        {
            lowerInstallationView = new LowerInstallationView();
            lowerInstallationView.DataContext = new LowerInstallationVM(this);
            lowerInstallationView.ShowDialog();
        }

        /// <summary>
        /// Shows a modal message box over the chosen wizard window and returns the user's answer.
        /// The call blocks until the dialog is closed, whichever thread it comes from.
        /// </summary>
        public bool AdviceMessageBox(string message, string title, HPDIIMessageBoxType type, HPDIIButtonBoxType buttonType, HPDIIOwnerVM owner)
        {
            bool result = false;
            // The shared view model is loaded on the calling thread before the dialog opens on the
            // dispatcher thread.
            viewModelMessageBox.LoadComponentsMessageBox(message, title, type, buttonType);

            InstallerMessageBoxView messageBox = null;
            // CheckAccess is true only on the thread that created the controller. From any other
            // thread, Invoke runs the dialog on that thread at Input priority and waits for it, so
            // the flags below are read only after the user has answered.
            if (Dispatcher.CheckAccess())
            {
                OpenMessageBox(messageBox, viewModelMessageBox, owner);
            }
            else
            {
                Dispatcher.Invoke(DispatcherPriority.Input, new ThreadStart(delegate
                {
                    OpenMessageBox(messageBox, viewModelMessageBox, owner);
                }));
            }

            // YesNo and YesCancel return the Yes flag and OkCancel returns the Ok flag, each as it
            // stands after the dialog closed. Any other button type returns false, whatever was
            // clicked.
            if (buttonType == HPDIIButtonBoxType.YesNo)
            {
                result = viewModelMessageBox.Yes;
            }
            else if (buttonType == HPDIIButtonBoxType.YesCancel)
            {
                result = viewModelMessageBox.Yes;
            }
            else if (buttonType == HPDIIButtonBoxType.OkCancel)
            {
                result = viewModelMessageBox.Ok;
            }
            return result;

        }

        /// <summary>
        /// Creates the dialog for the shared view model and shows it modally. This must run on the
        /// dispatcher thread, which AdviceMessageBox ensures.
        /// </summary>
        private void OpenMessageBox(InstallerMessageBoxView messageBox, InstallerMessageBoxVM viewModel, HPDIIOwnerVM owner)
        {
            messageBox = new InstallerMessageBoxView(viewModel);
            // The owner picks the wizard window that the dialog stays above. An unlisted owner
            // value, or a wizard that has not been shown yet (a null field), leaves the box
            // without an owner window.
            switch (owner)
            {
                case HPDIIOwnerVM.WizardFirstInstallationView:
                    messageBox.Owner = this.wizardFirstInstallationView;
                    break;
                case HPDIIOwnerVM.WizardMaintenanceInstallationView:
                    messageBox.Owner = this.wizardMaintenanceInstallationView;
                    break;
                case HPDIIOwnerVM.WizardUpgradeInstallationView:
                    messageBox.Owner = this.wizardUpgradeInstallationView;
                    break;
                default:
                    break;
            }
           
            messageBox.ShowDialog();
        }
    }
    #endregion
    #endregion
}
