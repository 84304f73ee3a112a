/*
 * View model for an upgrade wizard that walks the user from a start page to a list of upgradable
 * components, then a connection type page, an upgrading step and a finish page. NavigateTo sets
 * the visible step and its button flags, while SelectNextPage and SelectBackPage choose the next
 * step from the current SelectWizard. Two steps start a BackgroundWorker: one scans installed
 * drivers and configured apps for newer versions, and one runs the upgrade itself.
 * InstallationProcess is set before each worker starts and is read by both the work method and the
 * completion handler, which moves the wizard forward only on success. During the upgrade,
 * completion events from the installation manager advance a shared counter that drives the
 * progress text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;


namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    /// <summary>
    /// Navigation is centralised in NavigateTo, so every step change, whether from a button or from
    /// a finished worker, resets and then republishes the visual state.
    /// </summary>
    public class WizardUpgradeInstallationVM : WizardInstallationBase
    {
        /// <summary>
        /// Holds the worker from the most recent StartInstallationWorker call; each call replaces
        /// it.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Created lazily on the first read of CancelProcessCommand and reused afterwards.
        /// </summary>
        private RelayCommand cancelProcessCommand;

        #region Constructor

        /// <summary>
        /// Passes an empty string to the base constructor and does no setup of its own; the wizard
        /// only starts once InitializeObject supplies a controller.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The method to call is not virtual method, it's an abstract method and I know that the call is for it, not for virtual bass clas method.")]
        public WizardUpgradeInstallationVM()
            : base(string.Empty)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fixed caption passed to both cancel warnings in CanExecuteCancelling.
        /// </summary>
        public static string ApplicationName
        {
            get { return "HP Large Format Installer"; }
        }

        /// <summary>
        /// Set true on entering the upgrading step and false on reaching the upgrade finish page;
        /// while true, cancelling shows an OK-only warning instead of a Yes/No question.
        /// </summary>
        public bool IsUpgradingInProgress { get; set; }
        /// <summary>
        /// Set only when Next on the upgrade finish page opens the maintenance wizard and closes
        /// this view, marking a forward exit rather than a cancel.
        /// </summary>
        public bool IsNextButtonInUpgradeProcessClicked { get; set; }


        public ICommand CancelProcessCommand
        {
            get
            {
                // The command parameter is ignored, so every execution goes through the
                // confirmation in CancelProcess.
                return cancelProcessCommand ?? (cancelProcessCommand = new RelayCommand(param => CancelProcess()));
            }
        }

        /// <summary>
        /// The view closes only when the user confirms. IsCancelButtonClicked is set before
        /// CloseView, so the flag is already in place while the view closes.
        /// </summary>
        public void CancelProcess()
        {
            if (CanExecuteCancelling())
            {
                IsCancelButtonClicked = true;
                CloseView();
                HPDIntegratedInstallerLogger.Logger.Info("WizardUpgradeInstallationVM.CancelProcess --> the process has been cancelled manually.");
            }
        }

        /// <summary>
        /// Shows a warning whose text depends on whether an upgrade is running and returns what
        /// AdviceMessageBox reports. During an upgrade the box offers only an OK button; otherwise
        /// it offers Yes and No.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelling", Justification = "Cancelling is correct spelling in en-uk")]
        public bool CanExecuteCancelling()
        {
            if (IsUpgradingInProgress)
            {
                return Controller.AdviceMessageBox(Locator.GetStringNames("litCancellingInformationMessageUpgrade"), ApplicationName, HPDIIMessageBoxType.Warning, HPDIIButtonBoxType.Ok, HPDIIOwnerVM.WizardUpgradeInstallationView);
            }
            return Controller.AdviceMessageBox(Locator.GetStringNames("litCancellingInformationMessage"), ApplicationName, HPDIIMessageBoxType.Warning, HPDIIButtonBoxType.YesNo, HPDIIOwnerVM.WizardUpgradeInstallationView);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Must run before any navigation, because every step reads its view from Controller. It
        /// then opens the first upgrade page.
        /// </summary>
        public override void InitializeObject(INavigationController controllerObject)
        {
            Controller = controllerObject;
            NavigateTo(HPDIIStepWizard.FirstPageUpgrade);
        }

        /// <summary>
        /// The upgrade flow ignores the option and always answers with the finish page.
        /// </summary>
        protected override HPDIIStepWizard SelectSecondViewFromSelectConnectionType(bool selectOption)
        {
            return HPDIIStepWizard.FinishPage;
        }

        /// <summary>
        /// Resets the visual state with StartVisualElements, records the step in SelectWizard, sets
        /// the flags and view for that step, then publishes the changes with UpdateVisualElements.
        /// Steps without a case here only get the reset and the update.
        /// </summary>
        protected override void NavigateTo(HPDIIStepWizard stepWizard)
        {
            StartVisualElements();
            SelectWizard = stepWizard;
            
            switch (stepWizard)
            {
                case HPDIIStepWizard.FirstPageUpgrade:
                    FirstStepIsSelected = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    StepOneView = Controller.StartUpgradeInstallation;                                                            
                    break;
                // Entering this step starts the background scan. The Next button's enabled state
                // is left to the scan and to OnFeatureSizeChecked, which both set it from
                // CheckSelectedComponents.
                case HPDIIStepWizard.ComponentsToUpgradePage:
                    SecondStepIsSelected = true;
                    IsVisibleNextButton = true;
                    IsVisibleCancelButton = true;
                    StepTwoView = Controller.ComponentsToUpgradePage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchComponentsToUpgrade);
                    break;
                // Reached when the scan completes; no new view is assigned, so the component list
                // stays in StepTwoView, and Next leads on to the upgrading step.
                case HPDIIStepWizard.SelectConnectionTypePage:
                    SecondStepIsSelected = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    break;
                // Cancel stays visible but disabled for the whole upgrade. The selection filtering
                // is done before the worker starts, so the worker reads ComponentsSelected after
                // FilterComponentsSelected has run.
                case HPDIIStepWizard.UpgradingComponentsPage:
                    ThirdStepIsSelected = true;
                    ProgressBarIsVisible = true;
                    IsVisibleCancelButton = true;
                    IsUpgradingInProgress = true;
                    IsInstallingInProgress = false;
                    IsEnabledCancelButton = false;
                    FilterComponentsSelected();
                    StepThreeView = Controller.UpgradingComponentsPage;
                    StartInstallationWorker(HPDIIInstallationProcess.LaunchUpgrade);
                    break;
                // Ends the upgrade: Cancel is enabled again, and clearing IsUpgradingInProgress
                // makes cancelling ask Yes/No again. The outcome lists are filtered before the
                // finished view is shown.
                case HPDIIStepWizard.FinishPageUpgrade:
                    FinishStepIsSelected = true;
                    IsVisibleNextButton = true;
                    IsEnabledNextButton = true;
                    IsVisibleCancelButton = true;
                    IsEnabledCancelButton = true;
                    IsUpgradingInProgress = false;
                    FilterComponentsReadyInstalled();
                    FilterComponentsFailInstalled();
                    StepFinishView = Controller.FinishedUpgradePage;
                    break;
            }
            UpdateVisualElements();
        }
        /// <summary>
        /// Returns an empty collection when no SKU is given. Otherwise the drivers for the SKU and
        /// port come first, followed by the apps, and each Concat is materialised with ToList.
        /// </summary>
        protected override ICollection<InstallConfigurationBase> GetComponentsToInstall(SKUConfigurationData skuSelected, HPDIIPortType portType, HPDIIMaintenanceComponentsToInstall typeOfComponent)
        {
            ICollection<InstallConfigurationBase> result = new Collection<InstallConfigurationBase>();            
            if (skuSelected != null)
            {
                ICollection<InstallConfigurationBase> driversToAdd = GetDriversToInstall(skuSelected, portType);
                result = result.Concat(driversToAdd).ToList();
                ICollection<InstallConfigurationBase> appsToAdd = GetAppsToInstall();
                result = result.Concat(appsToAdd).ToList();
            }
            return result;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Selects next page overriding the partial one.
        /// </summary>
        protected override void SelectNextPage()
        {
            // Only the steps listed below move forward; from any other step, Next does nothing.
            switch (SelectWizard)
            {
                case HPDIIStepWizard.FirstPageUpgrade:
                    NavigateTo(HPDIIStepWizard.ComponentsToUpgradePage);
                    break;
                case HPDIIStepWizard.ComponentsToUpgradePage:
                    //No hay nada mas que hacer, ya se habrán escogido además los componentes a actualizar en la pagina anterior y este botón únicamente se habilita en la misma cuando se ha escogido un componente como minimo
                    break;
                case HPDIIStepWizard.InstallingComponentsPage:
                    NavigateTo(HPDIIStepWizard.FinishPageUpgrade);
                    break;
                // The maintenance wizard is shown and the flag is set before this view closes.
                case HPDIIStepWizard.FinishPageUpgrade:
                    Controller.ShowWizardMaintenanceInstallationView();
                    IsNextButtonInUpgradeProcessClicked = true;
                    CloseView();
                    break;
                // Next on the connection type page starts the actual upgrade.
                case HPDIIStepWizard.SelectConnectionTypePage:
                    NavigateTo(HPDIIStepWizard.UpgradingComponentsPage);
                    break;
            }
        }

        /// <summary>
        /// Selects back page overriding the partial one.
        /// </summary>
        protected override void SelectBackPage()
        {
            // Back acts only from the installing-components step. It returns to the component
            // list, and NavigateTo then restarts the scan for that step.
            switch (SelectWizard)
            {
                case HPDIIStepWizard.InstallingComponentsPage:
                    NavigateTo(HPDIIStepWizard.ComponentsToUpgradePage);
                    break;
            }
        }
        /// <summary>
        /// Starts the installation work.
        /// </summary>
        protected override void StartInstallationWorker(HPDIIInstallationProcess installationProcess)
        {
            // InstallationProcess must be set before the worker starts, because both
            // DoWorkUpgradeInstallation and the completion handler branch on it.
            InstallationProcess = installationProcess;
            StartStatusProcess();

            // Run the upgrade work in a different thread.
            using (worker = new BackgroundWorker())
            {
                worker.WorkerReportsProgress = false;
                worker.WorkerSupportsCancellation = false;
                // DoWorkUpgradeInstallation runs on a thread-pool thread. The completion handler
                // is raised through the synchronization context of the starting thread, which for
                // a WPF dispatcher thread is the UI thread.
                worker.DoWork += new DoWorkEventHandler(DoWorkUpgradeInstallation);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerUpgradeInstallationCompleted);
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Does the work of the upgrade installation in a thread.
        /// </summary>
        protected void DoWorkUpgradeInstallation(object sender, DoWorkEventArgs e)
        {
            // A null argument is only logged; no result is set and no flags change.
            if (e == null)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardUpgradeInstallationVM:DoWorkUpgradeInstallation() ---> The process has ever been initiated.");
                return;
            }
            HPDIIProcessError processCode = HPDIIProcessError.HasFail;

            HPDIntegratedInstallerLogger.Logger.Info("WizardUpgradeInstallationVM:DoWorkUpgradeInstallation() ---> The worker launch the process.");
            // IsProcessingError is cleared first so that a failure from an earlier run does not
            // carry over.
            IsProcessing = true;
            IsProcessingError = false;
            switch (InstallationProcess)
            {
                case HPDIIInstallationProcess.LaunchUpgrade:
                    // The counter starts at 1, so the first progress text is built from 1 and the
                    // selected count. Each completion event then adds one.
                    NumberOfComponentsInstalled = 1;
                    IndexStep = MakeIndexStepText("litUpgradingComponent", this.NumberOfComponentsInstalled, this.NumberOfComponentsSelected);
                    // Subscribing before StartUpgrade lets each completion event raised during the
                    // upgrade advance the step text.
                    CurrentInstallationManager.ProcessIsCompletedStatusChanged += OnUpgradeProcessIsCompletedStatus;
                    e.Result = this.CurrentInstallationManager.StartUpgrade(ComponentsSelected);
                    break;
                case HPDIIInstallationProcess.LaunchComponentsToUpgrade:
                    e.Result = StartComponentsToUpgrade();
                    break;
            }                                       
            // The worker's result is read back as an HPDIIProcessError; only HasFail sets the
            // error flag here.
            processCode = (HPDIIProcessError)e.Result;
            if (processCode == HPDIIProcessError.HasFail)
            {
                IsProcessingError = true;
                HPDIntegratedInstallerLogger.Logger.Error("WizardUpgradeInstallationVM:DoWorkUpgradeInstallation() ---> The process has failed.");                
            }                        
        }

        /// <summary>
        /// Does the work of the installation in a thread. Runs completed method.
        /// </summary>
        protected void RunWorkerUpgradeInstallationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardUpgradeInstallationVM:DoWorkMaintenanceInstallation() --->  The process has failed.");
                return;
            }
            // Navigation happens only when the worker did not throw and reported HasSuccess. On
            // failure the wizard stays on the current step and IsProcessing is left unchanged.
            if ((e.Error == null) && ((HPDIIProcessError)e.Result == HPDIIProcessError.HasSuccess))
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardUpgradeInstallationVM:DoWorkMaintenanceInstallation() ---> The process has been finished successfully.");
                IsProcessing = false;
                // The next step follows from the finished process: an upgrade goes to the finish
                // page, and a scan goes to the connection type page that NavigateTo then shows.
                switch (InstallationProcess)
                {
                    case HPDIIInstallationProcess.LaunchUpgrade:
                        SelectWizard = HPDIIStepWizard.FinishPageUpgrade;
                        break;
                    case HPDIIInstallationProcess.LaunchComponentsToUpgrade:
                        SelectWizard = HPDIIStepWizard.SelectConnectionTypePage;
                        break;
                }
                NavigateTo(SelectWizard);                
            }
        }

        /// <summary>
        /// Raised by a component's FeatureSelected event. It recalculates the total size and
        /// re-evaluates the Next button for the changed selection.
        /// </summary>
        protected override void OnFeatureSizeChecked(object sender, System.EventArgs e)
        {
            GetTotalFeatureSize();
            IsEnabledNextButton = CheckSelectedComponents(false);
        }       

        /// <summary>
        /// The counter is incremented inside the call, so the text uses the new value. With 3
        /// selected and the counter at 1, the first event produces the text for 2 of 3.
        /// </summary>
        private void OnUpgradeProcessIsCompletedStatus(object sender, System.EventArgs e)
        {
            IndexStep = MakeIndexStepText("litUpgradingComponent", this.NumberOfComponentsInstalled = this.NumberOfComponentsInstalled + 1, this.NumberOfComponentsSelected);
        }

        /// <summary>
        /// Exceptions while reading components are logged and swallowed. The result then depends
        /// only on whether the list ends up non-empty.
        /// </summary>
        private HPDIIProcessError StartComponentsToUpgrade()
        {
            HPDIIProcessError code = HPDIIProcessError.HasFail;

            HPDIntegratedInstallerLogger.Logger.Info("WizardUpgradeInstallationVM:StartComponentsToUpgrade() ---> Start components to upgrade process.");
            
            try
            {
                // The current list is cleared before it is replaced. If GetComponentsToUpgrade
                // throws, Components stays cleared and empty, so the method returns HasFail.
                Components.Clear();
                Components = GetComponentsToUpgrade();
            }
            catch (System.Exception e)
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardUpgradeInstallationVM:StartComponentsToUpgrade() ---> There was an error accessing the list of supported SKU.");
                HPDIntegratedInstallerLogger.Logger.Info(e.Message);
            }

            // A null or empty list counts as failure, which keeps the wizard from advancing to the
            // connection type page.
            if (this.Components != null && this.Components.Count > 0)
            {
                code = HPDIIProcessError.HasSuccess;
                GetTotalFeatureSize();                
                IsEnabledNextButton = CheckSelectedComponents(false);
            }

            return code;
        }

        /// <summary>
        /// Builds the upgrade candidates from installed printer drivers and configured app ids.
        /// Each candidate is pre-selected and not mandatory, and it is kept only when
        /// IsNewVersionAvailable reports a newer config-file version than the one read from the
        /// registry.
        /// </summary>
        private ICollection<InstallConfigurationBase> GetComponentsToUpgrade()
        {
            ICollection<InstallConfigurationBase> elements = new List<InstallConfigurationBase>();
            foreach (string driverName in CurrentInstallationManager.GetPrintersDriversInstalled())
            {
                string infoRequired = CurrentInstallationManager.GetInfoRequired(driverName, HPDIIMaintenanceComponentsToInstall.Drivers);
                using (InstallConfigurationBase driverComponent = new InstallDriverConfigurationVM())
                {
                    driverComponent.Title = WizardInstallationBase.GetDescription(infoRequired, ElementType.Driver, DescriptionType.Title);
                    driverComponent.ShortDescription = WizardInstallationBase.GetDescription(infoRequired, ElementType.Driver, DescriptionType.Short);
                    driverComponent.LongDescription = WizardInstallationBase.GetDescription(infoRequired, ElementType.Driver, DescriptionType.Long);
                    driverComponent.IsSelected = true;
                    driverComponent.IsInstalled = false;
                    driverComponent.Mandatory = false;
                    driverComponent.DriverName = driverName;
                    driverComponent.Id = infoRequired;
                    // From Config File
                    OsIdDriver driverConfigInformation = WizardInstallationBase.SelectAnyDriverIdFromConfigFile(infoRequired);
                    RegistryView registryView = RegistryView.Registry32;
                    if (driverConfigInformation != null)
                    {
                        driverComponent.FilePath = driverConfigInformation.FilePath;
                        driverComponent.FeatureSize = driverConfigInformation.FeatureSizeMB;
                        registryView = (ArchitectureOS.ArchitectureValue == "x64") ? Microsoft.Win32.RegistryView.Registry64 : Microsoft.Win32.RegistryView.Registry32;
                    }

                    // The installed version is read from the DriverVersion value under the
                    // driver's registry path, in the view chosen above.
                    string driverSoftRegistryVersion = HPDesignjetVersion.GetVersionFromRegistry("DriverVersion", CurrentInstallationManager.GetRegistryDriverPath(driverComponent.DriverName), HPDesignjetTypeOfRegistryBase.HKLMSoftware, registryView);
                    string versionInConfigFile = CurrentInstallationManager.GetVersionFromConfigFile(ElementType.Driver, driverComponent.DriverName);
                    if (HPDesignjetVersion.IsNewVersionAvailable(driverSoftRegistryVersion, versionInConfigFile))
                    {                        
                        driverComponent.FeatureSelected += this.OnFeatureSizeChecked;                        
                        // Drivers are de-duplicated by Id, which is the info string. Two installed
                        // drivers that map to the same info therefore add a single entry.
                        if (elements.Count(x => x.Id == driverComponent.Id) == 0)
                        {
                            elements.Add(driverComponent);
                        }
                    }
                }
            }

            foreach (string appId in CurrentInstallationManager.GetAppsIdsToInstall())
            {
                InstallConfigurationBase appComponent = new InstallAppConfigurationVM();
                try
                {
                    appComponent.Title = WizardInstallationBase.GetDescription(appId, ElementType.App, DescriptionType.Title);
                    appComponent.ShortDescription = WizardInstallationBase.GetDescription(appId, ElementType.App, DescriptionType.Short);
                    appComponent.LongDescription = WizardInstallationBase.GetDescription(appId, ElementType.App, DescriptionType.Long);
                    appComponent.IsSelected = true;
                    appComponent.IsInstalled = false;
                    appComponent.Mandatory = false;
                    appComponent.Id = appId;
                    // Without config information, RegistryPath stays unset when the version is
                    // read. Here the registry view follows the app's own OSType rather than the OS
                    // architecture.
                    OsIdApp appConfigInformation = CurrentInstallationManager.SelectAnyAppIdFromConfigFile(appId);
                    RegistryView registryView = RegistryView.Registry32;
                    if (appConfigInformation != null)
                    {
                        appComponent.FilePath = appConfigInformation.MSIInstallerPath;
                        appComponent.FeatureSize = appConfigInformation.FeatureSizeMB;
                        appComponent.RegistryPath = appConfigInformation.RegistryPath;
                        appComponent.OSType = appConfigInformation.OSType;
                        appComponent.ProductCodeUUID = appConfigInformation.ProductCodeUUID;
                        appComponent.Uninstall = appConfigInformation.Uninstall;
                        appComponent.VersionNumber = appConfigInformation.VersionNumber;                            
                        registryView = (appComponent.OSType == "x64") ? Microsoft.Win32.RegistryView.Registry64 : Microsoft.Win32.RegistryView.Registry32;
                    }

                    // The AppVersion value is read under the registry path taken from the app's
                    // config.
                    string applicationRegistryVersion = HPDesignjetVersion.GetVersionFromRegistry("AppVersion", appComponent.RegistryPath, HPDesignjetTypeOfRegistryBase.HKLMSoftware, registryView);
                    string versionInConfigFile = CurrentInstallationManager.GetVersionFromConfigFile(ElementType.App, appComponent.Id);

                    if (HPDesignjetVersion.IsNewVersionAvailable(applicationRegistryVersion, versionInConfigFile))
                    {                            
                        appComponent.FeatureSelected += this.OnFeatureSizeChecked;
                        // Apps are added without the Id check used for drivers.
                        elements.Add(appComponent);
                    }                        
                }
                finally
                {
                    if (appComponent != null)
                    {
                        appComponent.Dispose();
                    }
                }
            }
            return elements;
        }

        #endregion
    }
}
