/*
 * Runs a wizard dialog that adds driverless printers, found either at one typed IP address or by a
 * network scan, and removes the current printer. A command such as DoAdd sets tabToSelect and
 * calls SelectTab, then starts a BackgroundWorker whose DoWork handler reads tabToSelect to pick
 * the operation; the completion handler maps the returned HPDiscoveryError to the next tab. Adding
 * and removing go through a second worker, and the final success tab is shown only when
 * MainWindowVM raises UpdatePrinterListCompleted, which OnUpdatePrinterListProcessEnded routes by
 * processTypeFinished. SelectTab sets the plain button flags first and then assigns SelectedTab,
 * whose setter raises their change notifications. InitializeObject must be called after
 * construction, before any command runs.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO.Ports;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using log4net;
    using System.Collections.ObjectModel;

    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using System.Windows.Threading;

    /// <summary>
    /// Holds the wizard state for both the add flow and the remove flow, so which buttons show
    /// depends on the current tab value, not on which flow started.
    /// </summary>
    public class AddNewPrinterWizardVM : ViewModelBase
    {
        /// <summary>
        /// Title text bound by the view; LoadTitles rewrites it on every SelectedTab change for the
        /// add and remove tabs only.
        /// </summary>
        private string wizardTitle = string.Empty;

        /// <summary>
        /// Text typed for discovery by IP; an empty value keeps the Apply button disabled in IP
        /// mode.
        /// </summary>
        private string printerIP = string.Empty;

        /// <summary>
        /// Model of the printer found by IP discovery, shown on the found tab.
        /// </summary>
        private string printerDiscoveredModel = string.Empty;

        /// <summary>
        /// Owner view model supplying the printer manager, refresh calls and the list-updated
        /// event; never null after construction.
        /// </summary>
        private MainWindowVM mainVM;

        /// <summary>
        /// Exposed through PrintersList, and a change for it is raised every time SelectedTab is
        /// set.
        /// </summary>
        private ICollection<DevicePrinter> printersList = new Collection<DevicePrinter>();

        /// <summary>
        /// Replaced by each network scan with the filtered result; its items are subscribed for
        /// selection changes, and Dispose unsubscribes whatever list is current.
        /// </summary>
        private ICollection<DeviceDiscoveryNetInfo> printersDiscoveryBasicInfoList = new Collection<DeviceDiscoveryNetInfo>();

        /// <summary>
        /// Set by InitializeObject; ShowHelp does nothing while it is null.
        /// </summary>
        private IViewController controller;

        /// <summary>
        /// Integer form of the tab the view shows, written only by the SelectedTab setter.
        /// </summary>
        private int selectedTab;

        private bool isSelectDiscoveryByNet;

        /// <summary>
        /// Assigned in the constructor; LoadTitles fetches its own locator from ServiceLocator
        /// instead of using this one.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Is necessary in this case")]
        private ILiteralStringLocator locator;

        /// <summary>
        /// Holds whichever worker StartDiscovery or StartRefreshProcess created last, so the two
        /// flows share this field.
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Backing value for the Yes button; in net mode it follows whether any scanned printer is
        /// ticked.
        /// </summary>
        private bool isEnabledYesButton;

        private bool isEnabledCloseButton;

        /// <summary>
        /// Counter used by WaitForSpecifiedTime, kept as a field so it persists between waits.
        /// </summary>
        private int maxMilliseconds;

        /// <summary>
        /// Count of list-update attempts made by DoRemoveAndRefreshOperation, capped at three.
        /// </summary>
        private int retry;

        /// <summary>
        /// Set by the removal retry loop once UpdatePrinterInfo succeeds; the loop stops as soon as
        /// it is true.
        /// </summary>
        private bool updateSuccess;

        /// <summary>
        /// Printer handed to AddDriverlessPrinter; in net mode it is overwritten by each selected
        /// printer in turn, so after the loop it is the last one, whose driver name
        /// OnUpdatePrinterListProcessEnded selects.
        /// </summary>
        private DevicePrinter printerDiscovered;

        /// <summary>
        /// Printer the wizard removes; set by InitializeObject and again by DoOperation.
        /// </summary>
        private PrinterVM currentPrinter;

        /// <summary>
        /// Tab requested next; read by SelectTab and by both worker DoWork handlers to decide what
        /// to run, and by CloseForm to decide whether to drop the event subscription.
        /// </summary>
        private SelectAddPrinterTabWizard tabToSelect;

        /// <summary>
        /// Tells OnUpdatePrinterListProcessEnded which flow just ended; the RestartPrinterProcess
        /// value set at start makes that handler ignore list updates until an add or remove has
        /// run.
        /// </summary>
        private ProcessType processTypeFinished;

        /// <summary>
        /// Device objects built from the ticked network scan entries; rebuilt by
        /// FilterComponentsSelected before each net add.
        /// </summary>
        private ICollection<DevicePrinter> componentsSelected = new Collection<DevicePrinter>();

        /// <summary>
        /// Severity shown by the dialog; SelectTab sets it to None, Info, Warning or Error per tab.
        /// </summary>
        private WindowSeverity advancedWindowSeverity;

        /// <summary>Initializes a new instance of the AddNewPrinterWizardVM class.
        /// </summary>
        public AddNewPrinterWizardVM(MainWindowVM mainVM)
        {
            // A null owner throws ArgumentNullException before any field or subscription is set.
            if (mainVM != null)
            {
                this.mainVM = mainVM;
            }
            else
            {
                throw new ArgumentNullException("mainVM");
            }

            // Only the locator is resolved here; controller and current printer wait for
            // InitializeObject.
            this.locator = ServiceLocator.GetService<ILiteralStringLocator>();         
                      
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - MainWindowVM.UpdatePrinterListCompleted");
            // The subscription stays until CloseForm, the list-updated handler or a failed refresh
            // removes it, which is what lets the final success tab appear after an add or remove.
            this.mainVM.UpdatePrinterListCompleted += this.OnUpdatePrinterListProcessEnded;
        }
                
        /// <summary>
        /// Must run after construction: it stores the controller and the printer to remove, starts
        /// in IP mode and sets a neutral process type so list updates arriving before any add or
        /// remove change nothing. Start then picks the button set from whatever SelectedTab holds
        /// at this moment.
        /// </summary>
        public void InitializeObject(IViewController controllerObject, PrinterVM device)
        {
            this.controller = controllerObject;
            this.currentPrinter = device;
            IsSelectDiscoveryByIP = true;
            this.processTypeFinished = ProcessType.RestartPrinterProcess;            
            this.Start();
        }

        /// <summary>
        /// Plain auto-property with no change notification; DoAdd and ShowSuccessDiscoveryTab test
        /// it before IsSelectDiscoveryByNet, so IP mode wins when both are true.
        /// </summary>
        public bool IsSelectDiscoveryByIP { get; set; }

        /// <summary>
        /// These visibility flags are plain auto-properties; the view learns of new values only
        /// when the SelectedTab setter raises their names, so set them before assigning
        /// SelectedTab.
        /// </summary>
        public bool IsVisibleHelpButton { get; set; }

        public bool IsVisibleApplyButton { get; set; }

        public bool IsVisibleCancelButton { get; set; }         

        public bool IsVisibleYesButton { get; set; }

        public bool IsVisibleYesRemoveButton { get; set; }           
           
        public bool IsVisibleNoButton { get; set; }
        
        public bool IsVisibleCloseButton { get; set; }         
        
        public bool IsVisibleOkButton { get; set; }

        /// <summary>
        /// Raises its own notification, so it updates in the view as soon as SelectTab assigns it.
        /// </summary>
        public WindowSeverity AdvancedWindowSeverity
        {
            get { return this.advancedWindowSeverity; }
            set
            {
                this.advancedWindowSeverity = value;
                this.OnPropertyChanged("AdvancedWindowSeverity");
            }
        }
                       
        /// <summary>
        /// Also raises a change for IsEnableApplyButton, because that computed value depends on
        /// this flag.
        /// </summary>
        public bool IsSelectDiscoveryByNet
        {
            get { return this.isSelectDiscoveryByNet; }
            set 
            { 
                this.isSelectDiscoveryByNet = value;                    
                this.OnPropertyChanged("IsSelectDiscoveryByNet");
                this.OnPropertyChanged("IsEnableApplyButton");
            }
        }

        /// <summary>
        /// Constant false, so a bound close button on the modal window is always hidden.
        /// </summary>
        public static bool ModalWindowCloseButtonVisibility
        {
            get
            {
                return false;
            }
        }

        public string WizardTitle
        {
            get
            {
                return this.wizardTitle;
            }

            set
            {
                this.wizardTitle = value;
                this.OnPropertyChanged("WizardTitle");
            }
        }

        /// <summary>
        /// Raises IsEnableApplyButton too, so typing the first character can enable Apply in IP
        /// mode.
        /// </summary>
        public string PrinterIP
        {
            get
            {
                return this.printerIP;
            }

            set
            {
                this.printerIP = value;
                this.OnPropertyChanged("PrinterIP");
                this.OnPropertyChanged("IsEnableApplyButton");
            }
        }

        
        public string PrinterDiscoveredModel
        {
            get
            {
                return this.printerDiscoveredModel;
            }
            
            set
            {
                this.printerDiscoveredModel = value;
                this.OnPropertyChanged("PrinterDiscoveredModel");
            }
        }

        public bool IsEnabledYesButton
        {
            get
            {
                return this.isEnabledYesButton;
            }

            set
            {
                this.isEnabledYesButton = value;
                this.OnPropertyChanged("IsEnabledYesButton");
            }
        }

        public bool IsEnabledCloseButton
        {
            get
            {
                return this.isEnabledCloseButton;
            }

            set
            {
                this.isEnabledCloseButton = value;
                this.OnPropertyChanged("IsEnabledCloseButton");
            }
        }

        /// <summary>
        /// Live collection, cleared and refilled by FilterComponentsSelected; read after the net
        /// add to decide on firmware upgrade.
        /// </summary>
        public ICollection<DevicePrinter> ComponentsSelected
        {
            get
            {
                return this.componentsSelected;
            }
        }

        public ICollection<DevicePrinter> PrintersList
        {
            get
            {
                return this.printersList;
            }
        }

        public ICollection<DeviceDiscoveryNetInfo> PrintersDiscoveryBasicInfoList
        {
            get
            {
                return this.printersDiscoveryBasicInfoList;
            }
        }

        /// <summary>
        /// Runs on the discovery worker thread. It waits three seconds, scans the network, then
        /// keeps only entries that are non-null and not already a driverless printer with the same
        /// connection and model in the manager's list, and subscribes each kept entry for selection
        /// changes. For example, a scan returning three printers of which one is already listed
        /// yields two entries and FoundPrintersByNet; a scan whose every entry is listed yields
        /// NotFoundPrintersByNet.
        /// </summary>
        private HPDiscoveryError DoDiscoverOperationByNet()
        {
            HPDiscoveryError discoveryError = HPDiscoveryError.Error;
            this.WaitForSpecifiedTime(3);
            HPDesignjetUtilityLogger.Logger.Info("AddNewPrinterWizardVM:DoDiscoverOperationByNet() ---> Start discovering printers by net.");
            ICollection<DeviceDiscoveryNetInfo> printersDiscoveryBasicInfoFilteredList = new Collection<DeviceDiscoveryNetInfo>();
            this.printersDiscoveryBasicInfoList.Clear();
            // The field is replaced by the manager's collection, so the Clear just above only
            // empties the previous scan result.
            this.printersDiscoveryBasicInfoList = this.mainVM.PrinterManager.DiscoverPrintersByNet();
            foreach (DeviceDiscoveryNetInfo item in this.printersDiscoveryBasicInfoList)
            {
                bool found = FindADeviceDiscoveredByNet(this.mainVM.PrinterManager.Printers, item);
                if (item != null && !found)
                {
                    printersDiscoveryBasicInfoFilteredList.Add(item);
                }
            }
            
            // Swapping in the filtered list means the bound view and later selection checks only
            // see printers that can still be added.
            this.printersDiscoveryBasicInfoList = printersDiscoveryBasicInfoFilteredList;

            if (this.printersDiscoveryBasicInfoList.Count > 0)
            {
                discoveryError = HPDiscoveryError.FoundPrintersByNet;
                foreach (var item in this.printersDiscoveryBasicInfoList)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - DeviceDiscoveryNetInfo.IsSelectedPrinterStatusChanged");
                    item.IsSelectedPrinterStatusChanged += OnSelectedPrinterChangeStatus;                    
                }
            }
            else
            {
                discoveryError = HPDiscoveryError.NotFoundPrintersByNet;
            }

            return discoveryError;
        }

        /// <summary>
        /// A discovered entry counts as already present only when some listed printer is driverless
        /// and matches both its network connection and its device model; a null list or entry gives
        /// false.
        /// </summary>
        private static bool FindADeviceDiscoveredByNet(ICollection<DevicePrinter> list, DeviceDiscoveryNetInfo item)
        {
            bool found = false;
            if (list != null && item != null)
            {
                found = (list.FirstOrDefault(iterationItem => iterationItem.IsDriverlessPrinter && iterationItem.NetworkConnection == item.NetworkConnection && iterationItem.Model == item.DeviceInformation.Model) != null);
            }
            
            return found;
        }

        /// <summary>
        /// Runs on the discovery worker thread. It shows the by-IP step, waits three seconds and
        /// asks the manager for a driverless printer at PrinterIP. It returns Found and fills
        /// PrinterDiscoveredModel for a new printer, Repeated for one already in the list, and
        /// Error when nothing answers or no device object can be built, which
        /// RunWorkerDiscoveryCompleted turns into the error tab through its default case.
        /// </summary>
        private HPDiscoveryError DoDiscoverOperationByIp()
        {
            HPDiscoveryError discoveryError = HPDiscoveryError.Error;
            this.SelectTab();
            string ip = string.Empty;
            // The IP is read once so the log message below reports the same value that was
            // queried.
            ip = this.PrinterIP;
            this.WaitForSpecifiedTime(3);
            DeviceDiscoveryNetInfo item = this.mainVM.PrinterManager.DiscoverDriverlessPrinter(ip);
            if (item != null)
            {
                this.printerDiscovered = TrinityDiscovery.CreateNewDevicePrinter(item.DeviceInformation, item.PrinterSKUConfiguration, true);
                // Whether the printer already exists is decided by
                // DevicePrinterListUpdater.Contains, not by the connection-and-model check used
                // for network scans.
                DevicePrinterListUpdater updater = new DevicePrinterListUpdater();
                bool found = updater.Contains(this.mainVM.PrinterManager.Printers, this.printerDiscovered);

                if (this.printerDiscovered != null && !found)
                {
                    this.PrinterDiscoveredModel = this.printerDiscovered.Model;
                    discoveryError = HPDiscoveryError.Found;
                }
                else if (this.printerDiscovered != null)
                {
                    discoveryError = HPDiscoveryError.Repeated;
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.DoDiscoverOperationByIp ----> The device with IP " + ip + " cannot be discovered by net or is not supported.");
            }

            return discoveryError;
        }

        /// <summary>
        /// Rebuilds componentsSelected from the ticked scan entries, turning each into a device
        /// object; entries that yield no device are logged and skipped, so the result can hold
        /// fewer printers than were ticked.
        /// </summary>
        protected void FilterComponentsSelected()
        {
            this.componentsSelected.Clear();
            foreach (DeviceDiscoveryNetInfo printer in this.PrintersDiscoveryBasicInfoList)
            {
                if (printer.IsSelected)
                {
                    DevicePrinter device = TrinityDiscovery.CreateNewDevicePrinter(printer.DeviceInformation, printer.PrinterSKUConfiguration, true);
                    if (device != null)
                    {
                        this.componentsSelected.Add(device);
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.FilterComponentsSelected ----> Added a new printer selected in the list. This printer is: ");
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.FilterComponentsSelected ---->        Driver Name:        " + device.DriverName);
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.FilterComponentsSelected ---->        Network Connection: " + device.NetworkConnection);
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.FilterComponentsSelected ---->        Host Name:          " + device.HostName);
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.FilterComponentsSelected ----> The new device selected is null.");
                    }
                }
            }
        }
               
        /// <summary>
        /// Sets the initial button set: the removal confirmation buttons when SelectedTab is
        /// already RemovePrinterStart, otherwise Help, Apply and Cancel for the add flow. Close and
        /// OK start hidden and Close disabled either way.
        /// </summary>
        protected void Start()
        {
            if (this.SelectedTab == (int)SelectAddPrinterTabWizard.RemovePrinterStart)
            {
                this.IsVisibleYesButton = false;
                this.IsVisibleYesRemoveButton = true;
                this.IsVisibleNoButton = true;
                this.IsVisibleHelpButton = false;               
                this.IsVisibleApplyButton = false;               
            }
            else
            {
                // Cancel is set visible only in this branch; in the removal branch it keeps its
                // earlier value.
                this.IsVisibleYesButton = false;
                this.IsVisibleYesRemoveButton = false;
                this.IsVisibleNoButton = false;
                this.IsVisibleHelpButton = true;               
                this.IsVisibleApplyButton = true;
                this.IsVisibleCancelButton = true;             
               
            }
                      
            this.IsVisibleCloseButton = false;
            this.IsEnabledCloseButton = false;            
            this.IsVisibleOkButton = false;
        }

        /// <summary>
        /// Maps tabToSelect to the matching set of visible and enabled buttons and a severity, then
        /// switches the view by assigning SelectedTab, whose setter reloads the title and raises
        /// the visibility notifications. Tabs without a case, such as AddNewPrintersByNetEndStep,
        /// change only SelectedTab and leave every flag as it was.
        /// </summary>
        public void SelectTab()
        {
            switch (this.tabToSelect)
            {
                // Opening tab of the add flow: Help, Apply and Cancel offered, Close hidden.
                case SelectAddPrinterTabWizard.AddNewPrinterStep1:
                    // Step 1
                    this.IsVisibleHelpButton = true;
                    this.IsVisibleApplyButton = true;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None;  
                    break;
                // While discovery runs only Cancel is offered.
                case SelectAddPrinterTabWizard.AddNewPrinterStep2:
                    // Step 2 Discover by IP
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None;
                    break;

                case SelectAddPrinterTabWizard.AddNewPrintersByNetStep2:
                    // Step 2 Discover by NET
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None; 
                    break;

                // Scan results are listed: Yes confirms the ticked printers and No backs out.
                // IsEnabledYesButton is not set here; it follows the ticks through
                // OnSelectedPrinterChangeStatus.
                case SelectAddPrinterTabWizard.AddNewPrintersByNetStep3:
                    // Step 3 NET
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleOkButton = false;
                    this.IsVisibleYesButton = true;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = true;
                    this.AdvancedWindowSeverity = WindowSeverity.None; 
                    break;

                // While adding, Close is shown and enabled.
                case SelectAddPrinterTabWizard.AddNewPrinterAdding:
                case SelectAddPrinterTabWizard.AddingPrintersByNet:
                    // Step 3 Adding by IP or NET
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = true;
                    this.IsEnabledCloseButton = true;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None; 
                    break;
                // During removal Close is shown but disabled; DoRemoveAndRefreshOperation enables
                // it when its retries end.
                case SelectAddPrinterTabWizard.RemovePrinterRemoving:
                    // Step Removing
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = true;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = false;
                    this.AdvancedWindowSeverity = WindowSeverity.None;
                    break;
                // Only this tab enables Yes directly, since a single discovered printer needs no
                // selection.
                case SelectAddPrinterTabWizard.AddNewPrinterFound:
                    // Printer discovered                    
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleOkButton = false;
                    this.IsVisibleYesButton = true;
                    this.IsEnabledYesButton = true;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = true;
                    this.AdvancedWindowSeverity = WindowSeverity.Info; 
                    break;
                case SelectAddPrinterTabWizard.AddNewPrinterError:
                case SelectAddPrinterTabWizard.AddingPrintersByNetError:
                    // Printer not found or by net not found
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = true;
                    this.AdvancedWindowSeverity = WindowSeverity.Error; 
                    break;
                case SelectAddPrinterTabWizard.AddNewPrinterRepeatedError:
                    // Printer repeated
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = true;                  
                    this.AdvancedWindowSeverity = WindowSeverity.Warning;
                    break;
                case SelectAddPrinterTabWizard.AddNewPrinterSuccess:
                case SelectAddPrinterTabWizard.RemovePrinterSuccess:
                    // Printer added or removed
                    this.IsVisibleHelpButton = false;
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = false;
                    this.IsVisibleCloseButton = false;
                    this.IsEnabledCloseButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = false;
                    this.IsVisibleNoButton = false;
                    this.IsVisibleOkButton = true;
                    this.AdvancedWindowSeverity = WindowSeverity.Info; 
                    break;
                 // Does not touch Close visibility, so Close keeps whatever the previous tab left.
                 case SelectAddPrinterTabWizard.RemovePrinterStart:
                    this.IsVisibleHelpButton = false;                    
                    this.IsVisibleApplyButton = false;
                    this.IsVisibleCancelButton = true;
                    this.IsVisibleOkButton = false;
                    this.IsVisibleYesButton = false;
                    this.IsVisibleYesRemoveButton = true;
                    this.IsVisibleNoButton = true;
                    this.AdvancedWindowSeverity = WindowSeverity.None;
                    break;                
                default:
                    break;
            }

            // Converts the enum to its integer value; the view selects tabs by this index, so the
            // enum order must match the tab order.
            this.SelectedTab = Convert.ToInt32(this.tabToSelect, CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Setting this is what refreshes the view: the title is reloaded first, then the tab,
        /// every visibility flag and both printer lists are announced. IsEnabledCloseButton and
        /// IsEnabledYesButton are not in this list because they raise their own notifications.
        /// </summary>
        public int SelectedTab
        {
            get
            {
                return this.selectedTab;
            }

            set
            {
                this.selectedTab = value;
                this.LoadTitles();
                this.OnPropertyChanged("SelectedTab");
                this.OnPropertyChanged("IsVisibleCloseButton");
                this.OnPropertyChanged("IsVisibleOkButton");
                this.OnPropertyChanged("IsVisibleApplyButton");
                this.OnPropertyChanged("IsVisibleHelpButton");
                this.OnPropertyChanged("IsVisibleCancelButton");
                this.OnPropertyChanged("IsVisibleOkButton");
                this.OnPropertyChanged("IsVisibleYesButton");
                this.OnPropertyChanged("IsVisibleYesRemoveButton");
                this.OnPropertyChanged("IsVisibleNoButton");

                this.OnPropertyChanged("PrintersList");
                this.OnPropertyChanged("PrintersDiscoveryBasicInfoList");
            }            
        }

        #region Commands

        private RelayCommand showHelpAddNewPrinterCommand;

        /// <summary>
        /// Each command is created on first read and reused, wrapping one wizard method with its
        /// parameter ignored.
        /// </summary>
        public ICommand ShowHelpAddNewPrinterCommand
        {
            get
            {
                if (this.showHelpAddNewPrinterCommand == null)
                {
                    this.showHelpAddNewPrinterCommand = new RelayCommand(param => this.ShowHelp());
                }

                return this.showHelpAddNewPrinterCommand;
            }
        }

        private RelayCommand cmdDoAddingLevel1;

        /// <summary>
        /// Bound to Apply on the first tab; starts discovery in the chosen mode.
        /// </summary>
        public ICommand DoAddNewPrinterLevel1Command
        {
            get
            {
                if (this.cmdDoAddingLevel1 == null)
                {
                    this.cmdDoAddingLevel1 = new RelayCommand(param => this.DoAdd());
                }

                return this.cmdDoAddingLevel1;
            }
        }

        private RelayCommand cmdDoAddingSuccessDiscovery;

        /// <summary>
        /// Bound to confirming the discovered printers; starts the add-and-refresh worker.
        /// </summary>
        public ICommand DoAddNewPrinterSuccessDiscoveryCommand
        {
            get
            {
                if (this.cmdDoAddingSuccessDiscovery == null)
                {
                    this.cmdDoAddingSuccessDiscovery = new RelayCommand(param => this.ShowSuccessDiscoveryTab());
                }

                return this.cmdDoAddingSuccessDiscovery;
            }
        }

        private RelayCommand cmdDoRemovingSuccess;

        /// <summary>
        /// Bound to confirming removal; starts the remove-and-refresh worker.
        /// </summary>
        public ICommand DoAddNewPrinterSuccessRemoveCommand
        {
            get
            {
                if (this.cmdDoRemovingSuccess == null)
                {
                    this.cmdDoRemovingSuccess = new RelayCommand(param => this.DoSuccessRemoveTab());
                }

                return this.cmdDoRemovingSuccess;
            }
        }

        private RelayCommand closeFormCommand;

        /// <summary>
        /// Raised by CloseForm with a null sender and null arguments; the view closes the dialog in
        /// response.
        /// </summary>
        public event EventHandler<EventArgs> CloseRemovePrinterForm;

        public ICommand CloseFormCommand
        {
            get
            {
                if (this.closeFormCommand == null)
                {
                    this.closeFormCommand = new RelayCommand(param => this.CloseForm());
                }

                return this.closeFormCommand;
            }
        }

        #endregion

        /// <summary>Shows the help.</summary>
        public virtual void ShowHelp()
        {
            // Without a controller from InitializeObject the help request is dropped.
            if (this.controller != null)
            {
                this.controller.ShowHelp(SectionHelpType.ManageOtherPrinters);                
            }
        }

        /// <summary>
        /// Picks the discovery step for the chosen mode, shows it, then starts the discovery
        /// worker, whose DoWork handler reads the same tabToSelect to run the IP or the network
        /// path. If neither mode is set, tabToSelect keeps its previous value.
        /// </summary>
        public void DoAdd()
        {
            if (this.IsSelectDiscoveryByIP)
            {
                this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterStep2;
            }
            else if (this.IsSelectDiscoveryByNet)
            {
                this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrintersByNetStep2;
            }

            this.SelectTab();
            this.StartDiscovery();
        }

        /// <summary>
        /// Moves to the adding tab for the current mode and starts the refresh worker; that worker
        /// branches on this tabToSelect value, so the assignment must come first.
        /// </summary>
        public void ShowSuccessDiscoveryTab()
        {
            if (this.IsSelectDiscoveryByIP)
            {
                this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterAdding;
            }
            else if (this.IsSelectDiscoveryByNet)
            {
                this.tabToSelect = SelectAddPrinterTabWizard.AddingPrintersByNet;
            }

            this.SelectTab();
            this.StartRefreshProcess();
        }

        /// <summary>
        /// Puts the wizard on the removing tab before starting the worker, which reads that tab to
        /// run the removal.
        /// </summary>
        public void DoSuccessRemoveTab()
        {
            this.tabToSelect = SelectAddPrinterTabWizard.RemovePrinterRemoving;
            this.SelectTab();
            this.StartRefreshProcess();
        }

        /// <summary>
        /// Starts the add or remove work on a background thread; DoWorkStartRefreshProcess does the
        /// work and RunWorkerRefreshProcessCompleted handles the outcome back on the thread that
        /// started it.
        /// </summary>
        protected void StartRefreshProcess()
        {
            HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.StartAddPrinterAndRefresh ----> Adding new printer process in the list.");
            using (this.worker = new BackgroundWorker())
            {
                this.worker.WorkerReportsProgress = false;
                this.worker.WorkerSupportsCancellation = false;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AddNewPrinterWizardVM.worker.DoWork");
                this.worker.DoWork += this.DoWorkStartRefreshProcess;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription -AddNewPrinterWizardVM.worker.RunWorkerComleted ");
                this.worker.RunWorkerCompleted += this.RunWorkerRefreshProcessCompleted;
                this.worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread and chooses the operation from tabToSelect: the network add
        /// loop for AddingPrintersByNet, a single add for AddNewPrinterAdding, and removal for
        /// RemovePrinterRemoving. The HPDiscoveryError result travels to the completion handler
        /// through e.Result.
        /// </summary>
        protected void DoWorkStartRefreshProcess(object sender, DoWorkEventArgs e)
        {
            bool onlyOnePrinterIsAdded = false; // ByNet process
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.DoWorkStartRefreshProcess ----> Add new printer or removing process has failed.");
                return;
            }

            HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.DoWorkStartRefreshProcess ----> The manager launch the refresh process.");

            switch (this.tabToSelect)
            {
                case SelectAddPrinterTabWizard.AddingPrintersByNet:
                    // The network path leaves processTypeFinished to be set once after the whole
                    // loop rather than by each add.
                    onlyOnePrinterIsAdded = false;
                    e.Result = this.DoAddPrintesbyNetAndRefreshOperation(onlyOnePrinterIsAdded);
                    break;
                case SelectAddPrinterTabWizard.AddNewPrinterAdding:
                    // A single IP add marks the add process as finished from inside
                    // DoAddPrinterOperation.
                    onlyOnePrinterIsAdded = true;
                    e.Result = this.DoAddPrinterOperation(onlyOnePrinterIsAdded);
                    break;
                case SelectAddPrinterTabWizard.RemovePrinterRemoving:
                    e.Result = this.DoRemoveAndRefreshOperation();
                    break;
            }

            if ((HPDiscoveryError)e.Result == HPDiscoveryError.Error)
            {
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.DoWorkStartRefreshProcess ----> The refresh process has failed.");
            }
        }

        /// <summary>
        /// On success after an add, checks each added printer for a firmware upgrade and opens the
        /// upgrade view once if any needs it; the success tab itself comes from the list-updated
        /// event. On an exception or an Error result it drops the list-updated subscription and
        /// closes the dialog.
        /// </summary>
        protected void RunWorkerRefreshProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.RunWorkerRefreshProcessCompleted ----> The launch of adding new printer has not been completed successfully.");
                return;
            }

            if (e.Error == null && (HPDiscoveryError)e.Result == 0)
            {
                HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerRefreshProcessCompleted ----> The launch of adding new printer has been finished successfully.");
                if (this.processTypeFinished == ProcessType.AddPrinterProcessHasFinished)
                {
                    bool launchFwUpgrade = false;
                    // Reads the backing field directly; in net mode every selected printer is
                    // checked, while in IP mode only printerDiscovered is.
                    if (this.isSelectDiscoveryByNet)
                    {
                        foreach (DevicePrinter printer in this.componentsSelected)
                        {
                            if (FWUpgradeVM.IsFWUpgradeNeeded(printer))
                            {
                                // Printer models are refreshed once for every printer needing an
                                // upgrade, but the upgrade view is opened only once after the
                                // loop.
                                FWUpgradeVM.UpdatePrinterModels();
                                launchFwUpgrade = true;
                            }
                        }
                    }
                    else
                    {
                        if (FWUpgradeVM.IsFWUpgradeNeeded(this.printerDiscovered))
                        {
                            FWUpgradeVM.UpdatePrinterModels();
                            launchFwUpgrade = true;
                        }
                    }

                    if (launchFwUpgrade)
                    {
                        this.mainVM.ShowFirmwareUpgrade();
                    }
                }
            }
            else if (e.Error != null || (HPDiscoveryError)e.Result == HPDiscoveryError.Error)
            {
                // Unsubscribed here explicitly, because CloseForm keeps the subscription while the
                // tab is adding or removing, which is the usual state at this point.
                this.mainVM.UpdatePrinterListCompleted -= this.OnUpdatePrinterListProcessEnded;
                this.CloseForm();
            }
        }

        /// <summary>
        /// Adds each ticked scan result in turn through DoAddPrinterOperation, then moves to the
        /// end step and marks the add as finished. The return value is the last add's result, so
        /// with two printers where the first fails and the second succeeds it returns Success; when
        /// nothing is ticked, or when net mode is off, it returns Error.
        /// </summary>
        private HPDiscoveryError DoAddPrintesbyNetAndRefreshOperation(bool onlyOnePrinterIsAdded)
        {
            HPDiscoveryError addingError = HPDiscoveryError.Error;
            if (this.IsSelectDiscoveryByNet)
            {
                this.FilterComponentsSelected();
                foreach (DevicePrinter printer in this.componentsSelected)
                {
                    this.printerDiscovered = printer;
                    if (this.printerDiscovered != null)
                    {
                        addingError = this.DoAddPrinterOperation(onlyOnePrinterIsAdded);
                    }
                }

                this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrintersByNetEndStep;
                this.processTypeFinished = ProcessType.AddPrinterProcessHasFinished;
            }

            return addingError;
        }

        /// <summary>
        /// Adds printerDiscovered through the manager and asks the owner to refresh; any exception
        /// is logged and turned into Error. A successful add returns Success, which the refresh
        /// completion handler treats as the finished outcome.
        /// </summary>
        private HPDiscoveryError DoAddPrinterOperation(bool onlyOnePrinterIsAdded)
        {
            HPDiscoveryError addingError = HPDiscoveryError.Error;
            try
            {
                this.mainVM.PrinterManager.AddDriverlessPrinter(this.printerDiscovered);
                this.mainVM.DoRefresh();
                if (onlyOnePrinterIsAdded)
                {
                    this.processTypeFinished = ProcessType.AddPrinterProcessHasFinished;
                }

                addingError = HPDiscoveryError.Success;
            }
            catch (Exception ex)
            {
                HPDesignjetUtilityLogger.Logger.Info("Add New Printer - DoAddPrinterOperation() ----> " + ex.Message);
            }

            return addingError;
        }

        /// <summary>
        /// Deletes the current printer, refreshes and marks the process as a removal so the
        /// list-updated handler shows the removal success tab. It then tries up to three times, two
        /// seconds apart, to reload the printer list while updateSuccess is false, and enables
        /// Close afterwards. It returns Success whatever the retries give; an exception from the
        /// delete reaches the completion handler as an error instead.
        /// </summary>
        private HPDiscoveryError DoRemoveAndRefreshOperation()
        {
            HPDiscoveryError updateError = HPDiscoveryError.Success;
            HPDesignjetUtilityLogger.Logger.Info("AddNewPrinterWizardVM - DoRemoveAndRefreshOperation() ----> Start remove printer and refresh.");
            this.mainVM.PrinterManager.DeleteDriverlessPrinter(this.currentPrinter.PrinterDevice);
            HPDesignjetUtilityLogger.Logger.Info("AddNewPrinterWizardVM - DoRemoveAndRefreshOperation() ----> The DeleteDeleteDriverlessPrinter() method has finished.");
            this.mainVM.DoRefresh();
            HPDesignjetUtilityLogger.Logger.Info("AddNewPrinterWizardVM - DoRemoveAndRefreshOperation() ----> The DoRefresh() method has been launched.");
            this.processTypeFinished = ProcessType.RemovePrinterProcessHasFinished;
            this.retry = 0;
            // With no success the loop runs three times and waits six seconds in total; a success
            // on the first try stops it after two.
            while (this.retry < 3 && !this.updateSuccess)
            {
                HPDesignjetUtilityLogger.Logger.Info("AddNewPrinterWizardVM - DoRemoveAndRefreshOperation() ----> Update the view mode. Number of retries " + this.retry);
                this.WaitForSpecifiedTime(2);
                this.updateSuccess = this.UpdatePrinterInfo();
                this.retry += 1;
            }

            this.IsEnabledCloseButton = true;
            return updateError;
        }

        /// <summary>
        /// Reports only a NotSupportedException as a failed update; any other exception leaves this
        /// method and fails the worker.
        /// </summary>
        private bool UpdatePrinterInfo()
        {
            bool isOK = false;
            try
            {
                this.mainVM.UpdatePrinterListFromManager();
                isOK = true;
            }
            catch (NotSupportedException ex)
            {
                isOK = false;
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.UpdatePrinterInfo ----> Update printer list failed. " + ex.Message);
            }

            return isOK;
        }

        /// <summary>
        /// Starts discovery on a background thread; DoWorkStartDiscovery returns an
        /// HPDiscoveryError that RunWorkerDiscoveryCompleted turns into the next tab.
        /// </summary>
        protected void StartDiscovery()
        {
            HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.StartDiscovery ----> Start adding new printer process service.");
            using (this.worker = new BackgroundWorker())
            {
                this.worker.WorkerReportsProgress = false;
                this.worker.WorkerSupportsCancellation = false;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AddNewPrinterWizardVM.worker.DoWork");
                this.worker.DoWork += this.DoWorkStartDiscovery;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AddNewPrinterWizardVM.worker.RunWorkerCompleted");
                this.worker.RunWorkerCompleted += this.RunWorkerDiscoveryCompleted;
                this.worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread; IP discovery runs only when tabToSelect is
        /// AddNewPrinterStep2, and any other value runs the network scan.
        /// </summary>
        protected void DoWorkStartDiscovery(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.DoWorkStartDiscovery ----> Add new printer process has failed.");
                return;
            }
            
            HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.DoWorkStartDiscovery ----> The manager launch the add new printer process.");
            e.Result = this.tabToSelect == SelectAddPrinterTabWizard.AddNewPrinterStep2 ? this.DoDiscoverOperationByIp() : this.DoDiscoverOperationByNet();
            if ((HPDiscoveryError)e.Result == HPDiscoveryError.Error)
            {
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.DoWorkStartDiscovery ----> Error in start discovery printer process.");
            }
        }

        /// <summary>
        /// Maps the discovery result to a tab: a new printer to the found tab, scan results to the
        /// selection list, a listed printer to the repeated warning, and no result to the error
        /// tabs. When the worker failed with an exception, no tab change is made.
        /// </summary>
        protected void RunWorkerDiscoveryCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of adding new printer has not been completed successfully.");
                return;
            }

            if (e.Error == null)
            {                
                switch ((HPDiscoveryError)e.Result)
                {
                    case HPDiscoveryError.Found:
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of adding new printer has been finished successfully.");
                        this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterFound;
                        this.SelectTab();
                        break;
                    case HPDiscoveryError.FoundPrintersByNet:
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of adding new printer has been finished successfully.");
                        this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrintersByNetStep3;
                        this.SelectTab();
                        break;
                    case HPDiscoveryError.Repeated:
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of adding new printer has been finished successfully. Repeated printer.");
                        this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterRepeatedError;
                        this.SelectTab();
                        break;
                    case HPDiscoveryError.NotFound:
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of adding new printer has been finished successfully. Printer not found.");
                        this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterError;
                        this.SelectTab();
                        break;
                    case HPDiscoveryError.NotFoundPrintersByNet:
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of searching printers by net has finished successfully, but there are no printers found.");
                        this.tabToSelect = SelectAddPrinterTabWizard.AddingPrintersByNetError;
                        this.SelectTab();
                        break;
                    // Error and any other unhandled value go to the same not-found error tab as
                    // NotFound.
                    default:
                        HPDesignjetUtilityLogger.Logger.Info("Add New Printer - AddNewPrinterWizardVM.RunWorkerDiscoveryCompleted ----> The launch of adding new printer has been finished successfully. Printer not found.");
                        this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterError;
                        this.SelectTab();
                        break;
                }             
            }
        }
                
        /// <summary>
        /// Records the printer and, when the view is on the IP discovery or found tab, runs IP
        /// discovery again on the calling thread, which blocks it for at least the three-second
        /// wait. Other tabs only update currentPrinter.
        /// </summary>
        public void DoOperation(PrinterVM device)
        {
            SelectAddPrinterTabWizard currentStep = (SelectAddPrinterTabWizard)this.SelectedTab;
            this.currentPrinter = device;
            switch (currentStep)
            {
                case SelectAddPrinterTabWizard.AddNewPrinterStep2:
                    this.DoDiscoverOperationByIp();
                    break;
                case SelectAddPrinterTabWizard.AddNewPrinterFound:
                    this.DoDiscoverOperationByIp();
                    break;
            }
        }

        /// <summary>
        /// Called from the SelectedTab setter; add tabs get the add title and remove tabs the
        /// remove title, while network scan tabs match no case and keep the previous title.
        /// </summary>
        private void LoadTitles()
        {            
            switch ((SelectAddPrinterTabWizard)this.SelectedTab)
            {
                case SelectAddPrinterTabWizard.AddNewPrinterStep1:
                case SelectAddPrinterTabWizard.AddNewPrinterStep2:
                case SelectAddPrinterTabWizard.AddNewPrinterFound:
                case SelectAddPrinterTabWizard.AddNewPrinterAdding:
                case SelectAddPrinterTabWizard.AddNewPrinterSuccess:
                    this.WizardTitle = FormBarTitle.GetFormBarTitle("litAddDriverlessAddPrinter", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    break;
                case SelectAddPrinterTabWizard.RemovePrinterStart:
                case SelectAddPrinterTabWizard.RemovePrinterRemoving:
                case SelectAddPrinterTabWizard.RemovePrinterSuccess:
                    this.WizardTitle = FormBarTitle.GetFormBarTitle("litRemoveDriverlessPrinter", ServiceLocator.GetService<ILiteralStringLocator>(), false);
                    break;
            }            
        }

        /// <summary>
        /// Keeps the list-updated subscription while an add or remove is in progress, because the
        /// success tab depends on that event arriving; on every other tab it unsubscribes before
        /// asking the view to close.
        /// </summary>
        protected void CloseForm()
        {
            if (this.tabToSelect != SelectAddPrinterTabWizard.AddNewPrinterAdding && this.tabToSelect != SelectAddPrinterTabWizard.RemovePrinterRemoving)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Unsubscription - MainWindowVM.UpdatePrinterListCompleted");
                this.mainVM.UpdatePrinterListCompleted -= this.OnUpdatePrinterListProcessEnded;
            }

            if (this.CloseRemovePrinterForm != null)
            {
                this.CloseRemovePrinterForm(null, null);
            }
        }
        
        #region APPLY_BUTTON_PROPETIES

        /// <summary>
        /// True when Apply is visible and an IP has been typed, or whenever network mode is chosen.
        /// For example, in IP mode with an empty PrinterIP it is false, and one typed character
        /// makes it true; PrinterIP and IsSelectDiscoveryByNet raise its change notification.
        /// </summary>
        public bool IsEnableApplyButton 
        { 
            get
            {
                bool isEnableApplyButton = false;
                if ((this.IsVisibleApplyButton && this.PrinterIP.Length > 0) || this.IsSelectDiscoveryByNet)
                {
                    isEnableApplyButton = true;
                }

                return isEnableApplyButton;
            } 
        }
       
        #endregion

        #region HELPER_METHODS

        /// <summary>
        /// Blocks the calling thread in one-second sleeps. For maxTime 3 the counter goes 0, 1000,
        /// 2000, 3000, so it sleeps three times for three seconds; a value of zero or less does not
        /// wait.
        /// </summary>
        private void WaitForSpecifiedTime(int maxTime)
        {
            this.maxMilliseconds = 0;
            while (this.maxMilliseconds < maxTime * 1000)
            {
                Thread.Sleep(1000);
                this.maxMilliseconds = this.maxMilliseconds + 1000;
            }
        }

        #endregion HELPER_METHODS

        #region EVENTS_HANDLERS

        /// <summary>
        /// Runs each time the owner finishes updating its printer list. After an add it shows the
        /// success tab, selects the added printer by driver name and scrolls to the end; after a
        /// removal it shows the removal success tab and scrolls to the start. Both cases
        /// unsubscribe so a later update cannot switch tabs again, and any other process type does
        /// nothing.
        /// </summary>
        private void OnUpdatePrinterListProcessEnded(object sender, EventArgs e)
        {
            HPDesignjetUtilityLogger.Logger.Debug("Event Call - MainWindowVM.UpdatePrinterListCompleted");
            switch (this.processTypeFinished)
            {
                case ProcessType.AddPrinterProcessHasFinished:
                    this.tabToSelect = SelectAddPrinterTabWizard.AddNewPrinterSuccess;
                    this.SelectTab();
                    this.mainVM.SelectPrinterByName(this.printerDiscovered.DriverName);
                    this.mainVM.MoveToEndScroll();
                    HPDesignjetUtilityLogger.Logger.Debug("Event Unsubscription - MainWindowVM.UpdatePrinterListCompleted");
                    this.mainVM.UpdatePrinterListCompleted -= this.OnUpdatePrinterListProcessEnded;
                    HPDesignjetUtilityLogger.Logger.Debug("AddNewPrinterWizardVM:OnUpdatePrinterListProcessEnded --> The ProcessType.AddPrinterProcessHasFinished has finished.");
                    break;
                case ProcessType.RemovePrinterProcessHasFinished:
                    this.tabToSelect = SelectAddPrinterTabWizard.RemovePrinterSuccess;
                    this.SelectTab();
                    this.mainVM.MoveToStartScroll();
                    HPDesignjetUtilityLogger.Logger.Debug("Event Unsubscription - MainWindowVM.UpdatePrinterListCompleted");
                    this.mainVM.UpdatePrinterListCompleted -= this.OnUpdatePrinterListProcessEnded;
                    HPDesignjetUtilityLogger.Logger.Debug("AddNewPrinterWizardVM:OnUpdatePrinterListProcessEnded --> The ProcessType.AddPrinterProcessHasFinished has finished.");
                    break;
                default:
                    break;
            }           
        }

        /// <summary>
        /// Scans every entry of the current list and returns true if at least one is ticked; an
        /// empty list gives false.
        /// </summary>
        private bool AnyPrinterSelected()
        {
            bool isAnyPrinterSelected = false;
            foreach (DeviceDiscoveryNetInfo printer in this.PrintersDiscoveryBasicInfoList)
            {
                if (printer.IsSelected)
                {
                    isAnyPrinterSelected = true;
                }
            }

            return isAnyPrinterSelected;
        }

        /// <summary>
        /// Runs whenever a scanned entry's selection changes; in network mode Yes is enabled
        /// exactly while at least one printer is ticked, and in IP mode the event is ignored.
        /// </summary>
        private void OnSelectedPrinterChangeStatus(object sender, EventArgs e)
        {
            if (this.IsSelectDiscoveryByNet)
            {
                if (this.AnyPrinterSelected())
                {
                    this.IsEnabledYesButton = true;
                }
                else
                {
                    this.IsEnabledYesButton = false;
                }
            }
        }

        #endregion EVENTS_HANDLERS

        [SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose", Justification = "It overrides the base dispose method.")]
        protected override void Dispose(bool disposing)
        {
            // Only entries in the current list are unsubscribed, matching the subscriptions made
            // when that list was produced by the last scan.
            foreach (var item in this.printersDiscoveryBasicInfoList)
            {
                item.IsSelectedPrinterStatusChanged -= OnSelectedPrinterChangeStatus;
            }
        }
    }
}
