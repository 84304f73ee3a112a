/*
 * Drives the shared state and behaviour of a multi-step installer wizard: step selection flags,
 * button visibility, printer discovery, model choice and the lists of components to install or
 * uninstall. Derived wizards supply navigation and component building through the abstract
 * members, and call the protected helpers in order. That order is discover printers, build
 * components, filter the selected ones, run the worker, then sort results into the ready, failed
 * and cancelled lists. Many flags are plain auto-properties that raise no change notification, so
 * UpdateVisualElements must be called after they change for bound views to refresh. Configuration,
 * localized strings and registry lookups come from static managers and helpers read on demand.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
using Microsoft.Win32;

// This file's summary tag is not necessary.
#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    /// <summary>
    /// Base view model for a wizard window whose pages are hosted UserControls. It keeps one set of
    /// component collections that each phase of the flow rebuilds in place rather than replacing,
    /// so bindings to the getters keep pointing at the same instances.
    /// </summary>
    public abstract class WizardInstallationBase : ViewModelBase
    {
        #region "Fields"

        private bool processing;
        private bool processingError;
        private bool isPrinterRequiredByIP;
        private bool secondStepIsSelected;
        private bool thirdStepIsSelected;
        private bool finishStepIsSelected;
        private bool foundPrinterIsChecked;
        private bool networkConnectIsChecked;
        private bool isEnabledNextButton;
        private bool printToFileIsChecked;
        private DevicePrinter selectedPrinter;
        private SKUConfigurationData selectedModel;
        private ILiteralStringLocator locator;
        private UserControl stepOneView;
        private UserControl stepTwoView;
        private UserControl stepThreeView;
        private UserControl stepFourView;
        private UserControl stepFinishView;
        private INavigationController controller;
        private ICommand navigateNextPageCommand;
        private ICommand navigateBackPageCommand;
        private string title = string.Empty;
        /// <summary>
        /// The wizard starts on the first step, so this is the only step flag that begins true;
        /// StartVisualElements later clears it along with the others.
        /// </summary>
        private bool firstStepIsSelected = true;
        private string freeDiskSpace = string.Empty;
        private string requiredSpace = string.Empty;
        private string hostNameOrIPPrinter = string.Empty;
        private bool isEnabledCancelButton = true;
        private string indexStep = string.Empty;
        /// <summary>
        /// Starts at one rather than zero and is only changed through the protected setter by
        /// derived classes.
        /// </summary>
        private int numberOfComponentsInstalled = 1;
        private string installationDirectoryPath = string.Empty;
        /// <summary>
        /// Created once per wizard and exposed as CurrentInstallationManager; the app version check
        /// reads configuration data and versions through it.
        /// </summary>
        private InstallationManager installationManager = new InstallationManager();
        /// <summary>
        /// Replaced wholesale by StartDiscoverPrinters with the discovery result, so holders of an
        /// earlier reference can see a stale list.
        /// </summary>
        private ICollection<DevicePrinter> printersList = new Collection<DevicePrinter>();
        /// <summary>
        /// Full set of components built for the chosen model; the IsSelected flag on each item
        /// decides which ones reach componentsSelected.
        /// </summary>
        private ICollection<InstallConfigurationBase> components = new Collection<InstallConfigurationBase>();
        /// <summary>
        /// Subset of components whose IsSelected was true when FilterComponentsSelected last ran;
        /// every result list below is filtered from this one.
        /// </summary>
        private ICollection<InstallConfigurationBase> componentsSelected = new Collection<InstallConfigurationBase>();
        /// <summary>
        /// Result lists filled from componentsSelected by the matching Filter methods; each is
        /// cleared and refilled rather than replaced, and its Count drives a matching IsVisible
        /// message flag.
        /// </summary>
        private ICollection<InstallConfigurationBase> componentsReadyInstalled = new Collection<InstallConfigurationBase>();
        private ICollection<InstallConfigurationBase> componentsFailInstalled = new Collection<InstallConfigurationBase>();
        private ICollection<InstallConfigurationBase> componentsCanceledByInstallation = new Collection<InstallConfigurationBase>();
        private ICollection<InstallConfigurationBase> componentsCancelledByUser = new Collection<InstallConfigurationBase>();
        /// <summary>
        /// The ready-uninstalled and ready-installed lists both filter on IsReady, so after both
        /// filters run they hold the same items; which one a view shows depends on whether the flow
        /// was an install or an uninstall.
        /// </summary>
        private ICollection<InstallConfigurationBase> componentsReadyUninstalled = new Collection<InstallConfigurationBase>();
        private ICollection<InstallConfigurationBase> componentsFailUninstalled = new Collection<InstallConfigurationBase>();

        #endregion

        #region "Constructors"

        /// <summary>
        /// Receives the directory the installer runs from; PublicityImagePath later resolves the
        /// image relative to its parent.
        /// </summary>
        protected WizardInstallationBase(string installationDirectoryPath)
        {
            // Resolves the localized string service from the service locator before
            // GetTitleLocalization or any later FreeDiskSpace or RequiredSpace formatting needs
            // it.
            if (this.locator == null)
            {
                this.locator = ServiceLocator.GetService<ILiteralStringLocator>();
            }

            // The title is read once here, so a later change to the localization data does not
            // update it.
            this.title = GetTitleLocalization();
            // A null path is stored as an empty string so later string concatenation never sees
            // null.
            this.installationDirectoryPath = !string.IsNullOrEmpty(installationDirectoryPath) ? installationDirectoryPath : string.Empty;
        }

        #endregion

        #region "Globals"

        /// <summary>
        /// Raised by CloseView with a null sender and null arguments; the hosting window subscribes
        /// to close itself.
        /// </summary>
        public event EventHandler<EventArgs> CloseWizardWindow;

        /// <summary>
        /// Builds a new BitmapImage on every read from the installer directory, one level up, plus
        /// the configured relative image path.
        /// </summary>
        public BitmapImage PublicityImagePath
        {
            get
            {
                // The "\..\" segment steps to the parent of installationDirectoryPath; for a
                // directory C:\X\Setup and a configured path img\ad.png the Uri gets
                // C:\X\Setup\..\img\ad.png, which resolves to C:\X\img\ad.png.
                string imagePath = this.installationDirectoryPath + "\\..\\" + ConfigManager.ConfigData.PublicityConfiguration.ImagePath;
                return new BitmapImage(new Uri(imagePath));
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This method doesn't require to be static.")]
        public ICollection<SKUConfigurationData> Models
        {
            // Copies the configured model list into a fresh collection on each read, so raising a
            // change for Models makes bindings pick up a new instance.
            get
            {
                ICollection<SKUConfigurationData> modelList = new Collection<SKUConfigurationData>();

                foreach (SKUConfigurationData skuData in ConfigManager.ConfigData.SKUConfigurationList)
                {
                    modelList.Add(skuData);
                }

                return modelList;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
        }

        public UserControl StepOneView
        {
            get
            {
                return this.stepOneView;
            }

            set
            {
                this.stepOneView = value;
                this.OnPropertyChanged("StepOneView");
            }
        }

        public UserControl StepTwoView
        {
            get
            {
                return this.stepTwoView;
            }

            set
            {
                this.stepTwoView = value;
                this.OnPropertyChanged("StepTwoView");
            }
        }

        public UserControl StepThreeView
        {
            get
            {
                return this.stepThreeView;
            }

            set
            {
                this.stepThreeView = value;
                this.OnPropertyChanged("StepThreeView");
            }
        }

        public UserControl StepFourView
        {
            get
            {
                return this.stepFourView;
            }

            set
            {
                this.stepFourView = value;
                this.OnPropertyChanged("StepFourView");
            }
        }

        public UserControl StepFinishView
        {
            get
            {
                return this.stepFinishView;
            }

            set
            {
                this.stepFinishView = value;
                this.OnPropertyChanged("StepFinishView");
            }
        }

        /// <summary>
        /// Remembers the printer chosen in the discovery list and marks it selected on the device
        /// object itself.
        /// </summary>
        public DevicePrinter SelectedPrinter
        {
            get
            {
                return this.selectedPrinter;
            }

            set
            {
                // A null value, for example from FirstOrDefault on an empty discovery result,
                // keeps the previous printer, but the change notification is still raised.
                if (value != null)
                {
                    this.selectedPrinter = value;
                    this.selectedPrinter.IsSelected = true;
                }

                this.OnPropertyChanged("SelectedPrinter");
            }
        }

        /// <summary>
        /// Model chosen by hand when no discovered printer is used; StartComponentsToInstall reads
        /// it when its isSkuSelected argument is true.
        /// </summary>
        public SKUConfigurationData SelectedModel
        {
            get
            {
                return this.selectedModel;
            }

            set
            {
                // Null is ignored and no notification is raised, so the previous model stays
                // selected.
                if (value != null)
                {
                    this.selectedModel = value;
                    this.OnPropertyChanged("SelectedModel");
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "it is necesary")]
        public ICollection<DevicePrinter> PrintersList
        {
            get
            {
                return this.printersList;
            }

            // The setter raises no change notification; UpdateVisualElements raises the one for
            // PrintersList.
            protected set
            {
                this.printersList = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "it is necesary")]
        public ICollection<InstallConfigurationBase> Components
        {
            get
            {
                return this.components;
            }

            // Unlike PrintersList, replacing the components raises its change notification at
            // once.
            protected set
            {
                this.components = value;
                this.OnPropertyChanged("Components");
            }
        }

        public ICollection<InstallConfigurationBase> ComponentsSelected
        {
            get
            {
                return this.componentsSelected;
            }
        }

        /// <summary>
        /// Reflects the count at the time of reading; no change notification is raised when
        /// FilterComponentsSelected rebuilds the list, so bindings refresh only when another
        /// property change triggers them.
        /// </summary>
        public int NumberOfComponentsSelected
        {
            get
            {
                return this.componentsSelected.Count;
            }
        }

        /// <summary>
        /// Starts at one through its field initializer; only derived classes can change it.
        /// </summary>
        public int NumberOfComponentsInstalled
        {
            get
            {
                return this.numberOfComponentsInstalled;
            }

            protected set
            {
                this.numberOfComponentsInstalled = value;
            }
        }

        /// <summary>
        /// Filled by FilterComponentsReadyInstalled; the other result getters below expose their
        /// lists the same way and are only meaningful after their Filter method has run.
        /// </summary>
        public ICollection<InstallConfigurationBase> ComponentsReadyInstalled
        {
            get
            {
                return this.componentsReadyInstalled;
            }
        }

        public ICollection<InstallConfigurationBase> ComponentsFailInstalled
        {
            get
            {
                return this.componentsFailInstalled;
            }
        }

        public ICollection<InstallConfigurationBase> ComponentsCanceledByInstallation
        {
            get
            {
                return this.componentsCanceledByInstallation;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled", Justification = "Cancelled is correct spelling in en-uk")]
        public ICollection<InstallConfigurationBase> ComponentsCancelledByUser
        {
            get
            {
                return this.componentsCancelledByUser;
            }
        }

        public ICollection<InstallConfigurationBase> ComponentsReadyUninstalled
        {
            get
            {
                return this.componentsReadyUninstalled;
            }
        }

        public ICollection<InstallConfigurationBase> ComponentsFailUninstalled
        {
            get
            {
                return this.componentsFailUninstalled;
            }
        }

        /// <summary>
        /// Each visibility flag is computed from the Count of its result list, so it changes only
        /// after a Filter method runs, and views see it only after UpdateVisualElements raises the
        /// property name.
        /// </summary>
        public bool IsVisibleReadyMessage
        {
            get
            {
                return this.componentsReadyInstalled.Count > 0;
            }
        }

        public bool IsVisibleFailMessage
        {
            get
            {
                return this.componentsFailInstalled.Count > 0;
            }
        }

        public bool IsVisibleCancelInstallationMessage
        {
            get
            {
                return this.componentsCanceledByInstallation.Count > 0;
            }
        }

        public bool IsVisibleReadyMessageUninstallation
        {
            get
            {
                return this.componentsReadyUninstalled.Count > 0;
            }
        }

        public bool IsVisibleFailMessageUninstallation
        {
            get
            {
                return this.componentsFailUninstalled.Count > 0;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled", Justification = "Cancelled is correct spelling in en-uk")]
        public bool IsVisibleCancelledMessage
        {
            get
            {
                return this.componentsCancelledByUser.Count > 0;
            }
        }

        /// <summary>
        /// Busy indicator for a running process; StartStatusProcess resets it together with
        /// IsProcessingError.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return this.processing;
            }

            set
            {
                this.processing = value;
                this.OnPropertyChanged("IsProcessing");
            }
        }

        public bool IsProcessingError
        {
            get
            {
                return this.processingError;
            }

            set
            {
                this.processingError = value;
                this.OnPropertyChanged("IsProcessingError");
            }
        }

        public bool IsPrinterRequiredByIP
        {
            get
            {
                return this.isPrinterRequiredByIP;
            }

            set
            {
                this.isPrinterRequiredByIP = value;
                this.OnPropertyChanged("IsPrinterRequiredByIP");
            }
        }

        /// <summary>
        /// The four step flags mark which step header is active; StartVisualElements sets them all
        /// to false and derived navigation sets the one for the current step.
        /// </summary>
        public bool FirstStepIsSelected
        {
            get
            {
                return this.firstStepIsSelected;
            }

            set
            {
                this.firstStepIsSelected = value;
                this.OnPropertyChanged("FirstStepIsSelected");
            }
        }

        public bool SecondStepIsSelected
        {
            get
            {
                return this.secondStepIsSelected;
            }

            set
            {
                this.secondStepIsSelected = value;
                this.OnPropertyChanged("SecondStepIsSelected");
            }
        }

        public bool ThirdStepIsSelected
        {
            get
            {
                return this.thirdStepIsSelected;
            }

            set
            {
                this.thirdStepIsSelected = value;
                this.OnPropertyChanged("ThirdStepIsSelected");
            }
        }

        public bool FinishStepIsSelected
        {
            get
            {
                return this.finishStepIsSelected;
            }

            set
            {
                this.finishStepIsSelected = value;
                this.OnPropertyChanged("FinishStepIsSelected");
            }
        }

        /// <summary>
        /// Queries the free disk space on every read, formats it to at most two decimals in the
        /// current culture and appends the localized gigabyte label.
        /// </summary>
        public string FreeDiskSpace
        {
            get
            {
                var diskSpace = new HPDesignjetDiskSpace();
                // For 123.456 GB the "0.##" format gives "123.46" (or "123,46" where the culture
                // uses a decimal comma), followed by a space and the localized unit.
                this.freeDiskSpace = string.Format(CultureInfo.CurrentCulture, "{0:0.##}", diskSpace.GetFreeSpace(HPDesignjetDiskUnit.GB)) + " " + this.locator.GetStringNames("litGB");
                return this.freeDiskSpace;
            }
        }

        public string RequiredSpace
        {
            get
            {
                return this.requiredSpace;
            }

            set
            {
                this.requiredSpace = value;
                this.OnPropertyChanged("RequiredSpace");
            }
        }

        /// <summary>
        /// Choosing found printers switches discovery to a network scan and clears the
        /// print-to-file option.
        /// </summary>
        public bool FoundPrinterIsChecked
        {
            get
            {
                return this.foundPrinterIsChecked;
            }

            set
            {
                this.foundPrinterIsChecked = value;
                // Only the true branch touches PrintToFileIsChecked, and that setter only touches
                // this one when it becomes true, so the two setters cannot call each other in a
                // loop.
                if (this.foundPrinterIsChecked)
                {
                    this.PrintToFileIsChecked = false;
                    this.DiscoveryType = HPDiscoveryType.ByNet;
                }

                this.OnPropertyChanged("FoundPrinterIsChecked");
            }
        }

        /// <summary>
        /// Choosing connection by address switches discovery to the IP path used by
        /// StartDiscoverPrinters.
        /// </summary>
        public bool NetworkConnectIsChecked
        {
            get
            {
                return this.networkConnectIsChecked;
            }

            set
            {
                this.networkConnectIsChecked = value;
                if (this.networkConnectIsChecked)
                {
                    // Next is enabled only when an address has already been typed;
                    // HostNameOrIPPrinter keeps this in step while the user types.
                    this.IsEnabledNextButton = CheckIsNotEmptyTextBox(this.HostNameOrIPPrinter);
                    this.DiscoveryType = HPDiscoveryType.ByIP;
                }

                this.OnPropertyChanged("NetworkConnectIsChecked");
            }
        }

        /// <summary>
        /// Address typed by the user; StartDiscoverPrinters passes it to DiscoverPrintersByIP when
        /// DiscoveryType is ByIP.
        /// </summary>
        public string HostNameOrIPPrinter
        {
            get
            {
                return this.hostNameOrIPPrinter;
            }

            set
            {
                this.hostNameOrIPPrinter = value;
                // Every edit recomputes Next: typing "a" enables it and clearing the box disables
                // it again.
                this.IsEnabledNextButton = CheckIsNotEmptyTextBox(this.hostNameOrIPPrinter);
                this.OnPropertyChanged("HostNameOrIPPrinter");
            }
        }

        public bool IsEnabledNextButton
        {
            get
            {
                return this.isEnabledNextButton;
            }

            set
            {
                this.isEnabledNextButton = value;
                this.OnPropertyChanged("IsEnabledNextButton");
            }
        }

        public bool IsEnabledCancelButton
        {
            get
            {
                return this.isEnabledCancelButton;
            }

            set
            {
                this.isEnabledCancelButton = value;
                this.OnPropertyChanged("IsEnabledCancelButton");
            }
        }

        /// <summary>
        /// Printing to file needs no discovered printer, so Next is enabled at once and the first
        /// configured model is preselected.
        /// </summary>
        public bool PrintToFileIsChecked
        {
            get
            {
                return this.printToFileIsChecked;
            }

            set
            {
                this.printToFileIsChecked = value;
                // Setting FoundPrinterIsChecked to false here only stores the value, because that
                // setter acts only when it turns true.
                if (this.printToFileIsChecked)
                {
                    this.FoundPrinterIsChecked = false;
                    this.IsEnabledNextButton = true;
                    // If the configured model list is empty FirstOrDefault gives null, which the
                    // SelectedModel setter ignores.
                    this.SelectedModel = this.Models.FirstOrDefault();
                }

                // Raised in both branches so the model list binding refreshes whenever the option
                // is toggled.
                this.OnPropertyChanged("Models");
                this.OnPropertyChanged("PrintToFileIsChecked");
            }
        }

        /// <summary>
        /// Step caption text, usually produced by MakeIndexStepText.
        /// </summary>
        public string IndexStep
        {
            get
            {
                return this.indexStep;
            }

            set
            {
                this.indexStep = value;
                this.OnPropertyChanged("IndexStep");
            }
        }

        /// <summary>
        /// These visibility and state flags are plain auto-properties with no change notification;
        /// StartVisualElements resets most of them and UpdateVisualElements tells the view after
        /// they change.
        /// </summary>
        public bool IsVisibleHelpButton { get; set; }

        public bool IsVisibleBackButton { get; set; }

        public bool IsVisibleNextButton { get; set; }

        public bool IsVisibleCancelButton { get; set; }

        public bool IsVisibleFinishButton { get; set; }

        public bool IsVisibleSecondaryFinishButton { get; set; }

        public bool IsVisibleDownloadButton { get; set; }

        public bool IsVisibleSpaceRequiredTextBlock { get; set; }

        public bool ProgressBarIsVisible { get; set; }

        public bool PrinterListIsEnable { get; set; }

        public bool NotFoundPrinterIsChecked { get; set; }

        public bool IsVisibleHelpMeOneRadioButton { get; set; }

        public bool IsVisibleHelpMeTwoRadioButton { get; set; }

        public bool IsVisiblePrinterNotFoundTextBlock { get; set; }

        public bool IsVisiblePrinterNotFoundStartWindowTextBlock { get; set; }

        public bool HelpMeIsChecked { get; set; }

        /// <summary>
        /// Selects the discovery path in StartDiscoverPrinters; FoundPrinterIsChecked sets it to
        /// ByNet and NetworkConnectIsChecked sets it to ByIP.
        /// </summary>
        public HPDiscoveryType DiscoveryType { get; set; }

        public HPDIIInstallationProcess InstallationProcess { get; set; }

        public HPDIIStepWizard SelectWizard { get; set; }

        public bool IsInstallingInProgress { get; set; }

        public bool IsUninstallingInProgress { get; set; }

        public bool IsCancelButtonClicked { get; set; }

        /// <summary>
        /// Created on first access and then reused, so every binding shares one command instance
        /// that runs the derived SelectNextPage.
        /// </summary>
        public ICommand NavigateNextPageCommand
        {
            get
            {
                return this.navigateNextPageCommand ?? (this.navigateNextPageCommand = new RelayCommand(param => this.SelectNextPage()));
            }
        }

        public ICommand NavigateBackPageCommand
        {
            get
            {
                return this.navigateBackPageCommand ?? (this.navigateBackPageCommand = new RelayCommand(param => this.SelectBackPage()));
            }
        }

        /// <summary>
        /// Lists the app identifiers recorded in the local machine registry under the configured
        /// product's installed-apps key, one per subkey.
        /// </summary>
        protected static ICollection<string> GetAppsInstalled
        {
            get
            {
                ICollection<string> appListInstalled = new Collection<string>();

                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:GetAppsInstalled()  ---> BEGIN");
                // The product name from configuration selects which product's key is read, so
                // different products keep separate installed-app lists.
                string productRegPath = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Apps Installed";

                // A missing key comes back as null and the property then returns an empty
                // collection.
                var appsRegistryKey = HPDesignjetModifyRegistry.GetKeyRegister(productRegPath, HPDesignjetTypeOfRegistryBase.LocalMachine);

                if (appsRegistryKey != null)
                {
                    foreach (string subKey in appsRegistryKey.GetSubKeyNames())
                    {
                        var appRegistryPath = productRegPath + "\\" + subKey;
                        // Each subkey holds an "App Id" value, read through the 32-bit registry
                        // view; the value, not the subkey name, goes into the result.
                        var appId = HPDesignjetModifyRegistry.ReadRegisterEntry("App Id", appRegistryPath, HPDesignjetTypeOfRegistryBase.LocalMachine, RegistryView.Registry32).ToString();
                        HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:GetAppsInstalled()  ---> getting App: " + subKey);
                        appListInstalled.Add(appId);
                    }

                    appsRegistryKey.Close();
                }
                else
                {
                    HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:GetAppsInstalled()  ---> There is none app installed and registered.");
                }

                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:GetAppsInstalled()  ---> END");
                return appListInstalled;
            }
        }

        /// <summary>
        /// Navigation controller handed in by the derived InitializeObject and used for page
        /// changes.
        /// </summary>
        protected INavigationController Controller
        {
            get
            {
                return this.controller;
            }

            set
            {
                this.controller = value;
            }
        }

        /// <summary>
        /// Localized string source used by FreeDiskSpace, GetTotalFeatureSize and
        /// MakeIndexStepText; the constructor fills it from the service locator.
        /// </summary>
        protected ILiteralStringLocator Locator
        {
            get
            {
                return this.locator;
            }

            set
            {
                this.locator = value;
            }
        }

        /// <summary>
        /// Shared manager used for configuration lookups such as app data and version numbers.
        /// </summary>
        protected InstallationManager CurrentInstallationManager
        {
            get
            {
                return this.installationManager;
            }
        }

        #endregion

        #region "Overall Methods"

        /// <summary>
        /// Marks for cancellation only components that have not finished, failed or started, so one
        /// already in progress runs to its end; FilterComponentsCancelledByUser later collects the
        /// marked ones.
        /// </summary>
        public void CancelInstallingProcess()
        {
            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (!component.IsReady && !component.IsFailed && !component.IsProcessInProgress)
                {
                    component.IsCancelled = true;
                }
            }
        }

        /// <summary>
        /// After the wizard closes, removes the temporary folder the installer was extracted to,
        /// but only when the running assembly lives inside it.
        /// </summary>
        public void DeleteFilesAfterClose()
        {
            try
            {
                HPDIntegratedInstallerLogger.Logger.Debug("WizardInstallationBase:DeleteFilesAfterClose ---> BEGIN");
                // The folder is a fixed name under the user's temp path, so it stays the same from
                // run to run.
                string pathDirInstallation = Path.GetTempPath() + "HP_Designjet_Installer";

                // With no such folder there is nothing to delete and the method only logs.
                if (!string.IsNullOrEmpty(pathDirInstallation) && Directory.Exists(pathDirInstallation))
                {
                    string pathLauncherApplication = System.Windows.Application.ResourceAssembly.Location;

                    if (!string.IsNullOrEmpty(pathLauncherApplication))
                    {
                        HPDIntegratedInstallerLogger.Logger.Debug("WizardInstallationBase:DeleteFilesAfterClose ---> pathDirInstallation:" + pathDirInstallation + "------pathAppliacion:" + pathLauncherApplication);

                        // I stop the process for 10 seconds and after it I initiate the command for deleting de temporal files
                        if (pathLauncherApplication.Contains(pathDirInstallation))
                        {
                            ProcessStartInfo commandProcessParameters = new ProcessStartInfo();
                            // The spawned shell first waits ten seconds with choice and its
                            // default answer, then removes the folder tree quietly; the pause
                            // gives this process time to exit, since files of a running assembly
                            // cannot be deleted.
                            commandProcessParameters.Arguments = "/C choice /C Y /N /D Y /T 10 & RMDIR \"" + pathDirInstallation + "\" /S /Q ";
                            commandProcessParameters.WindowStyle = ProcessWindowStyle.Hidden;
                            commandProcessParameters.CreateNoWindow = true;
                            commandProcessParameters.FileName = "cmd.exe";

                            HPDIntegratedInstallerLogger.Logger.Debug("WizardInstallationBase:DeleteFilesAfterClose ---> Command Parameters:" + commandProcessParameters.Arguments);

                            // The shell runs hidden and independently, so this call returns at
                            // once and the deletion finishes after the wizard has gone.
                            Process.Start(commandProcessParameters);

                            HPDIntegratedInstallerLogger.Logger.Debug("WizardInstallationBase:DeleteFilesAfterClose --->  Process.Start (cmd.exe) ---> EXECUTED.");
                        }
                    }
                }

                HPDIntegratedInstallerLogger.Logger.Debug("WizardInstallationBase:DeleteFilesAfterClose ---> END");
            }
            catch (Exception ex)
            {
                // Any failure here is only logged, so closing the wizard is never blocked by
                // cleanup.
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:DeleteFilesAfterClose ---> EXCEPTION.");
                HPDIntegratedInstallerLogger.Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Maps a printer model name to its configured model entry; a null name or no match returns
        /// null.
        /// </summary>
        protected static SKUConfigurationData FindSkuInConfigFile(string modelSelectedPrinter)
        {
            SKUConfigurationData skuFoundInConfig = null;

            foreach (SKUConfigurationData sku in ConfigManager.ConfigData.SKUConfigurationList)
            {
                // The loop does not stop at a match, so if two entries share a name the last one
                // wins.
                if (modelSelectedPrinter != null && modelSelectedPrinter.Equals(sku.SkuName))
                {
                    skuFoundInConfig = sku;
                }
            }

            return skuFoundInConfig;
        }

        /// <summary>
        /// Looks up a localized title or description by treating the name as containing a
        /// configured item name, then indexing that item's strings by the numeric value of the
        /// description type.
        /// </summary>
        protected static string GetDescription(string name, ElementType elementType, DescriptionType descriptionType)
        {
            string description = string.Empty;

            if (!string.IsNullOrEmpty(name))
            {
                if (elementType == ElementType.Driver)
                {
                    foreach (var driverData in ConfigManager.LocalizationData.Lang.DriverList)
                    {
                        // The match is a substring test: a name such as "abc-driver-x64" matches
                        // an entry named "abc", and the last matching entry in the list wins.
                        if (name.Contains(driverData.Name))
                        {
                            // Casting the enum to int means each item's StringList must be ordered
                            // to match DescriptionType.
                            description = driverData.StringList[(int)descriptionType].Value;
                        }
                    }
                }
                else if (elementType == ElementType.DriverV4)
                {
                    foreach (var driverData in ConfigManager.LocalizationData.Lang.DriverListV4)
                    {
                        if (name.Contains(driverData.Name))
                        {
                            description = driverData.StringList[(int)descriptionType].Value;
                        }
                    }
                }
                else if (elementType == ElementType.App)
                {
                    foreach (var appData in ConfigManager.LocalizationData.Lang.AppList)
                    {
                        if (name.Contains(appData.Name))
                        {
                            description = appData.StringList[(int)descriptionType].Value;
                        }
                    }
                }
            }

            return description;
        }

        /// <summary>
        /// Returns the publicity string at the given position when the name contains the configured
        /// publicity name, otherwise an empty string; itemSelected must be a valid index into that
        /// string list.
        /// </summary>
        protected static string GetDescriptionByField(string name, int itemSelected)
        {
            string description = string.Empty;

            if (!string.IsNullOrEmpty(name) && name.Contains(ConfigManager.LocalizationData.Lang.Publicity.Name))
            {
                description = ConfigManager.LocalizationData.Lang.Publicity.StringList[itemSelected].Value;
            }

            return description;
        }

        /// <summary>
        /// Reports whether the app's registry key exists under the local machine hive, choosing the
        /// view from the component's OS type.
        /// </summary>
        protected static bool ExistApp(InstallConfigurationBase appComponent)
        {
            bool appInRegistry = false;

            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:ExistApp()  ---> BEGIN");

            if (appComponent != null)
            {
                string path = appComponent.RegistryPath;
                RegistryView registryView;

                // Only the exact value "x64" selects the 64-bit view; any other value, including
                // null, reads the 32-bit view.
                if (appComponent.OSType == "x64")
                {
                    registryView = RegistryView.Registry64;
                }
                else
                {
                    registryView = RegistryView.Registry32;
                }

                appInRegistry = HPDesignjetModifyRegistry.ExistKeyRegister(path, registryView, HPDesignjetTypeOfRegistryBase.LocalMachine);
            }

            return appInRegistry;
        }

        /// <summary>
        /// Returns the OS entry of the configured driver with this id that matches the current
        /// architecture or is marked "All", or null when that cannot be resolved.
        /// </summary>
        protected static OsIdDriver SelectAnyDriverIdFromConfigFile(string driverId)
        {
            OsIdDriver driverSelected = null;

            try
            {
                // Single requires exactly one driver with the id; for zero or several matches it
                // throws InvalidOperationException, which the first catch handles.
                Driver driver = ConfigManager.ConfigData.DriverList.Single(x => x.Id == driverId);

                if (driver != null && driver.OSList.Count > 0)
                {
                    // Single again: if both an architecture-specific entry and an "All" entry
                    // exist, the match is ambiguous and the result stays null.
                    driverSelected = driver.OSList.Single(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");
                }
            }
            catch (InvalidOperationException)
            {
                // Reached when no element matches or more than one does; every failure leaves
                // driverSelected null.
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:SelectAnyDriverIdFromConfigFile()  ---> This collection is empty.");
            }
            catch (Exception)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:SelectAnyDriverIdFromConfigFile()  ---> We found more than one record matching the criteria.");
            }

            return driverSelected;
        }

        /// <summary>
        /// Picks the address a driver port uses: the host name when there is a usable one, else the
        /// network connection value; a null device gives an empty string.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The device parameter is analyzed.")]
        protected static string ValidateAddressAsHostName(DevicePrinter device)
        {
            string address = string.Empty;

            if (device != null)
            {
                // A host name of "-" counts as none, so a device that reports "-" falls back to
                // its network connection value.
                if (!string.IsNullOrEmpty(device.HostName) && device.HostName != "-")
                {
                    address = device.HostName;
                }
                else
                {
                    address = device.NetworkConnection;
                }
            }

            return address;
        }

        /// <summary>
        /// It checks if the app is installed.
        /// </summary>
        /// <param name="appComponent">Is the component doesn't exist or is older than the version specified in the configuration file </param>
        /// <returns>return true if the component exists and is update. Otherwise it returns false</returns>
        protected bool ExistAppAndCheckVersionNumber(InstallConfigurationBase appComponent)
        {
            // True means the app is registered and not older than the configured version; false
            // means it is missing, a null component was passed, or configuration reports a newer
            // version.
            bool appExistsAndCheckVersion = false;
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:ExistAppAndCheckVersionNumber()  ---> BEGIN");

            if (appComponent != null && ExistApp(appComponent))
            {
                // The configured OS entry for the app decides which registry view holds its
                // version; with no entry the 32-bit view is kept.
                OsIdApp appData = this.CurrentInstallationManager.SelectAnyAppIdFromConfigFile(appComponent.Id);
                RegistryView registryView = RegistryView.Registry32;

                if (appData != null)
                {
                    registryView = (appData.OSType == "x64" ? RegistryView.Registry64 : RegistryView.Registry32);
                }

                // Reads the installed version from the configured registry path for comparison
                // with the configured version.
                string registryVersion = HPDesignjetVersion.GetVersionFromRegistry("AppVersion", appData.RegistryPath, HPDesignjetTypeOfRegistryBase.LocalMachine, registryView);

                string versionNumberFromConf = this.CurrentInstallationManager.GetVersionFromConfigFile(ElementType.App, appComponent.Id);
                appExistsAndCheckVersion = true;
                // For example, with "1.2.0" in the registry and "1.3.0" in configuration the
                // helper reports a newer version and the app counts as needing an install.
                if (HPDesignjetVersion.IsNewVersionAvailable(registryVersion, versionNumberFromConf))
                {
                    appExistsAndCheckVersion = false;
                }
            }

            return appExistsAndCheckVersion;
        }

        /// <summary>
        /// Rebuilds the selected list in place from Components; every other Filter method reads
        /// this list, so it must run first.
        /// </summary>
        protected void FilterComponentsSelected()
        {
            this.componentsSelected.Clear();

            foreach (InstallConfigurationBase component in this.Components)
            {
                if (component.IsSelected)
                {
                    this.componentsSelected.Add(component);
                }
            }
        }

        /// <summary>
        /// Keeps selected components that report ready; run after the install worker so the flags
        /// reflect the outcome.
        /// </summary>
        protected void FilterComponentsReadyInstalled()
        {
            this.componentsReadyInstalled.Clear();

            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (component.IsReady)
                {
                    this.componentsReadyInstalled.Add(component);
                }
            }
        }

        protected void FilterComponentsFailInstalled()
        {
            this.componentsFailInstalled.Clear();

            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (component.IsFailed)
                {
                    this.componentsFailInstalled.Add(component);
                }
            }
        }

        protected void FilterComponentsCanceledByInstallation()
        {
            this.componentsCanceledByInstallation.Clear();

            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (component.IsCanceledByInstallation)
                {
                    this.componentsCanceledByInstallation.Add(component);
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled", Justification = "Cancelled is correct spelling in en-uk")]
        protected void FilterComponentsCancelledByUser()
        {
            this.componentsCancelledByUser.Clear();

            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (component.IsCancelled)
                {
                    this.componentsCancelledByUser.Add(component);
                }
            }
        }

        /// <summary>
        /// Same IsReady test as the install filter, used after an uninstall run.
        /// </summary>
        protected void FilterComponentsReadyUninstalled()
        {
            this.componentsReadyUninstalled.Clear();

            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (component.IsReady)
                {
                    this.componentsReadyUninstalled.Add(component);
                }
            }
        }

        protected void FilterComponentsFailUninstalled()
        {
            this.componentsFailUninstalled.Clear();

            foreach (InstallConfigurationBase component in this.ComponentsSelected)
            {
                if (component.IsFailed)
                {
                    this.componentsFailUninstalled.Add(component);
                }
            }
        }

        /// <summary>
        /// Clears both processing flags before a new run, each raising its own change notification.
        /// </summary>
        protected void StartStatusProcess()
        {
            this.IsProcessing = false;
            this.IsProcessingError = false;
        }

        /// <summary>
        /// Resets every step flag and button flag to hidden or off before a derived class turns on
        /// the ones its page needs.
        /// </summary>
        protected void StartVisualElements()
        {
            this.FirstStepIsSelected = false;
            this.SecondStepIsSelected = false;
            this.ThirdStepIsSelected = false;
            this.FinishStepIsSelected = false;

            this.IsVisibleHelpButton = false;
            this.IsVisibleBackButton = false;
            this.IsVisibleNextButton = false;
            this.IsEnabledNextButton = false;
            this.IsVisibleCancelButton = false;
            this.IsVisibleFinishButton = false;
            this.IsVisibleSecondaryFinishButton = false;
            this.IsVisibleDownloadButton = false;

            this.ProgressBarIsVisible = false;
            this.PrinterListIsEnable = false;

            this.NotFoundPrinterIsChecked = false;
            // Assigning false through the property stores the value but skips the Next and
            // discovery-type side effects, which run only for true.
            this.NetworkConnectIsChecked = false;
            this.IsVisibleHelpMeOneRadioButton = false;
            this.IsVisibleHelpMeTwoRadioButton = false;
            this.IsVisiblePrinterNotFoundTextBlock = false;
            this.IsVisiblePrinterNotFoundStartWindowTextBlock = false;

            this.IsVisibleSpaceRequiredTextBlock = false;
            this.IsCancelButtonClicked = false;
        }

        /// <summary>
        /// Raises change notifications for the auto-properties and result lists whose changes are
        /// not announced elsewhere; call it after StartVisualElements and the Filter methods.
        /// </summary>
        protected void UpdateVisualElements()
        {
            // PrintersList is announced here because its setter raises nothing.
            this.OnPropertyChanged("PrintersList");

            this.OnPropertyChanged("IsVisibleHelpButton");
            this.OnPropertyChanged("IsVisibleBackButton");
            this.OnPropertyChanged("IsVisibleNextButton");
            this.OnPropertyChanged("IsEnabledNextButton");
            this.OnPropertyChanged("IsVisibleCancelButton");
            this.OnPropertyChanged("IsVisibleFinishButton");
            this.OnPropertyChanged("IsVisibleSecondaryFinishButton");
            this.OnPropertyChanged("IsVisibleDownloadButton");

            this.OnPropertyChanged("ProgressBarIsVisible");
            this.OnPropertyChanged("PrinterListIsEnable");

            this.OnPropertyChanged("NotFoundPrinterIsChecked");
            this.OnPropertyChanged("NetworkConnectIsChecked");
            this.OnPropertyChanged("ComponentsSelected");
            this.OnPropertyChanged("ComponentsReadyInstalled");
            this.OnPropertyChanged("ComponentsFailInstalled");
            this.OnPropertyChanged("ComponentsCanceledByInstallation");
            this.OnPropertyChanged("ComponentsReadyUninstalled");
            this.OnPropertyChanged("ComponentsFailUninstalled");

            this.OnPropertyChanged("IsVisibleReadyMessage");
            this.OnPropertyChanged("IsVisibleFailMessage");
            this.OnPropertyChanged("IsVisibleCancelInstallationMessage");
            this.OnPropertyChanged("IsVisibleReadyMessageUninstallation");
            this.OnPropertyChanged("IsVisibleFailMessageUninstallation");
            this.OnPropertyChanged("IsVisibleCancelledMessage");

            this.OnPropertyChanged("IsVisibleHelpMeOneRadioButton");
            this.OnPropertyChanged("IsVisibleHelpMeTwoRadioButton");
            this.OnPropertyChanged("IsVisiblePrinterNotFoundTextBlock");
            this.OnPropertyChanged("IsVisiblePrinterNotFoundStartWindowTextBlock");
            this.OnPropertyChanged("IsVisibleSpaceRequiredTextBlock");
        }

        /// <summary>
        /// Builds one driver entry per supported driver of the model, adding the newer driver
        /// family on recent platforms, and fills size, path, mandatory and selected state from the
        /// OS-matching configuration entry.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "In this case is necessary.")]
        protected ICollection<InstallConfigurationBase> GetDriversToInstall(SKUConfigurationData skuSelected, HPDIIPortType portType)
        {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBaseVM:GetDriversToInstall() ---> Start the process to get the drivers to install.");

            ICollection<InstallConfigurationBase> driverList = new Collection<InstallConfigurationBase>();

            // A null model logs an error and returns an empty list.
            if (skuSelected != null)
            {
                foreach (RefSupportedDriver driverSupported in skuSelected.RefSupportedDriverList)
                {
                    using (InstallConfigurationBase driver = new InstallDriverConfigurationVM())
                    {
                        driver.Title = GetDescription(driverSupported.IdRefSupportedDriver, ElementType.Driver, DescriptionType.Title);
                        driver.ShortDescription = GetDescription(driverSupported.IdRefSupportedDriver, ElementType.Driver, DescriptionType.Short);
                        driver.LongDescription = GetDescription(driverSupported.IdRefSupportedDriver, ElementType.Driver, DescriptionType.Long);
                        driver.Address = ValidateAddressAsHostName(this.SelectedPrinter);
                        driver.Model = skuSelected.SkuName;
                        driver.DriverName = driverSupported.DriverName;
                        driver.PortType = portType;
                        // The driver id links the model's reference, the localized strings and the
                        // configured driver data.
                        driver.Id = driverSupported.IdRefSupportedDriver;

                        OsIdDriver osIdDriverData = null;

                        try
                        {
                            // Single throws when the id is missing or appears more than once; the
                            // catch then logs it and the driver is left out while the loop goes
                            // on.
                            Driver driverData = ConfigManager.ConfigData.DriverList.Single(x => x.Id == driverSupported.IdRefSupportedDriver);

                            if (driverData != null && driverData.OSList.Count > 0)
                            {
                                // The OS entry must be unique for the current architecture or
                                // "All"; otherwise this driver is skipped through the catch.
                                osIdDriverData = driverData.OSList.Single(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");

                                driver.FilePath = osIdDriverData.FilePath;
                                driver.FeatureSize = osIdDriverData.FeatureSizeMB;
                                driver.Mandatory = osIdDriverData.Mandatory;
                                // Mandatory drivers are always preselected; others follow their
                                // configured default.
                                driver.IsSelected = osIdDriverData.Mandatory || osIdDriverData.IsSelected;
                            }

                            // Subscribing here lets the derived OnFeatureSizeChecked react when
                            // the user toggles a component.
                            driver.FeatureSelected += this.OnFeatureSizeChecked;
                            driver.IsInstalled = false;
                            driverList.Add(driver);
                        }
                        catch (Exception ex)
                        {
                            // Failures are logged at info level and the method still returns the
                            // drivers built so far.
                            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBaseVM:GetDriversToInstall() ---> The Driver object is null.");
                            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBaseVM:GetDriversToInstall() ---> There is an exception: " + ex.Message);
                        }
                    }
                }

                // Version 6.2 and later covers Windows 8 and newer: 6.1 is excluded, while 6.2,
                // 6.3 and 10.0 pass, so the second driver family is offered only there.
                if ((Environment.OSVersion.Version.Major > 6) || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2))
                {
                    foreach (RefSupportedDriver driverSupported in skuSelected.RefSupportedDriverListV4)
                    {
                        using (InstallConfigurationBase driver = new InstallDriverConfigurationVM())
                        {
                            driver.Title = GetDescription(driverSupported.IdRefSupportedDriver, ElementType.DriverV4, DescriptionType.Title);
                            driver.ShortDescription = GetDescription(driverSupported.IdRefSupportedDriver, ElementType.DriverV4, DescriptionType.Short);
                            driver.LongDescription = GetDescription(driverSupported.IdRefSupportedDriver, ElementType.DriverV4, DescriptionType.Long);
                            driver.Address = ValidateAddressAsHostName(this.SelectedPrinter);
                            driver.Model = skuSelected.SkuName;
                            driver.DriverName = driverSupported.DriverName;
                            driver.PortType = portType;
                            driver.Id = driverSupported.IdRefSupportedDriver;

                            OsIdDriver osIdDriverData = null;

                            try
                            {
                                // Looked up in the separate configuration list for this driver
                                // family, with the same skip-on-failure behaviour as above.
                                Driver driverData = ConfigManager.ConfigData.DriverListV4.Single(x => x.Id == driverSupported.IdRefSupportedDriver);

                                if (driverData != null && driverData.OSList.Count > 0)
                                {
                                    osIdDriverData = driverData.OSList.Single(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");

                                    driver.FilePath = osIdDriverData.FilePath;
                                    driver.FeatureSize = osIdDriverData.FeatureSizeMB;
                                    driver.Mandatory = osIdDriverData.Mandatory;
                                    driver.IsSelected = osIdDriverData.Mandatory || osIdDriverData.IsSelected;
                                }

                                driver.FeatureSelected += this.OnFeatureSizeChecked;
                                driver.IsInstalled = false;
                                driverList.Add(driver);
                            }
                            catch (Exception ex)
                            {
                                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBaseVM:GetDriversToInstall() ---> The Driver object is null.");
                                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBaseVM:GetDriversToInstall() ---> There is an exception: " + ex.Message);
                            }
                        }
                    }
                }
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBaseVM:GetDriversToInstall() ---> The skuSelected object is null.");
            }

            return driverList;
        }

        /// <summary>
        /// It gets the apps to install.
        /// </summary>
        /// <returns>The collection containing the app list.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "In this case it is more appropiate a method.")]
        protected ICollection<InstallConfigurationBase> GetAppsToInstall()
        {
            // Builds an entry for every configured app, filling installer path, size, registry and
            // version data from the OS-matching entry.
            ICollection<InstallConfigurationBase> appList = new Collection<InstallConfigurationBase>();

            // Every configured app is a candidate, independent of the selected model.
            foreach (App appData in ConfigManager.ConfigData.AppList)
            {
                using (InstallAppConfigurationVM app = new InstallAppConfigurationVM())
                {
                    app.Title = GetDescription(appData.Id, ElementType.App, DescriptionType.Title);
                    app.ShortDescription = GetDescription(appData.Id, ElementType.App, DescriptionType.Short);
                    app.LongDescription = GetDescription(appData.Id, ElementType.App, DescriptionType.Long);
                    app.PortType = HPDIIPortType.NONE;
                    app.Id = appData.Id;

                    try
                    {
                        // Re-reads the same list by id, so a duplicated app id makes Single throw
                        // and that app is left out.
                        App configuredApp = ConfigManager.ConfigData.AppList.Single(x => x.Id == appData.Id);

                        if (configuredApp != null && configuredApp.OSList.Count > 0)
                        {
                            OsIdApp osIdAppData = configuredApp.OSList.Single(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");
                            app.FilePath = osIdAppData.MSIInstallerPath;
                            app.FeatureSize = osIdAppData.FeatureSizeMB;
                            app.RegistryPath = osIdAppData.RegistryPath;
                            app.OSType = osIdAppData.OSType;
                            app.ProductCodeUUID = osIdAppData.ProductCodeUUID;
                            app.Uninstall = osIdAppData.Uninstall;
                            app.VersionNumber = osIdAppData.VersionNumber;
                            app.Mandatory = osIdAppData.Mandatory;
                            // Mandatory apps start selected; others use their configured default.
                            app.IsSelected = osIdAppData.Mandatory || osIdAppData.IsSelected;
                        }

                        app.FeatureSelected += this.OnFeatureSizeChecked;

                        // An app already installed at the configured version or newer is shown as
                        // installed and deselected, so it is not reinstalled.
                        if (this.ExistAppAndCheckVersionNumber(app))
                        {
                            app.IsInstalled = true;
                            app.IsSelected = false;
                        }

                        appList.Add(app);
                    }
                    catch (Exception)
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:GetAppsToInstall() ---> The App object is null.");
                    }
                }
            }

            return appList;
        }

        /// <summary>
        /// Discovers printers by network scan or by the typed address, selects the first one found
        /// and reports success, none found, or a failed discovery setup.
        /// </summary>
        protected HPDIIProcessError StartDiscoverPrinters()
        {
            var statusResult = HPDIIProcessError.Unknown;

            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:StartDiscoverPrinters() ---> Start discovering printers.");

            ICollection<DevicePrinter> printerIpCollection = new Collection<DevicePrinter>();
            // The old list is emptied first, so an IP lookup that finds nothing leaves an empty
            // list.
            this.PrintersList.Clear();

            DiscoveryManager discovery = null;

            try
            {
                // If building the discovery manager throws, discovery stays null and the method
                // reports an empty supported-model list instead.
                discovery = new DiscoveryManager(new TrinityDiscovery(), ConfigManager.ConfigData.SupportedSKUsList);
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:StartDiscoverPrinters() ---> Error discovering printers.");
                HPDIntegratedInstallerLogger.Logger.Error(ex.Message);
            }

            if (discovery == null)
            {
                statusResult = HPDIIProcessError.EmptySupportedSKUsList;
            }
            else
            {
                switch (this.DiscoveryType)
                {
                    case HPDiscoveryType.ByNet:
                        this.PrintersList = discovery.DiscoverPrintersByNet();
                        break;
                    case HPDiscoveryType.ByIP:
                        // An IP lookup yields at most one device, wrapped in a new single-item
                        // list.
                        DevicePrinter devicePrinter = discovery.DiscoverPrintersByIP(this.HostNameOrIPPrinter);
                        if (devicePrinter != null)
                        {
                            printerIpCollection.Add(devicePrinter);
                            this.PrintersList = printerIpCollection;
                        }

                        break;
                    default:
                        this.PrintersList = discovery.DiscoverPrintersByNet();
                        break;
                }

                // When nothing was found FirstOrDefault gives null and the SelectedPrinter setter
                // keeps the earlier choice.
                this.SelectedPrinter = this.PrintersList.OfType<DevicePrinter>().FirstOrDefault();

                // The status depends only on the list count: one or more printers gives NONE, zero
                // gives PrinterNotFound.
                if (this.PrintersList.Count > 0)
                {
                    statusResult = HPDIIProcessError.NONE;
                }
                else
                {
                    statusResult = HPDIIProcessError.PrinterNotFound;
                }
            }

            return statusResult;
        }

        /// <summary>
        /// Picks a model from the hand choice or from the discovered printer, asks the derived
        /// class for its components, then computes required space and the Next state; the result is
        /// NONE only when components were produced.
        /// </summary>
        protected HPDIIProcessError StartComponentsToInstall(bool isSkuSelected, HPDIIMaintenanceComponentsToInstall typeOfComponent)
        {
            HPDIIProcessError statusResult = HPDIIProcessError.Unknown;

            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:StartComponentsToInstall() ---> Start components to install process.");

            try
            {
                this.Components.Clear();
                SKUConfigurationData skuSelected = null;
                HPDIIPortType portType = HPDIIPortType.NONE;

                // A hand-picked model gets a Network port type; a model taken from the discovered
                // printer gets Local.
                if (isSkuSelected)
                {
                    portType = HPDIIPortType.Network;
                    skuSelected = this.SelectedModel;
                }
                else
                {
                    portType = HPDIIPortType.Local;
                    // Throws when no printer has been selected; the catch below logs it and the
                    // method returns Unknown.
                    skuSelected = FindSkuInConfigFile(this.SelectedPrinter.Model);
                }

                // Components are built only when the supported-model list exists and the model was
                // resolved.
                if (ConfigManager.ConfigData.SupportedSKUsList != null && skuSelected != null)
                {
                    this.Components = this.GetComponentsToInstall(skuSelected, portType, typeOfComponent);
                }
                else
                {
                    HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:StartComponentsToInstall() ---> The supported SKUs list is null o empty.");
                }
            }
            catch (Exception ex)
            {
                // On any error Components keeps whatever it held, which the Clear above usually
                // left empty.
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:StartComponentsToInstall() ---> There was an error accessing the list of supported SKU.");
                HPDIntegratedInstallerLogger.Logger.Error(ex.Message);
            }

            // Required space and Next are updated only when there is at least one component.
            if (this.Components != null && this.Components.Count > 0)
            {
                statusResult = HPDIIProcessError.NONE;
                this.GetTotalFeatureSize();
                // Next is enabled only if at least one driver is selected, not just any app.
                this.IsEnabledNextButton = this.CheckSelectedComponents(true);
            }

            return statusResult;
        }

        /// <summary>
        /// Sums FeatureSize over selected components and publishes it as RequiredSpace with the
        /// localized megabyte label.
        /// </summary>
        protected void GetTotalFeatureSize()
        {
            float totalSize = 0;

            foreach (InstallConfigurationBase component in this.Components)
            {
                if (component.IsSelected)
                {
                    totalSize += component.FeatureSize;
                }
            }

            // For selected components of 120.5 and 35 MB the total 155.5 is formatted "0.##" in
            // the current culture as "155.5", then followed by the unit.
            this.RequiredSpace = string.Format(CultureInfo.CurrentCulture, "{0:0.##}", totalSize) + " " + this.locator.GetStringNames("litMB");
        }

        protected string MakeIndexStepText(string name, int currentStep, int totalSteps)
        {
            string result = string.Empty;

            if (this.Locator != null)
            {
                // The localized pattern receives the step numbers as {0} and {1}; if the pattern
                // were "Step {0} of {1}", 2 and 4 would give "Step 2 of 4". Without a locator the
                // result stays empty.
                result = string.Format(CultureInfo.InvariantCulture, this.Locator.GetStringNames(name), currentStep, totalSteps);
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("Locator is invalid");
            }

            return result;
        }

        /// <summary>
        /// With isDriver true the result is true if any selected component is a driver; with false
        /// it is true if any component at all is selected.
        /// </summary>
        protected bool CheckSelectedComponents(bool isDriver)
        {
            bool result = false;

            foreach (InstallConfigurationBase component in this.Components)
            {
                // The loop does not stop early, but the result can only move from false to true,
                // so the outcome matches an early exit.
                if (isDriver && component.IsDriver && component.IsSelected)
                {
                    result = true;
                }
                else if (!isDriver && component.IsSelected)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the hosting window to close by raising CloseWizardWindow when anyone is subscribed.
        /// </summary>
        protected void CloseView()
        {
            if (this.CloseWizardWindow != null)
            {
                this.CloseWizardWindow(null, null);
            }
        }

        /// <summary>
        /// Treats any non-empty text as valid, so whitespace alone also enables Next.
        /// </summary>
        private static bool CheckIsNotEmptyTextBox(string fieldString)
        {
            return fieldString.Length > 0;
        }

        /// <summary>
        /// Returns the value of the last localized series string whose id contains the title key,
        /// or an empty string if none does.
        /// </summary>
        private static string GetTitleLocalization()
        {
            string titleText = string.Empty;

            foreach (LocalizationString literal in ConfigManager.LocalizationData.Lang.PrinterSeries.StringList)
            {
                if (literal.Id.Contains("litPrinterSeriesTitle"))
                {
                    titleText = literal.Value;
                }
            }

            return titleText;
        }

        #endregion

        #region "Abstract methods"

        /// <summary>
        /// Called by the host with the navigation controller before the wizard is shown; derived
        /// classes set up their first page here.
        /// </summary>
        public abstract void InitializeObject(INavigationController controllerObject);

        /// <summary>
        /// Supplies the component list for a resolved model and port type; StartComponentsToInstall
        /// assigns its result to Components.
        /// </summary>
        protected abstract ICollection<InstallConfigurationBase> GetComponentsToInstall(SKUConfigurationData skuSelected, HPDIIPortType portType, HPDIIMaintenanceComponentsToInstall typeOfComponent);

        /// <summary>
        /// Page-forward and page-back logic run by NavigateNextPageCommand and
        /// NavigateBackPageCommand.
        /// </summary>
        protected abstract void SelectNextPage();

        protected abstract void SelectBackPage();

        /// <summary>
        /// Runs the install or uninstall for the selected components; afterwards the Filter methods
        /// and UpdateVisualElements publish the results.
        /// </summary>
        protected abstract void StartInstallationWorker(HPDIIInstallationProcess installationProcess);

        /// <summary>
        /// Subscribed to FeatureSelected of every driver and app built here, so it runs whenever
        /// the user toggles a component.
        /// </summary>
        protected abstract void OnFeatureSizeChecked(object sender, EventArgs e);

        /// <summary>
        /// Picks the second page from the connection choice the user made.
        /// </summary>
        protected abstract HPDIIStepWizard SelectSecondViewFromSelectConnectionType(bool selectOption);

        /// <summary>
        /// Switches the wizard to the given step.
        /// </summary>
        protected abstract void NavigateTo(HPDIIStepWizard stepWizard);

        #endregion
    }
}
