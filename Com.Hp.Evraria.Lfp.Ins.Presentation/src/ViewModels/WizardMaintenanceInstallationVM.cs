/*
 * Runs a maintenance wizard that lets the user add a printer with its drivers, add only software,
 * or uninstall drivers and apps already on the machine. NavigateTo enters a page: it stores the
 * page in SelectWizard, sets that page's visual flags and views, and for pages that need slow work
 * calls StartInstallationWorker. That method records the kind of work in InstallationProcess and
 * runs DoWorkMaintenanceInstallation on a BackgroundWorker, which puts an HPDIIProcessError in the
 * result. RunWorkerMaintenanceInstallationCompleted then turns that result into the next page and
 * calls NavigateTo again. SelectNextPage and SelectBackPage map the current page to a target, and
 * the radio flags, Components, ComponentsSelected and IsProcessingError carry state between pages.
 * InitializeObject must run first, because every page and message box goes through Controller.
 */
#region Using Directives
using System;
using System.Linq;
using Com.Hp.Evraria.Lfp.Ins.Presentation;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Ins.Model;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;


#endregion Using Directives

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    /// <summary>
    /// Class to manage the whole installation/uninstallation process of Maintenance mode.
    /// </summary>
    public class WizardMaintenanceInstallationVM : WizardInstallationBase
    {
        #region Fields
        /// <summary>
        /// Used as the caption of every message box this class opens, in CanExecuteCancelling and
        /// CanExecuteUninstalling, and exposed through ApplicationName.
        /// </summary>
        private const string applicationName = "HP Large Format Installer";
        /// <summary>
        /// NavigateTo sets this to true on both maintenance selection pages.
        /// SelectSecondViewFromManintenanceOptions and SelectThirdViewFromDiscovery read it to
        /// choose the printer-and-drivers path over the other paths.
        /// </summary>
        private bool installNewPrinterIsChecked;        
        /// <summary>
        /// Read only when the printer option is false. Then true leads to the apps page and false
        /// leads to the uninstall page.
        /// </summary>
        private bool installNewSoftwareIsChecked;        
        /// <summary>
        /// Written on the worker thread while LaunchCheckAnyAppsToInstall runs. It holds whether at
        /// least one configured app is not yet installed.
        /// </summary>
        private bool isEnabledAddSoftwareRadioButton;
        private bool isWindowOpen;
        /// <summary>
        /// Replaced on every StartInstallationWorker call, so it refers only to the most recently
        /// started worker.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Built lazily by CancelProcessCommand and reused afterwards.
        /// </summary>
        private RelayCommand cancelProcessCommand;
        #endregion Fields      

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WizardMaintenanceInstallationVM"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The method to call is not virtual method, it's an abstract method and I know that the call is for it, not for virtual bass clas method.")]
        public WizardMaintenanceInstallationVM()
            : base(string.Empty)
        {
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Static, so it can be read without an instance. It returns the same caption the dialogs
        /// use.
        /// </summary>
        public  static string  ApplicationName
        {
            get { return applicationName; }
        }

        /// <summary>
        /// Command to execute closing method.
        /// </summary>
        public ICommand CancelProcessCommand
        {
            get
            {
                // The null-coalescing assignment creates the RelayCommand on the first read and
                // returns that same instance from then on. The command ignores its parameter and
                // always delegates to CancelProcess.
                return cancelProcessCommand ?? (cancelProcessCommand = new RelayCommand(param => CancelProcess()));
            }
        }

        /// <summary>
        /// Gets or sets if the 'Add software' radio button is enabled.
        /// </summary>
        public bool IsEnabledAddSoftwareRadioButton
        {
            get
            {
                return isEnabledAddSoftwareRadioButton;                
            }
            set
            {
                isEnabledAddSoftwareRadioButton = value;
                // The name passed must match the property name exactly, or WPF bindings on this
                // property will not refresh.
                OnPropertyChanged("IsEnabledAddSoftwareRadioButton");
            }
        }

        /// <summary>
        /// Gets or sets if InstallWizardWindow has been launched.
        /// </summary>
        public bool IsWindowOpen
        {
            get
            {
                return isWindowOpen;
            }
            set
            {
                isWindowOpen = value;
                // Raised like the other setters, but no code in this class reads IsWindowOpen.
                OnPropertyChanged("IsWindowOpen");
            }
        }

        /// <summary>
        /// Gets or sets if Install new printer options has been checked.
        /// </summary>
        public bool InstallNewPrinterIsChecked
        {
            get
            {
                return installNewPrinterIsChecked;
            }
            set
            {
                installNewPrinterIsChecked = value;
                OnPropertyChanged("InstallNewPrinterIsChecked");
            }
        }

        /// <summary>
        /// Gets or sets if Install new software options has been checked.
        /// </summary>
        public bool InstallNewSoftwareIsChecked
        {
            get
            {
                return installNewSoftwareIsChecked;
            }
            set
            {
                installNewSoftwareIsChecked = value;
                OnPropertyChanged("InstallNewSoftwareIsChecked");
            }
        }

        #endregion Properties      

        #region Public Methods
        /// <summary>
        /// Closes the Wizard window.
        /// </summary>
        public void CancelProcess()
        {
            // The confirmation dialog comes first. If it returns false, nothing changes and
            // nothing is logged. During an uninstallation the dialog offers only an Ok button, so
            // the outcome then depends on what AdviceMessageBox returns for that button set.
            if (CanExecuteCancelling())
            {
                // While installing, the view stays open. The cancel button is disabled so the
                // request cannot be repeated, and CancelInstallingProcess is asked to stop the
                // running installation.
                if (IsInstallingInProgress)
                {
                    IsEnabledCancelButton = false;
                    CancelInstallingProcess();
                }
                else
                {
                    // Outside an installation the wizard just closes. IsCancelButtonClicked is set
                    // before CloseView so the close is recorded as a user cancel.
                    IsCancelButtonClicked = true;
                    CloseView();
                }
                HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM.CancelProcess --> the process has been cancelled manually.");
            }
        }

        /// <summary>
        /// Initializes the wizard object.
        /// </summary>
        /// <param name="controllerObject">The Navegator of the vievs.</param>
        public override void InitializeObject(INavigationController controllerObject)
        {
            // Controller must be assigned before navigating. The selection page reads
            // Controller.MaintenanceSelectionPage, and every dialog is shown through Controller.
            Controller = controllerObject;
            // Entering the selection page also starts the background check for installable apps.
            // When that check succeeds, the completion handler moves the wizard to
            // MaintenanceSelectionSoftwareOptionPage.
            NavigateTo(HPDIIStepWizard.MaintenanceSelectionPage);            
        }
        #endregion Public Methods

        #region Internal Methods
        /// <summary>
        /// Shows a popup that is referencing to the cancelling operation.
        /// Returns true if the user says "Yes", Returns false in the alternative case.
        /// </summary>    
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelling", Justification = "Cancelling is correct spelling in en-uk")]
        public bool CanExecuteCancelling()
        {
            // The uninstall case uses its own message and an Ok-only button set. Any other state,
            // including an installation in progress, uses the general cancel message with Yes/No.
            if (IsUninstallingInProgress)
            {
                return (Controller.AdviceMessageBox(Locator.GetStringNames("litCancellingInformationMessageUninstallation"),
                    applicationName,
                    HPDIIMessageBoxType.Warning,
                    HPDIIButtonBoxType.Ok,
                    HPDIIOwnerVM.WizardMaintenanceInstallationView));
            }
            else
            {
                return (Controller.AdviceMessageBox(Locator.GetStringNames("litCancellingInformationMessage"),
                                    applicationName,
                                    HPDIIMessageBoxType.Warning,
                                    HPDIIButtonBoxType.YesNo,
                                    HPDIIOwnerVM.WizardMaintenanceInstallationView));
            }
        }

        /// <summary>
        /// Shows a popup that is referencing to the uninstallation operation.
        /// Returns true if the user says "Yes", Returns false in the alternative case.
        /// </summary>
        public bool CanExecuteUninstalling()
        {
            // Called by SelectNextPage from the uninstall confirmation page. True proceeds to
            // UninstallingComponentsPage; false re-enters the confirmation page.
            return (Controller.AdviceMessageBox(Locator.GetStringNames("litUninstallationInformationMessage"),
                                applicationName,
                                HPDIIMessageBoxType.Warning,
                                HPDIIButtonBoxType.YesNo,
                                HPDIIOwnerVM.WizardMaintenanceInstallationView));
        }        

        /// <summary>
        /// Select the second wizard page to show to the user based on his decision in the selection view.
        /// </summary>
        /// <param name="selectOption">If the selected option is command line or not.</param>
        /// <returns>The wizard page to show.</returns>
        protected override HPDIIStepWizard SelectSecondViewFromSelectConnectionType(bool selectOption)
        {
            // Both branches overwrite this initial value, so selectOption alone decides the
            // result. Example: SelectNextPage passes NetworkConnectIsChecked. True leads to
            // DiscoveryPrinterIPHNPage, which discovers by IP or host name; false leads to
            // ComponentsToInstallPage.
            HPDIIStepWizard resultWizard = HPDIIStepWizard.SelectConnectionTypePage;
            
            if (!selectOption)
            {
                resultWizard = HPDIIStepWizard.ComponentsToInstallPage;
            }
            else
            {
                resultWizard = HPDIIStepWizard.DiscoveryPrinterIPHNPage;
            }
            
            return resultWizard;
        }

        /// <summary>
        /// Rules for navigation for each wizard's page. Override from InstallWizardVM base class.
        /// </summary>
        /// <param name="stepWizard">The current page.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "The 'stepWizard' argument is passed from internal code of the wizard, not from user data.")]
        protected override void NavigateTo(HPDIIStepWizard stepWizard)
        {
            // Every page change is bracketed by StartVisualElements before the case and
            // UpdateVisualElements after the switch. The cases almost only switch flags on; the
            // in-progress and cancel-button flags are the only ones set to false.
            StartVisualElements();   
            
            // Assigned before the page-specific work. SelectNextPage, SelectBackPage and the
            // worker completion handler all read SelectWizard as the current page.
            SelectWizard = stepWizard;

            switch (stepWizard)
            {
                // The entry page preselects the printer option and shows Next but does not enable
                // it. It then runs LaunchCheckAnyAppsToInstall, whose successful completion leads
                // to the software-option page below.
                case HPDIIStepWizard.MaintenanceSelectionPage:
                    InstallNewPrinterIsChecked = true;
                    FirstStepIsSelected = true;
                    PrinterListIsEnable = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsVisibleCancelButton = true;
                    StepOneView = Controller.MaintenanceSelectionPage;                    
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchCheckAnyAppsToInstall);
                    break;

                // Reached only when the app check completes. StepOneView is not replaced, so the
                // same selection view stays on screen, now with Next enabled.
                case HPDIIStepWizard.MaintenanceSelectionSoftwareOptionPage:
                    InstallNewPrinterIsChecked = true;
                    FirstStepIsSelected = true;
                    PrinterListIsEnable = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    break;

                // Broad discovery. With DiscoveryType set to AllDiscovery, a NoError result moves
                // to SelectPrinterPage. A PrinterNotFound result moves to SelectConnectionTypePage
                // instead.
                case HPDIIStepWizard.DiscoveryPrintersPage:
                    FirstStepIsSelected = true;
                    ProgressBarIsVisible = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleHelpMeOneRadioButton = true;
                    DiscoveryType = Infrastructure.Discovery.HPDiscoveryType.AllDiscovery;
                    StepOneView = Controller.DiscoveryPrintersPage;                    
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchDiscoverPrinters);
                    break;

                // Entered after a successful broad discovery. The found-printer option is
                // preselected, so Next runs SelectThirdViewFromDiscovery and normally reaches the
                // components or apps page.
                case HPDIIStepWizard.SelectPrinterPage:
                    FirstStepIsSelected = true;
                    PrinterListIsEnable = true;
                    FoundPrinterIsChecked = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleHelpMeOneRadioButton = true;
                    break;

                // Discovery by IP or host name. IsPrinterRequiredByIP makes a later not-found
                // result show the IP-specific text on SelectConnectionTypePage. DiscoveryType is
                // not set in this case, and on success the handler moves to SelectPrinterIPHNPage
                // only if DiscoveryType is WithIP at that moment.
                case HPDIIStepWizard.DiscoveryPrinterIPHNPage:
                    FirstStepIsSelected = true;
                    ProgressBarIsVisible = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsVisibleNextButton = true;
                    IsVisibleBackButton = true;
                    IsVisibleCancelButton = true;
                    IsPrinterRequiredByIP = true;
                    IsVisibleHelpMeTwoRadioButton = true;
                    StepOneView = Controller.DiscoveryPrintersPage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchDiscoverPrinters);
                    break;

                // Counterpart of SelectPrinterPage for the IP path. Its Back button leads to
                // SelectConnectionTypePage through SelectBackPage.
                case HPDIIStepWizard.SelectPrinterIPHNPage:
                    FirstStepIsSelected = true;
                    PrinterListIsEnable = true;
                    FoundPrinterIsChecked = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleBackButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleHelpMeTwoRadioButton = true;
                    break;

                case HPDIIStepWizard.EnterPrinterIPPage:
                    FirstStepIsSelected = true;
                    break;

                // Each visit resets the network option and clears HostNameOrIPPrinter, so the
                // address field starts empty. Next then goes through
                // SelectSecondViewFromSelectConnectionType.
                case HPDIIStepWizard.SelectConnectionTypePage:
                    FirstStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleBackButton = true;
                    // IsProcessingError comes from the last worker run. Example: broad discovery
                    // returns PrinterNotFound, DoWorkMaintenanceInstallation sets
                    // IsProcessingError, and the handler navigates here. IsPrinterRequiredByIP is
                    // false on that path, so the start-window not-found text is shown.
                    if (IsProcessingError)
                    {
                        if (IsPrinterRequiredByIP)
                        {
                            IsVisiblePrinterNotFoundTextBlock = true;
                        }
                        else
                        {
                            IsVisiblePrinterNotFoundStartWindowTextBlock = true;
                        }
                    }                    
                    NetworkConnectIsChecked = true;
                    HostNameOrIPPrinter = string.Empty;
                    StepOneView = Controller.SelectConnectionTypePage;                    
                    break;

                // Path that installs drivers and apps. The worker builds the list through
                // StartComponentsToInstall with the All option, and on NoError the handler moves
                // to ComponentsToInstallSelectedPage.
                case HPDIIStepWizard.ComponentsToInstallPage:
                    SecondStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleBackButton = true;                    
                    StepTwoView = Controller.ComponentsToInstallPage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchComponentsToInstall);
                    break;

                // Next is enabled on entry, whatever CheckSelectedComponents returned while the
                // list was built. Each later toggle recomputes it through OnFeatureSizeChecked.
                case HPDIIStepWizard.ComponentsToInstallSelectedPage:
                    SecondStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleBackButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleSpaceRequiredTextBlock = true;
                    break;

                // Software-only path. It reuses the components view, has no Back button, and fills
                // the list through LaunchAppsToInstall.
                case HPDIIStepWizard.AppsToInstallPage:
                    SecondStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsVisibleCancelButton = true;
                    StepTwoView = Controller.ComponentsToInstallPage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchAppsToInstall);
                    break;

                case HPDIIStepWizard.AppsToInstallSelectedPage:
                    SecondStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    IsVisibleSpaceRequiredTextBlock = true;
                    break;

                // FilterComponentsSelected must run here. It fills ComponentsSelected, which the
                // count check below and the installation worker both read.
                case HPDIIStepWizard.InstallingComponentsPage:
                    ThirdStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleCancelButton = true;
                    IsInstallingInProgress = true;
                    FilterComponentsSelected();

                    // Update included in the case of there are only one component to install for disable cancel button 
                    if (ComponentsSelected.Count == 1)
                    {
                        // With two or more components the cancel button stays enabled, so
                        // CancelProcess can stop the run through CancelInstallingProcess.
                        IsEnabledCancelButton = false;
                    }
                    
                    // The installation starts before the view is assigned. Progress text is
                    // updated per component through OnInstallationProcessIsCompletedStatus.
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchInstallation);
                    StepThreeView = Controller.InstallingComponentsPage;                    
                    break;

                // Reached when the installation worker returns NoError, or by Next from
                // InstallingComponentsPage. IsInstallingInProgress is cleared, so a later cancel
                // closes the wizard instead of trying to stop an installation. The three filters
                // sort the results into installed, failed and cancelled groups.
                case HPDIIStepWizard.FinishedInstallationPage:
                    FinishStepIsSelected = true;
                    IsVisibleFinishButton = true;
                    IsInstallingInProgress = false;
                    FilterComponentsReadyInstalled();
                    FilterComponentsFailInstalled();
                    FilterComponentsCancelledByUser();
                    StepFinishView = Controller.FinishedInstallationPage;
                    break;

                // Uninstall path. The worker lists installed drivers and apps, and only a
                // non-empty list returns NoError and advances to UnInstallConfirmationSelectedVM.
                case HPDIIStepWizard.UninstallSelectedPage:
                    SecondStepIsSelected = true;
                    IsVisibleCancelButton = true;
                    StepTwoView = Controller.ComponentsToInstallPage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchComponentsToUninstall);
                    break;
                    
                // Next on this page asks for confirmation through CanExecuteUninstalling before
                // anything is removed.
                case HPDIIStepWizard.UnInstallConfirmationSelectedVM:
                    SecondStepIsSelected = true;
                    IsVisibleHelpButton = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    break;

                // IsUninstallingInProgress switches CanExecuteCancelling to the uninstall message.
                // The cancel button stays visible but disabled for the whole uninstallation.
                case HPDIIStepWizard.UninstallingComponentsPage:
                    ThirdStepIsSelected = true;
                    IsUninstallingInProgress = true;
                    IsInstallingInProgress = false;
                    IsVisibleCancelButton = true;
                    IsEnabledCancelButton = false;
                    FilterComponentsSelected();
                    StepThreeView = Controller.UninstallingComponentsPage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchUninstallation);
                    break;

                // Chosen by the completion handler when the uninstallation worker returns NoError.
                // Only the removed components are filtered for display.
                case HPDIIStepWizard.UninstallationFinishSuccessful:
                    FinishStepIsSelected = true;
                    IsVisibleFinishButton = true;
                    IsEnabledCancelButton = true;
                    IsUninstallingInProgress = false;
                    FilterComponentsReadyUninstalled();
                    StepFinishView = Controller.FinishedSuccessUninstallationPage;
                    break;

                // Chosen for any other uninstallation result without an exception. Both the
                // removed and the failed components are filtered.
                case HPDIIStepWizard.UninstallationFinishUnsuccessful:
                    FinishStepIsSelected = true;
                    IsVisibleFinishButton = true;
                    IsEnabledCancelButton = true;
                    IsUninstallingInProgress = false;
                    FilterComponentsReadyUninstalled();
                    FilterComponentsFailUninstalled();
                    StepFinishView = Controller.FinishedCompletedUninstallationPage;
                    break;
            }

            UpdateVisualElements();            
        }

        /// <summary>
        /// Get components to install depending on the requirement of install printer or only software.
        /// </summary>
        /// <param name="skuSelected">The Sku selected for the components.</param>
        /// <param name="portType">The port in use.</param>
        /// <param name="typeOfComponent">The type of component over return the values.</param>
        /// <returns>A collection of components to install.</returns>
        protected override ICollection<InstallConfigurationBase> GetComponentsToInstall(SKUConfigurationData skuSelected, HPDIIPortType portType, HPDIIMaintenanceComponentsToInstall typeOfComponent)
        {
            // Drivers are concatenated before apps, so drivers always come first. Example: All
            // gives drivers followed by apps, Apps gives only apps, and any other type or a null
            // skuSelected gives an empty collection. Each ToList replaces the initial Collection
            // with a List.
            ICollection<InstallConfigurationBase> componentsCollection = new Collection<InstallConfigurationBase>();            
           
            // Only include Printer Objects 
            if (skuSelected != null && typeOfComponent == HPDIIMaintenanceComponentsToInstall.All)
            {
                ICollection<InstallConfigurationBase> printerDriversCollection = GetDriversToInstall(skuSelected, portType);
                componentsCollection = (componentsCollection.Concat(printerDriversCollection)).ToList();
            }
            
            // Only include App Objects 
            if (skuSelected != null)
            {
                if (typeOfComponent == HPDIIMaintenanceComponentsToInstall.All || typeOfComponent == HPDIIMaintenanceComponentsToInstall.Apps)
                {
                    ICollection<InstallConfigurationBase> appsCollection = GetAppsToInstall();
                    componentsCollection = (componentsCollection.Concat(appsCollection)).ToList();
                }
            }

            return componentsCollection;
        }

        /// <summary>
        /// Select the next wizard page to show to the user depens on his decision in the installation path and in the maintenance selection options.
        /// </summary>
        protected override void SelectNextPage()
        {
            // Pages that are waiting for a worker, and finished pages, have empty cases or no case
            // at all, so Next does nothing there. Those pages advance only through the worker
            // completion handler.
            switch (SelectWizard)
            {
                // The maintenance radio choice decides the target, in priority order: printer
                // leads to discovery, software leads to apps, and neither leads to uninstall.
                case HPDIIStepWizard.MaintenanceSelectionSoftwareOptionPage:
                    NavigateTo(SelectSecondViewFromManintenanceOptions());
                    break;
                    
                case HPDIIStepWizard.DiscoveryPrintersPage:
                    NavigateTo(SelectSecondViewFromManintenanceOptions());
                    break;

                // After a broad discovery, SelectThirdViewFromDiscovery chooses components, apps
                // or the connection-type page from the radio options.
                case HPDIIStepWizard.SelectPrinterPage:
                    NavigateTo(SelectThirdViewFromDiscovery());
                    break;

                case HPDIIStepWizard.ComponentsToInstallSelectedPage:
                    NavigateTo(HPDIIStepWizard.InstallingComponentsPage);
                    break;

                case HPDIIStepWizard.AppsToInstallSelectedPage:
                    NavigateTo(HPDIIStepWizard.InstallingComponentsPage);
                    break;

                // NetworkConnectIsChecked is passed as the option flag. A network choice leads to
                // IP discovery; otherwise the wizard goes straight to components.
                case HPDIIStepWizard.SelectConnectionTypePage:
                    NavigateTo(SelectSecondViewFromSelectConnectionType(NetworkConnectIsChecked));
                    break;

                // Moves to the finish page without waiting for the installation worker. The worker
                // normally makes the same move itself when it returns NoError.
                case HPDIIStepWizard.InstallingComponentsPage:
                    NavigateTo(HPDIIStepWizard.FinishedInstallationPage);
                    break;

                case HPDIIStepWizard.SelectPrinterIPHNPage:
                    NavigateTo(SelectThirdViewFromDiscovery());
                    break;

                // A declined confirmation re-enters the same page through NavigateTo, which
                // reapplies its visual state.
                case HPDIIStepWizard.UnInstallConfirmationSelectedVM:
                    if (CanExecuteUninstalling())
                    {
                        NavigateTo(HPDIIStepWizard.UninstallingComponentsPage);
                    }
                    else
                    {
                        NavigateTo(HPDIIStepWizard.UnInstallConfirmationSelectedVM);
                    }
                    break;

                case HPDIIStepWizard.UninstallSelectedPage:
                    break;

                case HPDIIStepWizard.AppsToInstallPage:
                    break;

                case HPDIIStepWizard.ComponentsToInstallPage:
                    break;

                case HPDIIStepWizard.FinishedInstallationPage:
                    break;

                case HPDIIStepWizard.DiscoveryPrinterIPHNPage:
                    break;

                case HPDIIStepWizard.DiscoveryPrinterPage:
                    break;
            }
        }        

        /// <summary>
        /// Select the previous wizard page to show to the user in the installation path.
        /// </summary>
        protected override void SelectBackPage()
        {
            // Back from DiscoveryPrintersPage re-enters that page and restarts broad discovery.
            // Back from SelectConnectionTypePage or ComponentsToInstallSelectedPage also lands
            // there, running discovery again. Back from InstallingComponentsPage goes to
            // ComponentsToInstallPage, which rebuilds the component list.
            switch (SelectWizard)
            {
                case HPDIIStepWizard.DiscoveryPrintersPage:
                    NavigateTo(HPDIIStepWizard.DiscoveryPrintersPage);
                    break;

                case HPDIIStepWizard.SelectConnectionTypePage:
                    NavigateTo(HPDIIStepWizard.DiscoveryPrintersPage);
                    break;

                case HPDIIStepWizard.ComponentsToInstallSelectedPage:
                    NavigateTo(HPDIIStepWizard.DiscoveryPrintersPage);
                    break;

                case HPDIIStepWizard.InstallingComponentsPage:
                    NavigateTo(HPDIIStepWizard.ComponentsToInstallPage);
                    break;

                // On the IP path, Back returns to the connection-type page, which clears the
                // entered address.
                case HPDIIStepWizard.SelectPrinterIPHNPage:
                    NavigateTo(HPDIIStepWizard.SelectConnectionTypePage);
                    break;

                // Pages that are finished or still discovering ignore Back, as do pages with no
                // case.
                case HPDIIStepWizard.FinishedInstallationPage:
                    break;

                case HPDIIStepWizard.DiscoveryPrinterIPHNPage:
                    break;
            }
        }
        
        /// <summary>
        /// Override virtual method to start installing/uninstalling process in a different thread.
        /// </summary>
        /// <param name="installationProcess">The kind of process to initiate.</param>
        protected override void StartInstallationWorker(HPDIIInstallationProcess installationProcess)
        {
            // Both worker handlers switch on this shared value, not on a per-run copy. It must
            // therefore be set before RunWorkerAsync, and the completion of a run is routed by
            // whatever value is current when it completes.
            InstallationProcess = installationProcess;
            StartStatusProcess();

            using ( worker = new BackgroundWorker())
            {
                // Progress reporting and worker cancellation are off. Stopping an installation
                // goes through CancelInstallingProcess instead.
                worker.WorkerReportsProgress = false;
                worker.WorkerSupportsCancellation = false;
                // Both handlers are attached before RunWorkerAsync. DoWork runs on a thread-pool
                // thread. RunWorkerCompleted is raised through the starting thread's
                // synchronization context when one exists, which lets the completion handler
                // navigate on the UI thread.
                worker.DoWork += new DoWorkEventHandler(DoWorkMaintenanceInstallation);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerMaintenanceInstallationCompleted);
                worker.RunWorkerAsync();                
            }
        }

        /// <summary>
        /// Method that contains the code to be processed in a different thread of the main one.
        /// </summary>
        /// <param name="sender">The caller object.</param>
        /// <param name="e">The arguments of the process.</param>        
        protected void DoWorkMaintenanceInstallation(Object sender, DoWorkEventArgs e)
        {
            // Guard for a missing argument. The method logs and returns without setting any
            // result.
            if (null == e)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The process has ever been initiated.");
                return;
            }

            // Set the initial state to the result of Background process
            HPDIIProcessError processResult = HPDIIProcessError.ProcessUnsuccessful;
            HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The worker launch the process.");            

            // Mark the state of the process
            IsProcessing = true;
            // Cleared before every run so an earlier failure does not carry over. Only the three
            // failure codes checked at the end set it again.
            IsProcessingError = false;

            switch (InstallationProcess)
            {
                // Each case puts an HPDIIProcessError in e.Result. The completion handler reads it
                // back to pick the next page.
                case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                    e.Result = StartDiscoverPrinters();
                    break;

                case HPDIIInstallationProcess.LaunchComponentsToInstall:
                    // FoundPrinterIsChecked takes precedence over PrintToFileIsChecked. The first
                    // argument is false for a found printer and true for print-to-file, and All
                    // asks for drivers and apps.
                    if (FoundPrinterIsChecked)
                    {
                        e.Result = StartComponentsToInstall(false, HPDIIMaintenanceComponentsToInstall.All);
                    }
                    else if (PrintToFileIsChecked)
                    {
                        e.Result = StartComponentsToInstall(true, HPDIIMaintenanceComponentsToInstall.All);
                    }                  
                    break;

                // Same precedence as the case above, with an extra branch for no printer. That
                // branch uses the parameterless overload, which lists only apps.
                case HPDIIInstallationProcess.LaunchAppsToInstall:
                    if (FoundPrinterIsChecked)
                    {
                        e.Result = StartComponentsToInstall(false, HPDIIMaintenanceComponentsToInstall.Apps);
                    }
                    else if (PrintToFileIsChecked)
                    {
                        e.Result = StartComponentsToInstall(true, HPDIIMaintenanceComponentsToInstall.Apps);
                    }
                    else // There is no printer attached
                    {
                        e.Result = StartComponentsToInstall();
                    }

                    break;

                case HPDIIInstallationProcess.LaunchInstallation:
                    // The counter starts at 1 so the first component is shown while it installs.
                    // Example: with three components selected, the text is built from 1 and 3,
                    // then from 2 and 3 after the first completion event.
                    NumberOfComponentsInstalled = 1;
                    IndexStep = MakeIndexStepText("litInstallingComponent", NumberOfComponentsInstalled, NumberOfComponentsSelected);
                    // Subscribed before StartInstallation, so each completion raised during the
                    // run advances the counter.
                    CurrentInstallationManager.ProcessIsCompletedStatusChanged += OnInstallationProcessIsCompletedStatus;
                    e.Result = CurrentInstallationManager.StartInstallation(ComponentsSelected, HPDesignjetTypeOfInstallation.MaintenanceInstallation);
                    break;

                case HPDIIInstallationProcess.LaunchComponentsToUninstall:
                    e.Result = StartComponentsToUnInstall();
                    break;

                case HPDIIInstallationProcess.LaunchUninstallation:
                    e.Result = CurrentInstallationManager.StartUninstallation(ComponentsSelected);
                    break;
                
                case HPDIIInstallationProcess.LaunchCheckAnyAppsToInstall:
                    // Runs on the worker thread, so this property-change notification is raised
                    // from that thread.
                    IsEnabledAddSoftwareRadioButton = CheckIfAnyAppToInstall();
                    e.Result = HPDIIProcessError.NoError;
                    break;
            }

            // Evaluate the status of the process
            processResult = (HPDIIProcessError)e.Result;

            // Test if the process was finish in error
            if (processResult == HPDIIProcessError.LaunchUninstallUnsuccessful)
            {
                // Assign the global variable with the result of the operation                
                IsProcessingError = true;
                // Only LaunchUninstallUnsuccessful, FoundPrintersUnsuccessful and PrinterNotFound
                // set IsProcessingError, and each is logged as an error. Any other non-NoError
                // result leaves the flag false. SelectConnectionTypePage reads it to show a
                // not-found message.
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The uninstallation process has failed.");
            }
            // Test if printers are discovered
            else if (processResult == HPDIIProcessError.FoundPrintersUnsuccessful)
            {
                IsProcessingError = true;
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The discovering process has failed.");
            }
            else if (processResult == HPDIIProcessError.PrinterNotFound)
            {
                IsProcessingError = true;
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The discovering process has not found printers.");
            }
        }       

        /// <summary>
        /// Method that can be used to get expected values after the completition of the thread process.
        /// </summary>
        /// <param name="sender">The caller object.</param>
        /// <param name="e">The arguments of the process.</param>        
        protected void RunWorkerMaintenanceInstallationCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Guard for a missing argument. The handler logs and returns without changing
            // IsProcessing or the page.
            if (null == e)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() --->  The process has failed.");                
                return;
            }                        

            // Test if the process was finish without error or not
            if (e.Error == null && (HPDIIProcessError)e.Result == HPDIIProcessError.NoError)
            {
                // The process has been finished successfully
                HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The process has been finished successfully.");
                // On NoError each process kind maps to a fixed next page. Example:
                // LaunchComponentsToInstall leads to ComponentsToInstallSelectedPage, and
                // LaunchUninstallation leads to UninstallationFinishSuccessful.
                IsProcessing = false;

                switch (InstallationProcess)
                {
                    case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                        // For discovery the target depends on DiscoveryType. Any other type leaves
                        // SelectWizard unchanged, so the NavigateTo below re-enters the current
                        // discovery page.
                        switch (DiscoveryType)
                        {
                            case Infrastructure.Discovery.HPDiscoveryType.AllDiscovery:
                                SelectWizard = HPDIIStepWizard.SelectPrinterPage;
                                break;
                            case Infrastructure.Discovery.HPDiscoveryType.WithIP:
                                SelectWizard = HPDIIStepWizard.SelectPrinterIPHNPage;
                                break;
                            default:
                                break;
                        }
                        break;

                    case HPDIIInstallationProcess.LaunchComponentsToInstall:
                        SelectWizard = HPDIIStepWizard.ComponentsToInstallSelectedPage;
                        break;

                    case HPDIIInstallationProcess.LaunchAppsToInstall:
                        SelectWizard = HPDIIStepWizard.AppsToInstallSelectedPage;
                        break;

                    case HPDIIInstallationProcess.LaunchInstallation:
                        SelectWizard = HPDIIStepWizard.FinishedInstallationPage;
                        break;

                    case HPDIIInstallationProcess.LaunchComponentsToUninstall:
                        SelectWizard = HPDIIStepWizard.UnInstallConfirmationSelectedVM;
                        break;
                    
                    case HPDIIInstallationProcess.LaunchCheckAnyAppsToInstall:
                        SelectWizard = HPDIIStepWizard.MaintenanceSelectionSoftwareOptionPage;
                        break;
                        
                    case HPDIIInstallationProcess.LaunchUninstallation:
                        SelectWizard = HPDIIStepWizard.UninstallationFinishSuccessful;
                        break;
                }
                
                // Run navigation on the user interface
                NavigateTo(SelectWizard);
            }
            else if (e.Error == null)
            {
                HPDIIProcessError processResult = (HPDIIProcessError)e.Result;
                // The page is recorded before the switch so the handler navigates only when a case
                // changed it. Example: discovery returning FoundPrintersUnsuccessful changes
                // nothing, so the wizard stays put with IsProcessing cleared.
                HPDIIStepWizard currentWizard = SelectWizard;

                // The process has been finished unsuccessfully
                HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The process has been finished unsuccessfully.");
                IsProcessing = false;

                switch (InstallationProcess)
                {
                    case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                        // Only PrinterNotFound redirects discovery, to the connection-type page.
                        // There the user can choose another way to find the printer.
                        if (processResult == HPDIIProcessError.PrinterNotFound)
                        {
                            SelectWizard = HPDIIStepWizard.SelectConnectionTypePage;
                            HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DoWorkMaintenanceInstallation() ---> The discovering process has not found printers.");
                        }
                        break;

                    // Any non-NoError uninstallation result shows the unsuccessful finish page,
                    // which lists both removed and failed components.
                    case HPDIIInstallationProcess.LaunchUninstallation:
                        SelectWizard = HPDIIStepWizard.UninstallationFinishUnsuccessful;
                        break;
                }

                // Run again navigation on the user interface
                if (SelectWizard != currentWizard)
                {
                    NavigateTo(SelectWizard);
                }
            }
            else
            {
                // An exception thrown inside DoWorkMaintenanceInstallation arrives here as
                // e.Error. It is logged with its message, IsProcessing is cleared, and the wizard
                // stays on its current page.
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:RunWorkerMaintenanceInstallationCompleted() ---> The process has failed: " + e.Error.Message);
                IsProcessing = false;
            }
        }
        
        /// <summary>
        /// Check if the features has been selected to calculate the space required needed.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments of the event.</param>
        protected override void OnFeatureSizeChecked(Object sender, EventArgs e)
        {
            // Subscribed to each listed component's FeatureSelected event. The total size is
            // recomputed first, then the Next button state from the current selection.
            GetTotalFeatureSize();
            IsEnabledNextButton = CheckSelectedComponents(false);
        }
        #endregion Internal Methods

        #region Private Methods

        private void OnInstallationProcessIsCompletedStatus(object sender, EventArgs e)
        {
            // The assignment inside the argument increments NumberOfComponentsInstalled and passes
            // the new value. Example: from 1 of 3 it builds the text for 2 of 3.
            IndexStep = MakeIndexStepText("litInstallingComponent", NumberOfComponentsInstalled = NumberOfComponentsInstalled + 1, NumberOfComponentsSelected);
        }
        
        private bool CheckIfAnyAppToInstall()
        {
            // True when at least one app from GetAppsToInstall is not marked installed. An empty
            // list gives false, which leaves the add-software option disabled.
            return GetAppsToInstall().Any(x => x.IsInstalled == false);
        }

        /// <summary>
        /// Check the components to unistall. Calculate the enable state of the 'OK' button depending on the state of the components.
        /// </summary>
        /// <returns>The state of the process if the wizard page has been fulfil or not.</returns>
        private ICollection<InstallConfigurationBase> GetComponentsToUnInstall()
        {
            // Installed drivers are listed first, then installed apps. The result becomes
            // Components in StartComponentsToUnInstall.
            ICollection<InstallConfigurationBase> componentsCollection = new List<InstallConfigurationBase>();
            Driver driverXML;
            OsIdDriver osIdDriverXML;

            // Obtain list of drivers 
            foreach (string driverName in CurrentInstallationManager.GetPrintersDriversInstalled())
            {
                // Maps the installed driver name to the configuration Id that the description and
                // driver lookups use.
                string driverRequired = CurrentInstallationManager.GetInfoRequired(driverName, HPDIIMaintenanceComponentsToInstall.Drivers);

                using (InstallConfigurationBase driverComponent = new InstallDriverConfigurationVM())
                {
                    // Each text tries the Driver entry first and falls back to DriverV4 when the
                    // result is empty. Example: a driver described only in the V4 data gets all
                    // three texts from DriverV4.
                    driverComponent.Title = GetDescription(driverRequired, ElementType.Driver, DescriptionType.Title);
                    if (string.IsNullOrEmpty(driverComponent.Title))
                    {
                        driverComponent.Title = GetDescription(driverRequired, ElementType.DriverV4, DescriptionType.Title);
                    }

                    driverComponent.ShortDescription = GetDescription(driverRequired, ElementType.Driver, DescriptionType.Short);
                    if (string.IsNullOrEmpty(driverComponent.ShortDescription))
                    {
                        driverComponent.ShortDescription = GetDescription(driverRequired, ElementType.DriverV4, DescriptionType.Short);
                    }

                    driverComponent.LongDescription = GetDescription(driverRequired, ElementType.Driver, DescriptionType.Long);
                    if (string.IsNullOrEmpty(driverComponent.LongDescription))
                    {
                        driverComponent.LongDescription = GetDescription(driverRequired, ElementType.DriverV4, DescriptionType.Long);
                    }
                    
                    // Every entry starts selected and not mandatory, so the user can deselect any
                    // of them before confirming.
                    driverComponent.IsSelected = true;
                    driverComponent.IsInstalled = false;
                    driverComponent.Mandatory = false;
                    driverComponent.DriverName = driverName;
                    driverComponent.Id = driverRequired;

                    // Take the driver from xml file
                    driverXML = (from x in ConfigManager.ConfigData.DriverList where x.Id == driverRequired select x).SingleOrDefault();
                    // DriverList is searched first, then DriverListV4. SingleOrDefault throws if
                    // one list holds the same Id twice, and StartComponentsToUnInstall catches and
                    // logs that exception.
                    if (driverXML == null)
                    {
                        driverXML =
                            (from x in ConfigManager.ConfigData.DriverListV4 where x.Id == driverRequired select x).SingleOrDefault();
                    }
                    
                    // Do the mapping to get the correct OS information for file path for Driver, IO and OS info
                    if ((null != driverXML) && (driverXML.OSList.Count > 0))
                    {
                        // Single needs exactly one OS entry matching the current architecture or
                        // "All". No match or several matches throw, which stops the whole listing.
                        // When the driver is not found or has no OS entries, FilePath and
                        // FeatureSize stay unset.
                        osIdDriverXML = driverXML.OSList.Single(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");
                        driverComponent.FilePath = osIdDriverXML.FilePath;
                        driverComponent.FeatureSize = osIdDriverXML.FeatureSizeMB;
                    }

                    // Toggling this component recomputes the required space and the Next state
                    // through OnFeatureSizeChecked.
                    driverComponent.FeatureSelected += OnFeatureSizeChecked;

                    // Test if there are several component with the same Id
                    int sameIdCount = componentsCollection.Where(x => x.Id == driverComponent.Id).Count();

                    // Several installed driver names can resolve to the same Id. Only the first
                    // one is kept; for example, two names both resolving to one Id produce a
                    // single entry.
                    if (sameIdCount == 0)
                    {
                        componentsCollection.Add(driverComponent);
                    }
                }
            }

            // Obtain list of apps 
            foreach (string appName in GetAppsInstalled)
            {
                // Apps are added without the duplicate-Id check used for drivers, so each name in
                // GetAppsInstalled yields one entry.
                using (InstallConfigurationBase appComponent = new InstallAppConfigurationVM())
                {
                    appComponent.Title = GetDescription(appName, ElementType.App, DescriptionType.Title);
                    appComponent.ShortDescription = GetDescription(appName, ElementType.App, DescriptionType.Short);
                    appComponent.LongDescription = GetDescription(appName, ElementType.App, DescriptionType.Long);
                    
                    appComponent.IsSelected = true;
                    appComponent.IsInstalled = false;
                    appComponent.Mandatory = false;
                    appComponent.Id = appName;

                    // Take the App from xml file
                    OsIdApp osIdAppXML = CurrentInstallationManager.SelectAnyAppIdFromConfigFile(appName);

                    // Null means the configuration has no matching app. The entry then keeps only
                    // its texts, flags and Id, with no installer path or size.
                    if (osIdAppXML != null)
                    {
                        appComponent.FilePath = osIdAppXML.MSIInstallerPath;
                        appComponent.FeatureSize = osIdAppXML.FeatureSizeMB;
                        
                        appComponent.RegistryPath = osIdAppXML.RegistryPath;
                        appComponent.OSType = osIdAppXML.OSType;
                        appComponent.ProductCodeUUID = osIdAppXML.ProductCodeUUID;
                        appComponent.Uninstall = osIdAppXML.Uninstall;
                        appComponent.VersionNumber = osIdAppXML.VersionNumber;
                    }

                    appComponent.FeatureSelected += OnFeatureSizeChecked;

                    componentsCollection.Add(appComponent);
                }
            }

            return componentsCollection;
        }
        
        /// <summary>
        /// Choose the best wizard page to show to the user based on his decision in the selection view for Hardware option open point.
        /// </summary>
        /// <returns>The wizard page to show.</returns>
        private HPDIIStepWizard SelectThirdViewFromDiscovery()
        {
            // A found printer with the install-new-printer option leads to components (drivers and
            // apps), and a found printer otherwise leads to apps only. Not-found, help-me, or no
            // option at all all lead to the connection-type page.
            HPDIIStepWizard resultWizard = HPDIIStepWizard.SelectConnectionTypePage;

            if (FoundPrinterIsChecked)
            {
                if (InstallNewPrinterIsChecked)
                {
                    resultWizard = HPDIIStepWizard.ComponentsToInstallPage;
                }
                else 
                {
                    resultWizard = HPDIIStepWizard.AppsToInstallPage;
                }
            }
            else if (NotFoundPrinterIsChecked)
            {
                resultWizard = HPDIIStepWizard.SelectConnectionTypePage;
            }
            else if (HelpMeIsChecked) 
            {
                resultWizard = HPDIIStepWizard.SelectConnectionTypePage;
            }            

            return resultWizard;
        }        
        
        /// <summary>
        /// Select the second wizard page to show to the user based on his decision in the selection view for Maintenance options.
        /// </summary>
        /// <returns>The wizard page to show.</returns>
        private HPDIIStepWizard SelectSecondViewFromManintenanceOptions()
        {
            // The initial value is always overwritten. The priority is printer, then software, and
            // uninstall when neither option is checked.
            HPDIIStepWizard resultWizard = HPDIIStepWizard.SelectConnectionTypePage;

            if (InstallNewPrinterIsChecked)
            {
                resultWizard = HPDIIStepWizard.DiscoveryPrintersPage;
            }
            else if (InstallNewSoftwareIsChecked)
            {
                resultWizard = HPDIIStepWizard.AppsToInstallPage;
            }
            else 
            {
                resultWizard = HPDIIStepWizard.UninstallSelectedPage;
            }

            return resultWizard;
        }

        /// <summary>
        /// Method called to manage and initialize the uninstall process in background.
        /// </summary>    
        private HPDIIProcessError StartComponentsToUnInstall()
        {
            // ProcessUnsuccessful is returned for an empty list or a caught exception. The
            // completion handler has no branch for this process on failure, so the wizard stays on
            // UninstallSelectedPage.
            HPDIIProcessError result = HPDIIProcessError.ProcessUnsuccessful;
            HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:StartComponentsToUnInstall() ---> Start components to uninstall process.");

            try
            {
                // Clear the collection of components to unistall
                Components.Clear();

                // The freshly built list replaces the cleared collection rather than being added
                // into it.
                Components = GetComponentsToUnInstall();
            }
            catch (Exception error)
            {
                // Failures are written at Info level with only the exception message. The empty or
                // unchanged Components then decides the result below.
                HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:StartComponentsToUnInstall() ---> There was an error accessing the list of supported SKU.");
                HPDIntegratedInstallerLogger.Logger.Info(error.Message);
            }

            // Example: no drivers and no apps installed gives a count of 0, so the result stays
            // ProcessUnsuccessful and no size is computed.
            if (Components != null && Components.Count > 0)
            {
                result = HPDIIProcessError.NoError;
                // The size total and Next state are computed here on the worker thread, before the
                // completion handler enters the next page.
                GetTotalFeatureSize();
                IsEnabledNextButton = CheckSelectedComponents(false);
            }

            return result;        
        }        

        /// <summary>
        /// Method called to manage and initialize the install of only software in background.
        /// </summary>
        private HPDIIProcessError StartComponentsToInstall()
        {
            // Same pattern as the uninstall listing, but for apps only.
            // DoWorkMaintenanceInstallation uses it when no printer option is checked on the
            // software path.
            HPDIIProcessError result = HPDIIProcessError.ProcessUnsuccessful;
            HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:StartComponentsToInstall() ---> Start components to install process.");

            try
            {
                // Clear the collection of components to install
                Components.Clear();

                // The apps list replaces the cleared collection. As in the uninstall listing, an
                // empty list leads to ProcessUnsuccessful.
                Components = GetAppsToInstall();
            }
            catch (Exception error)
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:StartComponentsToInstall() ---> There was an error accessing the list of supported SKU.");
                HPDIntegratedInstallerLogger.Logger.Info(error.Message);
            }

            // A non-empty list returns NoError, which moves the wizard to
            // AppsToInstallSelectedPage. Otherwise the wizard stays on the apps page.
            if (Components != null && Components.Count > 0)
            {
                result = HPDIIProcessError.NoError;
                GetTotalFeatureSize();
                IsEnabledNextButton = CheckSelectedComponents(false);
            }

            return result;
        }
        #endregion


    }
}
