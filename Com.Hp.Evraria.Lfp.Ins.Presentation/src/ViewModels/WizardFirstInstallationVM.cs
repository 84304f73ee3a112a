/*
 * Runs a first-installation wizard as a view model. NavigateTo sets the visibility flags and page
 * for each step, and the discovery, component-listing and installation steps start a
 * BackgroundWorker. The worker picks its job from InstallationProcess and stores an
 * HPDIIProcessError as its result. The completion handler maps that job and result to the next
 * step and calls NavigateTo again, so those steps advance without user input. SelectNextPage and
 * SelectBackPage map the current SelectWizard to a step for Next and Back, and static properties
 * expose publicity text and the download link read from ConfigManager. InitializeObject must run
 * first, because it sets the Controller that supplies every page and the cancel message box.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;

    /// <summary>
    /// Class WizardFirstInstallationVM
    /// </summary>
    public class WizardFirstInstallationVM : WizardInstallationBase
    {
        /// <summary>
        /// The worker
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// The command to handle the cancel process for the user
        /// </summary>
        private RelayCommand cancelProcessCommand;

        /// <summary>
        /// The command to handle open navigation to the description for each component
        /// </summary>
        private RelayCommand openNavigationCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardFirstInstallationVM" /> class.
        /// </summary>
        /// <param name="installationDirectory">The directory where the tool is installed, needed to find configuration files.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The method to call is not virtual method, it's an abstract method and I know that the call is for it, not for virtual bass clas method.")]
        public WizardFirstInstallationVM(string installationDirectory)
            : base(installationDirectory)
        {
        }

        /// <summary>
        /// Gets a value of application Name to use in the wizard.
        /// </summary>
        /// <value>Application name.</value>
        public static string ApplicationName
        {
            // A fixed literal rather than a configured value; CanExecuteCancelling passes the same
            // text as the caption of its confirmation box.
            get { return "HP Large Format Installer"; }
        }

        /// <summary>
        /// Gets a value indicating whether the publicity is activated.
        /// </summary>
        public static bool PublicityIsActivated
        {
            // Read from ConfigManager.ConfigData on every access, with no copy kept here; the
            // FinishFirstView step reads it three times to choose between the Finish button and a
            // Next button leading to the publicity page.
            get { return ConfigManager.ConfigData.PublicityConfiguration.IsActivated; }
        }

        /// <summary>
        /// Gets the publicity label: HP Designjet Click
        /// </summary>
        public static string HpDesignjetClickDynamicLiteral
        {
            // The five publicity labels read positions 0 to 4 of RefPublicityStrings, so the order
            // of the configured list decides which text each label shows.
            get { return GetDescriptionByField(ConfigManager.ConfigData.PublicityConfiguration.RefPublicityStrings, 0); }
        }

        /// <summary>
        /// Gets the publicity label: Send to Print
        /// </summary>
        public static string SendToPrintDynamicLiteral
        {
            get { return GetDescriptionByField(ConfigManager.ConfigData.PublicityConfiguration.RefPublicityStrings, 1); }
        }

        /// <summary>
        /// Gets the publicity label: Drag and Print
        /// </summary>
        public static string DragAndPrintDynamicLiteral
        {
            get { return GetDescriptionByField(ConfigManager.ConfigData.PublicityConfiguration.RefPublicityStrings, 2); }
        }

        /// <summary>
        /// Gets the publicity label: Print Preview
        /// </summary>
        public static string PrintPreviewDynamicLiteral
        {
            get { return GetDescriptionByField(ConfigManager.ConfigData.PublicityConfiguration.RefPublicityStrings, 3); }
        }

        /// <summary>
        /// Gets the publicity label: Download for free
        /// </summary>
        public static string DownloadForFreeDynamicLiteral
        {
            get { return GetDescriptionByField(ConfigManager.ConfigData.PublicityConfiguration.RefPublicityStrings, 4); }
        }

        /// <summary>
        /// Gets a value Url for the publicity.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This url must be a string")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Machan", Justification = "Machan is an internal project name")]
        public static string UrlPathMachanPublicity
        {
            // Returned as configured, with no parsing or checking in this class.
            get { return ConfigManager.ConfigData.PublicityConfiguration.UrlDownload; }
        }

        /// <summary>
        /// Gets the projection to performance the cancel process request by the user
        /// </summary>
        public ICommand CancelProcessCommand
        {
            get
            {
                // Created on first access and then reused, so every binding that reads the
                // property gets the same command instance.
                if (this.cancelProcessCommand == null)
                {
                    this.cancelProcessCommand = new RelayCommand(param => this.CancelProcess());
                }

                return this.cancelProcessCommand;
            }
        }

        /// <summary>
        /// Gets the projection to performance the open navigation description request by the user
        /// </summary>
        public ICommand OpenNavigationCommand
        {
            get
            {
                // Same lazy pattern in one expression; each execution creates a new
                // OpenNavigationCommand and hands the command parameter to DoDisplayUrl.
                return this.openNavigationCommand ?? (this.openNavigationCommand = new RelayCommand(param => new OpenNavigationCommand().DoDisplayUrl(param)));
            }
        }

        /// <summary>
        /// This method set to false for canceling the installer process..
        /// </summary>
        public void CancelProcess()
        {
            // Nothing happens unless the user confirms, and a declined request is not logged.
            if (this.CanExecuteCancelling())
            {
                // While components are installing, the Cancel button is disabled so no second
                // request can be made while CancelInstallingProcess runs. Before installation
                // starts, the window is closed directly and IsCancelButtonClicked records that the
                // user quit.
                if (this.IsInstallingInProgress)
                {
                    this.IsEnabledCancelButton = false;
                    this.CancelInstallingProcess();
                }
                else
                {
                    this.IsCancelButtonClicked = true;
                    this.CloseView();
                }

                // Logged for both branches, but only after a confirmed request.
                HPDIntegratedInstallerLogger.Logger.Info("WizardFirstInstallationVM.CancelProcess --> the process has been cancelled manually.");
            }
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        /// <param name="controllerObject">The controller object where the call must go.</param>
        public override void InitializeObject(INavigationController controllerObject)
        {
            // Controller must be assigned before NavigateTo, which reads the discovery page from
            // it. The wizard always opens on connected-printer discovery, which starts a
            // background discovery straight away.
            this.Controller = controllerObject;
            this.NavigateTo(HPDIIStepWizard.DiscoverPrintersFirstView);
        }

        /// <summary>
        /// A method to launch a dialog window asking confirmation about the cancelling
        /// </summary>
        /// <returns>true if the message is affirmative</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelling", Justification = "Cancelling is correct spelling in en-uk")]
        public bool CanExecuteCancelling()
        {
            // Returns whatever AdviceMessageBox reports for this Yes/No warning, owned by the
            // first-installation wizard view.
            return this.Controller.AdviceMessageBox(Locator.GetStringNames("litCancellingInformationMessage"), "HP Large Format Installer", HPDIIMessageBoxType.Warning, HPDIIButtonBoxType.YesNo, HPDIIOwnerVM.WizardFirstInstallationView);
        }

        /// <summary>
        /// A method to decide the next wizard to view into the wizard.
        /// </summary>
        /// <param name="selectOption">It is used to decide the next wizard step.</param>
        /// <returns>The next view to view.</returns>
        protected override HPDIIStepWizard SelectSecondViewFromSelectConnectionType(bool selectOption)
        {
            // The initial value is always replaced by one branch. SelectNextPage passes
            // NetworkConnectIsChecked: true goes to FoundThePrinterByIPFirstView (a discovery by
            // address), and false goes to NewInstallationViewStepTwo (the component list).
            HPDIIStepWizard selectStepWizard = HPDIIStepWizard.DiscoverPrintersFirstView;
            if (!selectOption)
            {
                selectStepWizard = HPDIIStepWizard.NewInstallationViewStepTwo;
            }
            else
            {
                selectStepWizard = HPDIIStepWizard.FoundThePrinterByIPFirstView;
            }

            return selectStepWizard;
        }

        /// <summary>
        /// This is a method to launch the correct wizard step.
        /// </summary>
        /// <param name="stepWizard">It is the step of the wizard to launch.</param>
        protected override void NavigateTo(HPDIIStepWizard stepWizard)
        {
            // Each case below only turns flags on or assigns values; flags a case doesn't name
            // stay as StartVisualElements leaves them. UpdateVisualElements runs once after the
            // switch.
            this.StartVisualElements();

            // Recorded before the case runs because SelectNextPage, SelectBackPage and the worker
            // completion handler all read SelectWizard as the current step.
            this.SelectWizard = stepWizard;

            switch (stepWizard)
            {
                // Both discovery first views show progress, start the worker and leave Next
                // disabled. The completion handler then moves to the matching second view, which
                // enables Next and the printer list.
                case HPDIIStepWizard.DiscoverPrintersFirstView:
                    this.FirstStepIsSelected = true;
                    this.ProgressBarIsVisible = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleHelpMeOneRadioButton = true;
                    // The completion handler reads DiscoveryType to pick the second view.
                    // FoundThePrinterByIPFirstView doesn't set it, so the value in effect when
                    // that discovery ends decides between DiscoverPrintersSecondView and
                    // FoundThePrinterByIPSecondView.
                    this.DiscoveryType = HPDiscoveryType.DiscoverConnectedPrintersOnly;
                    this.StepOneView = this.Controller.DiscoveryPrintersPage;
                    this.StartInstallationWorker(HPDIIInstallationProcess.LaunchDiscoverPrinters);
                    break;
                case HPDIIStepWizard.DiscoverPrintersSecondView:
                    this.FirstStepIsSelected = true;
                    this.PrinterListIsEnable = true;
                    this.FoundPrinterIsChecked = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsEnabledNextButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleHelpMeOneRadioButton = true;
                    break;
                case HPDIIStepWizard.FoundThePrinterByIPFirstView:
                    this.FirstStepIsSelected = true;
                    this.ProgressBarIsVisible = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsVisibleBackButton = true;
                    this.IsVisibleCancelButton = true;
                    // Marks the by-address path; SelectConnectionTypeView reads it after a failed
                    // discovery to choose which not-found message to show.
                    this.IsPrinterRequiredByIP = true;
                    this.IsVisibleHelpMeTwoRadioButton = true;
                    this.StepOneView = this.Controller.DiscoveryPrintersPage;
                    this.StartInstallationWorker(HPDIIInstallationProcess.LaunchDiscoverPrinters);
                    break;
                case HPDIIStepWizard.FoundThePrinterByIPSecondView:
                    this.FirstStepIsSelected = true;
                    this.PrinterListIsEnable = true;
                    this.FoundPrinterIsChecked = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsEnabledNextButton = true;
                    this.IsVisibleBackButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleHelpMeTwoRadioButton = true;
                    break;
                case HPDIIStepWizard.NewInstallationViewStepOne:
                    this.FirstStepIsSelected = true;
                    break;
                case HPDIIStepWizard.NewInstallationViewStepTwo:
                    this.SecondStepIsSelected = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleBackButton = true;
                    // The component-listing worker starts here; on an Ok result the completion
                    // handler moves to InstallFirstView.
                    this.StepTwoView = this.Controller.ComponentsToInstallPage;
                    this.StartInstallationWorker(HPDIIInstallationProcess.LaunchComponentsToInstall);
                    break;
                case HPDIIStepWizard.InstallFirstView:
                    this.SecondStepIsSelected = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsEnabledNextButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleBackButton = true;
                    // Next starts enabled on this page; OnFeatureSizeChecked recalculates it each
                    // time the selection changes.
                    this.IsVisibleSpaceRequiredTextBlock = true;
                    break;
                case HPDIIStepWizard.SelectConnectionTypeView:
                    this.FirstStepIsSelected = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleNextButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleBackButton = true;

                    // IsProcessingError is set by the worker or the completion handler when
                    // discovery fails. Example: a by-address discovery returns
                    // PrinterCommunicationHasNotFoundPrinter, so DoWork sets the flag and the
                    // handler navigates here; IsPrinterRequiredByIP is true, so
                    // IsVisiblePrinterNotFoundTextBlock is shown.
                    if (this.IsProcessingError)
                    {
                        if (this.IsPrinterRequiredByIP)
                        {
                            this.IsVisiblePrinterNotFoundTextBlock = true;
                        }
                        else
                        {
                            this.IsVisiblePrinterNotFoundStartWindowTextBlock = true;
                        }
                    }

                    // Network connection is preselected and the host or address is cleared each
                    // time this page is entered, so a value typed earlier is gone after Back.
                    this.NetworkConnectIsChecked = true;
                    this.HostNameOrIPPrinter = string.Empty;
                    this.StepOneView = this.Controller.SelectConnectionTypePage;
                    break;
                case HPDIIStepWizard.ThirdView:
                    this.ThirdStepIsSelected = true;
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleCancelButton = true;

                    // While this flag is true, CancelProcess cancels the running installation
                    // instead of closing the window; FinishFirstView clears it.
                    this.IsInstallingInProgress = true;

                    this.FilterComponentsSelected();
                    // ComponentsSelected is filled by FilterComponentsSelected just above; with
                    // exactly one component, Cancel stays disabled for the whole installation.
                    if (this.ComponentsSelected.Count == 1)
                    {
                        this.IsEnabledCancelButton = false;
                    }

                    this.StartInstallationWorker(HPDIIInstallationProcess.LaunchInstallation);
                    this.StepThreeView = this.Controller.InstallingComponentsPage;
                    break;
                case HPDIIStepWizard.FinishFirstView:
                    this.FinishStepIsSelected = true;
                    // With publicity on, Finish is hidden and an enabled Next leads to
                    // FinishSecondView; with it off, only Finish is shown.
                    this.IsVisibleFinishButton = !PublicityIsActivated;
                    this.IsVisibleNextButton = PublicityIsActivated;
                    this.IsEnabledNextButton = PublicityIsActivated;

                    this.IsInstallingInProgress = false;

                    this.FilterComponentsReadyInstalled();
                    this.FilterComponentsFailInstalled();
                    this.FilterComponentsCanceledByInstallation();
                    this.FilterComponentsCancelledByUser();
                    this.StepFinishView = this.Controller.FinishedInstallationPage;
                    break;
                case HPDIIStepWizard.FinishSecondView:
                    this.FinishStepIsSelected = true;
                    this.IsVisibleSecondaryFinishButton = true;
                    this.IsVisibleDownloadButton = true;
                    this.StepFinishView = this.Controller.FinishedPublicityPage;
                    break;
                default:
                    break;
            }

            this.UpdateVisualElements();
        }

        /// <summary>
        /// A method to collect all ready components to install.
        /// </summary>
        /// <param name="skuSelected">SKU from configuration container.</param>
        /// <param name="portType">Port for communications.</param>
        /// <param name="typeOfComponent">The type of component to install.</param>
        /// <returns>Collection of ready Components to Install</returns>
        protected override ICollection<InstallConfigurationBase> GetComponentsToInstall(SKUConfigurationData skuSelected, HPDIIPortType portType, HPDIIMaintenanceComponentsToInstall typeOfComponent)
        {
            // With a null SKU the empty collection is returned. Otherwise drivers come first, then
            // applications. For example, 2 drivers and 3 applications give 5 entries in that
            // order.
            ICollection<InstallConfigurationBase> installToLaunch = new Collection<InstallConfigurationBase>();

            if (skuSelected != null)
            {
                ICollection<InstallConfigurationBase> driverToInstall = this.GetDriversToInstall(skuSelected, portType);
                // Concat followed by ToList builds a new List each time, so for a non-null SKU the
                // returned object is a List rather than the Collection created above.
                installToLaunch = installToLaunch.Concat(driverToInstall).ToList();

                ICollection<InstallConfigurationBase> appToInstall = this.GetAppsToInstall();
                installToLaunch = installToLaunch.Concat(appToInstall).ToList();
            }

            return installToLaunch;
        }

        /// <summary>
        /// A method to do the correct step to advance to the next step
        /// </summary>
        protected override void SelectNextPage()
        {
            // Only steps the user leaves with Next are handled here. The discovery first views and
            // NewInstallationViewStepTwo advance when their worker completes, so Next does nothing
            // on them.
            switch (this.SelectWizard)
            {
                case HPDIIStepWizard.DiscoverPrintersSecondView:
                    // Both discovery second views go through SelectSecondViewFromDiscovery, so the
                    // printer option the user checked decides between the component list and the
                    // connection type page.
                    this.NavigateTo(this.SelectSecondViewFromDiscovery());
                    break;
                case HPDIIStepWizard.InstallFirstView:
                    this.NavigateTo(HPDIIStepWizard.ThirdView);
                    break;
                case HPDIIStepWizard.SelectConnectionTypeView:
                    this.NavigateTo(this.SelectSecondViewFromSelectConnectionType(this.NetworkConnectIsChecked));
                    break;
                case HPDIIStepWizard.ThirdView:
                    this.NavigateTo(HPDIIStepWizard.FinishFirstView);
                    break;
                case HPDIIStepWizard.FoundThePrinterByIPSecondView:
                    this.NavigateTo(this.SelectSecondViewFromDiscovery());
                    break;
                case HPDIIStepWizard.FinishFirstView:
                    this.NavigateTo(HPDIIStepWizard.FinishSecondView);
                    break;
                case HPDIIStepWizard.NewInstallationViewStepOne:
                case HPDIIStepWizard.NewInstallationViewStepTwo:
                case HPDIIStepWizard.FoundThePrinterByIPFirstView:
                case HPDIIStepWizard.FinishSecondView:
                default:
                    break;
            }
        }

        /// <summary>
        /// A method to do the correct step to back to the previous step
        /// </summary>
        protected override void SelectBackPage()
        {
            // InstallFirstView and SelectConnectionTypeView both return to
            // DiscoverPrintersFirstView, which reruns discovery. Back from ThirdView re-enters
            // NewInstallationViewStepTwo, which relists components. The steps that only break have
            // no Back action.
            switch (this.SelectWizard)
            {
                case HPDIIStepWizard.InstallFirstView:
                case HPDIIStepWizard.SelectConnectionTypeView:
                    this.NavigateTo(HPDIIStepWizard.DiscoverPrintersFirstView);
                    break;
                case HPDIIStepWizard.ThirdView:
                    this.NavigateTo(HPDIIStepWizard.NewInstallationViewStepTwo);
                    break;
                case HPDIIStepWizard.FoundThePrinterByIPSecondView:
                    this.NavigateTo(HPDIIStepWizard.SelectConnectionTypeView);
                    break;
                case HPDIIStepWizard.FoundThePrinterByIPFirstView:
                case HPDIIStepWizard.DiscoverPrintersSecondView:
                case HPDIIStepWizard.NewInstallationViewStepTwo:
                default:
                    break;
            }
        }

        /// <summary>
        /// A method to create a background  worker to launch steps of the installation which needs to be on background.
        /// </summary>
        /// <param name="installationProcess">It is the type of the disk installation.</param>
        protected override void StartInstallationWorker(HPDIIInstallationProcess installationProcess)
        {
            // Must be set before the worker starts: DoWork reads it to pick the job, and the
            // completion handler reads it to pick the next step. StartStatusProcess runs on the
            // calling thread before the background work begins.
            this.InstallationProcess = installationProcess;
            this.StartStatusProcess();

            // Each call builds a new worker with its own handler subscriptions. Progress and
            // cancellation are off, so a running installation is stopped through
            // CancelInstallingProcess and not through the worker. RunWorkerAsync returns at once.
            using (this.worker = new BackgroundWorker())
            {
                this.worker.WorkerReportsProgress = false;
                this.worker.WorkerSupportsCancellation = false;
                this.worker.DoWork += this.DoWorkFirstInstallation;
                this.worker.RunWorkerCompleted += this.RunWorkerFirstInstallationCompleted;
                this.worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// It initiates the worker to do the installation in first time to the Printer.
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">The DoWork event argument.</param>
        protected void DoWorkFirstInstallation(object sender, DoWorkEventArgs e)
        {
            // With no event arguments, the method logs and returns without setting a result.
            if (e == null)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The process has ever been initiated.");
                return;
            }

            HPDIIProcessError error = HPDIIProcessError.None;

            HPDIntegratedInstallerLogger.Logger.Info("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The worker launch the process.");
            // IsProcessingError is reset at the start of every job, so a failure from an earlier
            // run does not carry into this one.
            this.IsProcessing = true;
            this.IsProcessingError = false;

            // Each job returns an HPDIIProcessError into e.Result, which the completion handler
            // reads back from RunWorkerCompletedEventArgs.Result.
            switch (this.InstallationProcess)
            {
                case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                    e.Result = this.StartDiscoverPrinters();
                    break;
                case HPDIIInstallationProcess.LaunchComponentsToInstall:
                    // A found printer calls StartComponentsToInstall with false and print-to-file
                    // calls it with true, both for all component types.
                    if (this.FoundPrinterIsChecked)
                    {
                        e.Result = this.StartComponentsToInstall(false, HPDIIMaintenanceComponentsToInstall.All);
                    }
                    else if (this.PrintToFileIsChecked)
                    {
                        e.Result = this.StartComponentsToInstall(true, HPDIIMaintenanceComponentsToInstall.All);
                    }

                    break;
                case HPDIIInstallationProcess.LaunchInstallation:
                    // The counter starts at 1, for the component now being installed. The
                    // completion handler is subscribed before StartInstallation, so every
                    // notification during the run increments the counter. Example: with 3
                    // selected, the text is built from 1 and 3, then from 2 and 3 after the first
                    // notification.
                    this.NumberOfComponentsInstalled = 1;
                    this.IndexStep = this.MakeIndexStepText("litInstallingComponent", this.NumberOfComponentsInstalled, this.NumberOfComponentsSelected);
                    this.CurrentInstallationManager.ProcessIsCompletedStatusChanged += new EventHandler<EventArgs>(this.OnInstallationProcessIsCompletedStatus);
                    e.Result = this.CurrentInstallationManager.StartInstallation(this.ComponentsSelected, HPDesignjetTypeOfInstallation.FirstInstallation);
                    break;
                default:
                    break;
            }

            // The cast assumes the job above stored an HPDIIProcessError in e.Result.
            error = (HPDIIProcessError)e.Result;

            // Only the two printer-communication errors set IsProcessingError here; any other
            // non-Ok result leaves it false.
            if (error == HPDIIProcessError.PrinterCommunicationHasFailed)
            {
                this.IsProcessingError = true;
                HPDIntegratedInstallerLogger.Logger.Error("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The discovering process has failed.");
            }
            else if (error == HPDIIProcessError.PrinterCommunicationHasNotFoundPrinter)
            {
                this.IsProcessingError = true;
                HPDIntegratedInstallerLogger.Logger.Error("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The discovering process has not found printers.");
            }
        }

        /// <summary>
        /// It ends the step to do the initial installation in the Printer whether it succeed or failed.
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">The Is WorkerCompleted EventArgs argument.</param>
        protected void RunWorkerFirstInstallationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardFirstInstallationVM:DoWorkFirstInstallation() --->  The process has failed.");
                return;
            }

            // Handles three outcomes: an Ok result, a finished job with another result, and an
            // exception thrown by DoWork. Error is tested before Result because reading Result
            // when Error is set throws.
            if (e.Error == null && ((HPDIIProcessError)e.Result) == HPDIIProcessError.Ok)
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The process has been finished successfully.");
                this.IsProcessing = false;

                switch (this.InstallationProcess)
                {
                    case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                        // Only these two discovery types choose a second view. Any other value
                        // leaves SelectWizard unchanged, so the NavigateTo below re-enters the
                        // step already selected.
                        switch (this.DiscoveryType)
                        {
                            case HPDiscoveryType.DiscoverConnectedPrintersOnly:
                                this.SelectWizard = HPDIIStepWizard.DiscoverPrintersSecondView;
                                break;
                            case HPDiscoveryType.DiscoverNetworkAndUsbPrinters:
                                this.SelectWizard = HPDIIStepWizard.FoundThePrinterByIPSecondView;
                                break;
                            default:
                                break;
                        }

                        break;
                    case HPDIIInstallationProcess.LaunchComponentsToInstall:
                        this.SelectWizard = HPDIIStepWizard.InstallFirstView;
                        break;
                    case HPDIIInstallationProcess.LaunchInstallation:
                        this.SelectWizard = HPDIIStepWizard.FinishFirstView;
                        break;
                    default:
                        break;
                }

                // Reached for every successful job, whichever step it chose.
                this.NavigateTo(this.SelectWizard);
            }
            else if (e.Error == null)
            {
                //// in this process the error is setting from a worker thread and assigning into a return value
                HPDIIProcessError error = (HPDIIProcessError)e.Result;
                // Kept so that NavigateTo runs only when the step changes. Re-entering an
                // unchanged discovery step would start another worker.
                HPDIIStepWizard currentWizard = this.SelectWizard;

                HPDIntegratedInstallerLogger.Logger.Info("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The process has been finished unsuccessfully.");
                this.IsProcessing = false;
                switch (this.InstallationProcess)
                {
                    case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                        // A failed or empty discovery redirects to the connection type page; a
                        // finished installation goes to the summary page whatever its result; any
                        // other failure stays on the step already selected.
                        if (error == HPDIIProcessError.PrinterCommunicationHasNotFoundPrinter || error == HPDIIProcessError.PrinterCommunicationHasFailed)
                        {
                            this.SelectWizard = HPDIIStepWizard.SelectConnectionTypeView;
                            HPDIntegratedInstallerLogger.Logger.Info("WizardFirstInstallationVM:DoWorkFirstInstallation() ---> The discovering process has not found printers.");
                        }

                        break;
                    case HPDIIInstallationProcess.LaunchInstallation:
                        this.SelectWizard = HPDIIStepWizard.FinishFirstView;
                        break;
                    default:
                        break;
                }

                if (this.SelectWizard != currentWizard)
                {
                    this.NavigateTo(this.SelectWizard);
                }
            }
            else
            {
                // Reached when DoWork threw. IsProcessingError is set so that
                // SelectConnectionTypeView shows a not-found message. A failed component listing
                // has no case, so the wizard stays on its page.
                HPDIntegratedInstallerLogger.Logger.Error("WizardFirstInstallationVM:RunWorkerFirstInstallationCompleted() ---> The process has failed: " + e.Error.Message);
                this.IsProcessing = false;
                this.IsProcessingError = true;
                switch (this.InstallationProcess)
                {
                    case HPDIIInstallationProcess.LaunchDiscoverPrinters:
                        this.NavigateTo(HPDIIStepWizard.SelectConnectionTypeView);
                        break;
                    case HPDIIInstallationProcess.LaunchInstallation:
                        this.NavigateTo(HPDIIStepWizard.FinishFirstView);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Event handler for the FeatureSizeChecked event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The info about the event.</param>
        protected override void OnFeatureSizeChecked(object sender, EventArgs e)
        {
            // Recalculates the total size of the selected features, then enables Next according to
            // CheckSelectedComponents(true).
            this.GetTotalFeatureSize();
            this.IsEnabledNextButton = this.CheckSelectedComponents(true);
        }

        /// <summary>
        /// A method to get notification about the installation process.
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">The event arguments.</param>
        private void OnInstallationProcessIsCompletedStatus(object sender, EventArgs e)
        {
            // The counter is incremented inside the argument list before the text is built. With 3
            // selected and the counter at 1, the new text uses 2 and 3.
            this.IndexStep = this.MakeIndexStepText("litInstallingComponent", this.NumberOfComponentsInstalled = this.NumberOfComponentsInstalled + 1, this.NumberOfComponentsSelected);
        }

        /// <summary>
        /// This is a method to decide the next view from discovery.
        /// </summary>
        /// <returns>The next view to view.</returns>
        private HPDIIStepWizard SelectSecondViewFromDiscovery()
        {
            // The connection type page is the default. Only FoundPrinterIsChecked leads to the
            // component list; the not-found and help-me options, or no option at all, give the
            // same default.
            HPDIIStepWizard selectStepWizard = HPDIIStepWizard.SelectConnectionTypeView;
            if (this.FoundPrinterIsChecked)
            {
                selectStepWizard = HPDIIStepWizard.NewInstallationViewStepTwo;
            }
            else if (this.NotFoundPrinterIsChecked)
            {
                selectStepWizard = HPDIIStepWizard.SelectConnectionTypeView;
            }
            else if (this.HelpMeIsChecked)
            {
                selectStepWizard = HPDIIStepWizard.SelectConnectionTypeView;
            }

            return selectStepWizard;
        }
    }
}
