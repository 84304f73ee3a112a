namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using System.Xml;
    using System.Windows.Forms;
    using Com.Hp.Evraria.Lfp.Pu.Nfib;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.View;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Data;
    using PrivoNia;
    using Com.Hp.Ppsg.Lfp.HpWpf.Utils;
    using Application = System.Windows.Application;
    using Log = log4net.ILog;
    using LogHelper = Com.Hp.Evraria.Lfp.Pu.Axl.HPDesignjetUtilityLogger;

    /// <summary>
    ///     Application Control class.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "In this case is necessary for design, because this class in the main class.")]
    public partial class App : Application, IViewController, IViewControllerRadar, IDisposable
    {
        /// <summary>
        ///     The log with the log 4 net library.
        /// </summary>
        private static readonly Log Log = log4net.LogManager.GetLogger(typeof(LogHelper));

        /// <summary>
        ///     The alert settings view.
        /// </summary>
        private AlertSettingsView alertSettingsView;

        /// <summary>
        ///     The alerts view
        /// </summary>
        private AlertsView alertsView;

        /// <summary>
        ///     The help view.
        /// </summary>
        private HelpView helpView;

        /// <summary>
        ///     The fibonacci view.
        /// </summary>
        private FibonacciView fibonacciView;

        /// <summary>
        ///     The firmware upgrade view.
        /// </summary>
        private FWUpgradeView firmwareUpgradeView;

        /// <summary>
        ///     The wake up view.
        /// </summary>
        private WakeupView wakeUpView;

        /// <summary>
        /// The color center paper properties view.
        /// </summary>
        private ColorCenterPaperPropertiesView paperPropertiesView;

        /// <summary>
        ///     The color center mix papers view.
        /// </summary>
        private ColorCenterSynchronizePapersView synchronizePapersView;

        /// <summary>
        /// The color center profile management view.
        /// </summary>
        private ColorCenterProfileManagementView profileManagementView;

        /// <summary>
        /// The color center paper calibration view.
        /// </summary>
        private ColorCenterPaperCalibrationView paperCalibrationView;

        /// <summary>
        /// The color center wizard view
        /// </summary>
        private ColorCenterWizardView colorCenterWizardView;

        /// <summary>
        ///     The color Center WizardVM.
        /// </summary>
        private ColorCenterWizardVM colorCenterWizardVM;

        /// <summary>
        ///     The main view 
        /// </summary>
        private MainView mainView;

        /// <summary>
        ///     The job center web browser view.
        /// </summary>
        private JobCenterWebBrowserView jobCenterWebBrowserView;

        /// <summary>
        ///     The job center web browser ViewModel.
        /// </summary>
        private JobCenterWebBrowserVM jobCenterWebBrowserVM;

        /// <summary>
        ///     The main view model 
        /// </summary>
        private MainWindowVM mainVM;

        /// <summary>
        ///     The AutoUpdate.
        /// </summary>
        private AutoUpdateView autoUpdateview;

        /// <summary>
        ///     The fibonacci instance used.
        /// </summary>
        private NFibonacci fibonacci = NFibonacci.Instance;

        /// <summary>
        /// The metrics service.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance", 
            "CA1823:AvoidUnusedPrivateFields", 
            Justification = "In this case is necessary.")]
        private MetricService metricservice = MetricService.Initialize(ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig.IsFibonacciActive);

        /// <summary>
        /// The Notify Icon element.
        /// </summary>
        private NotifyIcon appMonitor;

        /// <summary>
        /// The Notify Menu Item For Open Application.
        /// </summary>
        private MenuItem openViewMenuItem;

        /// <summary>
        /// The Notify Menu Item For Open Alerts.
        /// </summary>
        private MenuItem openAlertsViewMenuItem;

        /// <summary>
        /// The Notify Menu Item Open Settings Of Alerts.
        /// </summary>
        private MenuItem openAlertSettingsViewMenuItem;

        /// <summary>
        /// The Notify Menu Item to Close Application.
        /// </summary>
        private MenuItem closeApplicationMenuItem;

        /// <summary>
        ///     Stores the parsed information of a hypothetical update file
        /// </summary>
        private ParsedUpdateInformation updateInformation;

        private FuturamaProgressBarView progressBar;

        /// <summary>
        /// The boolean to know when the application close the window.
        /// </summary>
        private bool minimizeToTaskTray = true;

        /// <summary>
        ///     Fibonacci downloaded file.
        /// </summary>
        private FibWhitelistDefault whitelistInfo;

        /// <summary>
        ///     Gets or sets the Fibonacci downloaded file.
        /// </summary>
        public FibWhitelistDefault WhitelistSettings
        {
            get
            {
                return this.whitelistInfo;
            }

            set
            {
                this.whitelistInfo = value;
            }
        }

        /// <summary>
        /// Gets the log of Sdk from HPDesignJetUtility.exe.config.
        /// </summary>
        public string ConfigurationLevelLogSdk
        {
            get
            {
                string level = string.Empty;

                try
                {
                    level = System.Configuration.ConfigurationManager.AppSettings["SdkLoggerLevel"].ToString();
                }
                catch (Exception ex)
                {
                    Log.Error("ConfigurationLevelLogSdk: the SdkLoggerLevel field of the HPDesignJetUtility.exe.config cannot read. " + ex.Message);
                }

                return level;
            }
        }

        /// <summary>
        /// Gets or sets the path to Whitelist which is an array of supported PDSA servers.
        /// </summary>
        public string[] Whitelist { get; set; }

        /// <summary>
        /// Selects the application culture that matches the given culture.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "es-es and ex-mx, reviewed. It is OK")]
        protected static CultureInfo SelectLocalization(CultureInfo currentCulture)
        {
            if (currentCulture == null)
            {
                return null;
            }
            
            string code = currentCulture.TwoLetterISOLanguageName;

            CultureInfo culture;

            if (code == "en")
            {
                culture = new CultureInfo("en-US");
            }
            else if (code == "es")
            {
                culture = new CultureInfo("es-ES");
            }
            else if (code == "ca")
            {
                culture = new CultureInfo("ca-ES");
            }
            else if (code == "de")
            {
                culture = new CultureInfo("de-DE");
            }
            else if (code == "fr")
            {
                culture = new CultureInfo("fr-FR");
            }
            else if (code == "it")
            {
                culture = new CultureInfo("it-IT");
            }
            else if (code == "pt")
            {
                culture = new CultureInfo("pt-BR");
            }
            else if (code == "ja")
            {
                culture = new CultureInfo("ja-JP");
            }
            else if (code == "ru")
            {
                culture = new CultureInfo("ru-RU");
            }
            else if (code == "ko")
            {
                culture = new CultureInfo("ko-KR");
            }
            else if (code == "nl")
            {
                culture = new CultureInfo("nl-NL");
            }
            else if (code == "pl")
            {
                culture = new CultureInfo("pl-PL");
            }
            else if (code == "zh")
            {
                if (currentCulture.Parent == null)
                {
                    culture = new CultureInfo("zh-cn");
                }
                else
                {
                    if (currentCulture.Parent.ThreeLetterWindowsLanguageName == "CHS")
                    {
                        culture = new CultureInfo("zh-cn");
                    }
                    else if (currentCulture.Parent.ThreeLetterWindowsLanguageName == "CHT")
                    {
                        culture = new CultureInfo("zh-tw");
                    }
                    else
                    {
                        culture = new CultureInfo("zh-cn");
                    }
                }
            }
            else
            {
                culture = new CultureInfo("en-US");
            }

            Log.Debug("Application languaje: " + culture.DisplayName);
            return culture;
        }

        /// <summary>
        ///     Opens the application window.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "Is a generic event. This must be different of null.")]
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                Log.Debug("App:OnStartup() ---> Starting Application");

                string printerUtilityversion = ConfigurationManager.CurrentVersion.ToString();
                Log.Info("<<VERSION NUMBER: >> " + printerUtilityversion);

                Log.Debug("App:OnStartup() ---> Creating Culture Service");
                CreateCultureService();
                
                Log.Debug("App:OnStartup() ---> Load UI WPF theme and other resources into the application resources. Any window will receive them as default resources");
                LoadThemesSupport();

                Log.Debug("App:OnStartup() ---> Creating UI Services");
                CreateUIServices();

                Log.Debug("App:OnStartup() ---> Setting Security Protocols");
                SetSecurityProtocol();

                Log.Debug("App:OnStartup() ---> Parsing command line");
                ParameterParser parameters = ParameterParser.ParseParameters(e.Args);
                bool isStartMinimized = parameters.MainViewState == WindowState.Minimized;

                if (!parameters.UnregisterBELNEREL)
                {
                    Log.Debug("App:OnStartup() --->  launching Splash Screen");
                    OpenSplashScreen(parameters);
                    Log.Debug("App:OnStartup() ---> On Splash Screen launched.");

                    this.Whitelist = ((NFiboConfigurator)this.fibonacci.FiboConfiguratorInfoItemFile).LoadJsonWhitelist();
                    
                    Log.Debug("App:OnStartup() ---> Checking updates.");
                    this.updateInformation = CheckUpdateAvailable();

                    Log.Debug("App:OnStartup() ---> Creating Main View Model.");
                    this.CreateMainViewModel();

                    Log.Debug("App:OnStartup() ---> Executing ParameterList");
                    this.ExecuteParameterList(parameters);

                    Log.Debug("App:OnStartup() ---> Creating TaskTray NotifyIcon");
                    this.appMonitor = this.CreateTaskTrayNotifyIcon();

                    Log.Debug("App:OnStartup() ---> Creating And Configuring MainView");
                    this.CreateAndConfigureMainView(parameters);

                    Log.Debug("App:OnStartup() ---> Subscribing to close application through session ending to set metrics CloseTime.");
                    this.SessionEnding += this.SetMetricsCloseTimeOnSessionEnding;

                    CloseSplashScreen();

                    Log.Debug("App:OnStartup() ---> Opening AutoUpdate If Needed");
                    this.mainVM.OpenAutoUpdateIfNeeded(!isStartMinimized, this.updateInformation);

                    Log.Debug("App:OnStartup() ---> Showing main View");
                    this.mainView.Show();

                    Log.Debug("App:OnStartup() ---> Starting Auxiliary Windows");
                    this.ApplicationStartAuxiliaryWindows();
                }
                
                Log.Debug("App:OnStartup() --->END Starting Application");
            }
            catch (Exception ex)
            {
                Log.Fatal("App:OnStartup() ---> Exception: " + ex.ToString());
            }
        }

        private static void LoadThemesSupport()
        {
            // Load FuturamaLibrary converters into the application resources
            Uri resourceLocatorConverters = new Uri("/HPDesignJetUtility;component/Converters/_IndexConverters.xaml", UriKind.Relative);
            ResourceDictionary resourceDictionaryFuturamaConverters = new ResourceDictionary() { Source = resourceLocatorConverters }; 
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionaryFuturamaConverters);

            // Load FuturamaLibrary Localization support into the application resources
            Uri resourceLocatorLocalization = new Uri("/HPDesignJetUtility;component/View/LocStringDic.xaml", UriKind.Relative);
            ResourceDictionary resourceDictionaryFuturamaLocalization = new ResourceDictionary() { Source = resourceLocatorLocalization };
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionaryFuturamaLocalization);

            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            Theme theme = new Theme(new Uri(@".\HPDesignJetUtility.Theme.cfg", UriKind.Relative).ToString());
            theme.ApplyToApplication();
            if (!SystemParameters.HighContrast)
            {
                theme.Skins.ApplySkinToApplicationByName(@"HPDesignJetUtility.HPe.Skin");
            }
        }

        private static ParsedUpdateInformation CheckUpdateAvailable()
        {
            ParsedUpdateInformation updateInformation = null;

            if (ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig.IsAutoUpdateActive)
            {
                if (ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig.AutoUpdateLaunchTime < DateTime.Now)
                {
                    string userAgent = ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig.AutoUpdateUserAgent;
                    Uri serverAddress = new Uri(ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig.AutoUpdateServerAddress);
                    updateInformation = Com.Hp.Evraria.Lfp.Pu.Axl.Utils.UpdateMgr.Instance.IsNewVersionAvailable(serverAddress, userAgent);
                }
            }

            return updateInformation;
        }

        private static void CreateCultureService()
        {
            // Get the Culture Info from the configuration file. If we don't have a culture in it, we will use the computer culture.
            string cultureString = ConfigurationManager.Instance.ConfigurationSettings.ApplicationConfig.ConfigLanguage;
            CultureInfo culture;

            if (string.IsNullOrEmpty(cultureString))
            {
                culture = SelectLocalization(Thread.CurrentThread.CurrentUICulture);

                ConfigurationManager.Instance.ConfigurationSettings.ApplicationConfig.ConfigLanguage = culture.Name;
            }
            else
            {
                // Build the culture based on the culture string we have in the configuration file.
                culture = new CultureInfo(cultureString);
            }

            // And set the permanent culture for the FuturamaConfiguration
            if (culture != null)
            {
                FuturamaConfiguration.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;

            MetricService.Instance.SetCultureInfo(culture);
        }

        /// <summary>
        ///     Creates a new model of main view. 
        /// </summary>
        private void CreateMainViewModel()
        {
            this.mainVM = new MainWindowVM(this);
            LogHelper.Logger.Debug("Event Subscription - PrinterManager.NewAlertsInManager");
            this.mainVM.PrinterManager.NewAlertsInManager += this.PrinterManager_NewAlertsInManager;
        }

        private void PrinterManager_NewAlertsInManager(object sender, EventArgs e)
        {
            LogHelper.Logger.Info("Event Call - PrinterManager.NewAlertsInManager");

            if ((e as AlertsUpdatesEventArgs).AlertsUpdates > 0)
            {
                this.Dispatcher.BeginInvoke(
                    DispatcherPriority.Input,
                    new ThreadStart(() =>
                    {
                        this.ShowAlertWindowMinimized();
                    }));
            }

            this.Dispatcher.BeginInvoke(
                    DispatcherPriority.Input,
                    new ThreadStart(() =>
                    {
                        this.SetAlertsWindowMenuItemVisibility();
                    }));
        }

        /// <summary>
        /// Execute the parameter list.
        /// </summary>
        public void ExecuteParameterList(ParameterParser parameterParser)
        {
            if (parameterParser != null)
            {
                // If we have a printer name execute the select printer command.
                if (!string.IsNullOrEmpty(parameterParser.QueueName) && !string.IsNullOrEmpty(parameterParser.TabName))
                {
                    Log.Debug("Printer to select in paranparser is:" + parameterParser.QueueName);

                    if (!this.mainVM.SelectPrinterByName(parameterParser.QueueName))
                    {
                        Log.Warn("Unable to select printer \"" + parameterParser.QueueName + "\": Not found");
                    }
                    else
                    {
                        this.mainVM.SelectedTab = parameterParser.TabName;
                    }
                }

                // Comparing the queue name sent by parameters, with the Driver name in the printer registry to save the UUID.
                if (parameterParser.Job && !string.IsNullOrEmpty(parameterParser.JobUUID) && parameterParser.QueueName != null)
                {
                    string currentQueueName = parameterParser.QueueName;
                    currentQueueName = currentQueueName.ToLower(CultureInfo.CurrentCulture);

                    foreach (PrinterVM printerVM in this.mainVM.Printers)
                    {
                        if (printerVM.DriverName != null && string.Compare(currentQueueName, printerVM.DriverName, true) == 0)
                        {
                            Log.Debug("Saving JOB-UUID [" + parameterParser.JobUUID + "] in printer QueueName [" + parameterParser.QueueName + "] and deleting old Job UUIDS");

                            printerVM.JobsUUIDManager.AddJobUUID(parameterParser.JobUUID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Present the pop-up window for the application
        /// </summary>
        private void CreateAndConfigureMainView(ParameterParser parameters)
        {
            this.mainView = new MainView(this.mainVM);

            LogHelper.Logger.Debug("Event Subscription - MainView.Closing");
            this.mainView.Closing += this.CloseMainWindowEvent;

            LogHelper.Logger.Debug("Event Subscription - MainView.IsVisibleChanged");
            this.mainView.IsVisibleChanged += this.VisibilityMainWindowEvent;

            if (parameters.MainViewState == WindowState.Minimized)
            {
                this.MainWindow.WindowState = parameters.MainViewState;
                this.MainWindow.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Open the SplashScreen window in a different thread.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Security",
            "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands",
            Justification = "Is necessary because the component only supor this method.")]
        protected static void OpenSplashScreen(ParameterParser parameters)
        {
            if (parameters != null && parameters.MainViewState != WindowState.Minimized)
            {
                var thread = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
                    AppSplashScreen.InitializeSplashScreen();
                    Dispatcher.Run();
                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = false;
                thread.Start();
            }
        }

        /// <summary>
        /// Close the SplashScreen.
        /// </summary>
        public static void CloseSplashScreen()
        {
            AppSplashScreen.Close();
        }

        /// <summary>
        /// Opens all auxiliary windows.
        /// </summary>
        private void ApplicationStartAuxiliaryWindows()
        {
            bool isOpen = this.MainWindow.WindowState == System.Windows.WindowState.Normal || this.MainWindow.WindowState == System.Windows.WindowState.Maximized;

            if (this.firmwareUpgradeView != null)
            {
                this.firmwareUpgradeView.Owner = this.mainView;
                this.firmwareUpgradeView.Visibility = System.Windows.Visibility.Visible;
                this.firmwareUpgradeView.Show();
            }

            this.mainVM.OpenAuxiliaryWindowsIfNeeded(isOpen);
        }

        /// <summary>
        /// Create the UI services.
        /// </summary>
        private static void CreateUIServices()
        {
            ServiceLocator.AddService<ILiteralStringLocator>(new LiteralStringLocatorService());
        }

        /// <summary>
        /// Set the security protocol to support Tls12.
        /// </summary>
        private static void SetSecurityProtocol()
        {
            SecurityProtocolType protocol;

            if (Enum.TryParse<SecurityProtocolType>("Tls13", out protocol))
            {
                ServicePointManager.SecurityProtocol |= protocol;
            }

            if (Enum.TryParse<SecurityProtocolType>("Tls12", out protocol))
            {
                ServicePointManager.SecurityProtocol |= protocol;
            }

            if (Enum.TryParse<SecurityProtocolType>("Tls11", out protocol))
            {
                ServicePointManager.SecurityProtocol |= protocol;
            }

            if (Enum.TryParse<SecurityProtocolType>("Tls", out protocol))
            {
                ServicePointManager.SecurityProtocol &= ~protocol;
            }

            if (Enum.TryParse<SecurityProtocolType>("Ssl3", out protocol))
            {
                ServicePointManager.SecurityProtocol &= ~protocol;
            }

            Log.Debug("App:OnStartup() ---> Enabled Protocols: " + ServicePointManager.SecurityProtocol);
        }

        /// <summary>
        /// Opens the Pdsa Window.
        /// </summary>
        public void ShowPdsa()
        {
            if (this.fibonacciView == null)
            {
                FibonacciVM fibonacciViewModel = new FibonacciVM(this.mainVM.PrinterManager);
                this.fibonacciView = new FibonacciView(fibonacciViewModel);
                this.fibonacciView.DataContext = fibonacciViewModel;

                LogHelper.Logger.Debug("Event Subscription - FibonnacciView.Closing");
                this.fibonacciView.Closing += this.FibonacciView_Closing;

                this.fibonacciView.Owner = this.mainView;
                this.fibonacciView.Show();
            }
            else
            {
                this.fibonacciView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Color Center "Paper properties" Window.
        /// </summary>
        /// <param name="confWindow">Selects the HPCC view type (Global view or Printer View)</param>
        public void ShowPaperProperties(HPCCViewType confWindow)
        {
            if (this.paperPropertiesView == null)
            {
                // Check if the Elevation manager is already in user elevated mode 
                // Or the ElevationManager has another condition
                if (ElevationManager.IsRunAsAdmin()
                    || ((confWindow == HPCCViewType.GlobalView || confWindow == HPCCViewType.PaperCalibration) && (this.mainVM.CurrentPrinter.IsDriverlessPrinter || this.mainVM.CurrentPrinter.SKUConf.Driver != DriverType.Windows43)))
                {
                    using (ColorCenterPaperPropertiesVM paperPropertiesVM = new ColorCenterPaperPropertiesVM(this.mainVM, confWindow))
                    {
                        paperPropertiesVM.InitializeObject(this);
                        this.colorCenterWizardVM = new ColorCenterWizardVM(this.mainVM.CurrentPrinter);

                        LogHelper.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesVM.OnDisposeDelegate");
                        paperPropertiesVM.OnDisposeDelegate += this.colorCenterWizardVM.UnsubscribeFromEvents;

                        this.paperPropertiesView = new ColorCenterPaperPropertiesView(paperPropertiesVM);

                        LogHelper.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesVM.PaperChangePropertiesVM.CloseFatherDelegate");
                        paperPropertiesVM.PaperChangePropertiesVM.CloseFatherDelegate += this.paperPropertiesView.Close;

                        this.paperPropertiesView.Owner = this.mainView;
                        this.paperPropertiesView.ShowDialog();

                        this.paperPropertiesView = null;

                        // Sending the papers to the profile.
                        if (paperPropertiesVM.PaperChangePropertiesVM.IsSendToProfile)
                        {
                            // Not present the Cancel button in the Operation Start View. 
                            // But on finish this window we have the cancel area. On this window present buttons 
                            // for "Yes" or "No" decision.
                            this.ShowColorCenterWizard(paperPropertiesVM.PaperChangePropertiesVM.PaperToSave.PaperId, HPCCSelectStepWizard.ChangeInstalledPaper);
                        }
                    }
                }
                else if (this.AdviceMessageBox(
                                    ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskElevate"),
                                    ConfigurationManager.ApplicationName,
                                    WindowSeverity.Warning,
                                    ButtonType.YesNo))
                {
                    ElevationManager.Elevate();
                }
            }
            else
            {
                this.paperPropertiesView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Color Center "Syncronize Papers Process" Window.
        /// </summary>
        public void ShowSynchronizePapersProcess()
        {
            if (this.synchronizePapersView == null)
            {
                // Check if the Elevation manager is already in user elevated mode 
                if (ElevationManager.IsRunAsAdmin())
                {
                    using (ColorCenterSynchronizePapersVM synchronizePapersVM = new ColorCenterSynchronizePapersVM(this.mainVM))
                    {
                        synchronizePapersVM.InitializeObject(this);
                        this.colorCenterWizardVM = new ColorCenterWizardVM(this.mainVM.CurrentPrinter);

                        LogHelper.Logger.Debug("Event Subscription - ColorCenterSynchronizePapersVM.OnDisposeDelegate");
                        synchronizePapersVM.OnDisposeDelegate += this.colorCenterWizardVM.UnsubscribeFromEvents;

                        this.synchronizePapersView = new ColorCenterSynchronizePapersView(synchronizePapersVM);

                        this.synchronizePapersView.Owner = this.mainView;
                        this.synchronizePapersView.ShowDialog();

                        this.synchronizePapersView = null;
                    }
                }
                else if (this.AdviceMessageBox(
                                    ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskElevate"),
                                    ConfigurationManager.ApplicationName,
                                    WindowSeverity.Warning,
                                    ButtonType.YesNo))
                {
                    ElevationManager.Elevate();
                }
            }
            else
            {
                this.synchronizePapersView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Color Center "Profile Management" Window.
        /// </summary>
        /// <param name="confWindow">Selects the HPCC view type (Global view or Printer View)</param>
        public void ShowProfileManagement(HPCCViewType confWindow)
        {
            if (this.profileManagementView == null)
            {
                // Check if the Elevation manager is already in user elevated mode 
                if (ElevationManager.IsRunAsAdmin())
                {
                    using (ColorCenterProfileManagementVM profileManagementVM = new ColorCenterProfileManagementVM(this.mainVM, confWindow))
                    {
                        profileManagementVM.InitializeObject(this, this.mainVM.CurrentPrinter.ModelName);
                        this.colorCenterWizardVM = new ColorCenterWizardVM(this.mainVM.CurrentPrinter);
                        
                        LogHelper.Logger.Debug("Event Subscription - ColorCenterProfileManagementVM.OnDisposeDelegate");
                        profileManagementVM.OnDisposeDelegate += this.colorCenterWizardVM.UnsubscribeFromEvents;

                        this.profileManagementView = new ColorCenterProfileManagementView(profileManagementVM, this.colorCenterWizardVM);

                        this.profileManagementView.Owner = this.mainView;
                        this.profileManagementView.ShowDialog();

                        this.profileManagementView = null;
                    }
                }
                else if (this.AdviceMessageBox(
                                    ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litAskElevate"),
                                    ConfigurationManager.ApplicationName,
                                    WindowSeverity.Warning,
                                    ButtonType.YesNo))
                {
                    ElevationManager.Elevate();
                }
            }
            else
            {
                this.profileManagementView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Wakeup Process window.
        /// </summary>
        public void ShowWakeupProcess(NextWakeupWindow openWindow)
        {
            if (this.wakeUpView == null)
            {
                using (WakeUpVM wakeUpVM = new WakeUpVM(this.mainVM, openWindow))
                {
                    wakeUpVM.InitializeObject(this);

                    this.wakeUpView = new WakeupView(wakeUpVM);

                    this.wakeUpView.Owner = this.mainView;
                    this.wakeUpView.ShowDialog();

                    this.wakeUpView = null;
                }
            }
            else
            {
                this.wakeUpView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Color Center "Paper Calibration" Window.
        /// </summary>
        public void ShowPaperCalibration()
        {
            if (this.paperCalibrationView == null)
            {
                using (ColorCenterPaperCalibrationVM paperCalibrationVM = new ColorCenterPaperCalibrationVM(this.mainVM))
                {
                    paperCalibrationVM.InitializeObject(this);
                    this.colorCenterWizardVM = new ColorCenterWizardVM(this.mainVM.CurrentPrinter);

                    LogHelper.Logger.Debug("Event Subscription - ColorCenterPaperCalibrationVM.OnDisposeDelegate");
                    paperCalibrationVM.OnDisposeDelegate += this.colorCenterWizardVM.UnsubscribeFromEvents;

                    this.paperCalibrationView = new ColorCenterPaperCalibrationView(paperCalibrationVM, this.colorCenterWizardVM);

                    this.paperCalibrationView.Owner = this.mainView;
                    this.paperCalibrationView.ShowDialog();

                    this.paperCalibrationView = null;
                }
            }
            else
            {
                this.paperCalibrationView.Focus();
            }
        }


        /// <summary>
        ///     Opens the Color Center Wizard window.
        /// </summary>
        public void ShowColorCenterWizard(string currentSelectedPaperId, HPCCSelectStepWizard selectWizard)
        {
            if (this.colorCenterWizardView == null)
            {
                this.colorCenterWizardVM.InitializeObject(this, selectWizard, currentSelectedPaperId, this.mainVM.CurrentPrinter.ModelName);

                if (!this.colorCenterWizardVM.IsFormClosing)
                {
                    this.colorCenterWizardView = new ColorCenterWizardView(this.colorCenterWizardVM);

                    switch (selectWizard)
                    {
                        case HPCCSelectStepWizard.CalibratePaper:
                        case HPCCSelectStepWizard.CalibratePaperNoCheckAlerts:
                        case HPCCSelectStepWizard.PrintCalibrationPatch:
                        case HPCCSelectStepWizard.SelectCalibrationImage:
                        case HPCCSelectStepWizard.ReadPatch:
                        case HPCCSelectStepWizard.ReloadCalibratedPaper:
                            this.colorCenterWizardView.Owner = this.paperCalibrationView;
                            break;
                        default:
                            this.colorCenterWizardView.Owner = this.profileManagementView;
                            break;
                    }

                    // In case the wizard doesn't have owner we should assign the MainView as a owner. The user cannot access to the Main view.
                    if (this.colorCenterWizardView.Owner == null)
                    {
                       this.colorCenterWizardView.Owner = this.mainView; 
                    }
                    
                    this.colorCenterWizardView.ShowDialog();
                }

                this.colorCenterWizardView = null;
            }
            else
            {
                this.colorCenterWizardView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Job center Web Browser.
        /// </summary>
        public void ShowJobCenterWebBrowser()
        {
            if (this.jobCenterWebBrowserView == null)
            {
                this.jobCenterWebBrowserView = new JobCenterWebBrowserView();
                this.jobCenterWebBrowserVM = new JobCenterWebBrowserVM();
                this.jobCenterWebBrowserVM.LoadUrlJobCenter(this.mainVM.CurrentPrinter.NetworkConnection);

                this.jobCenterWebBrowserView.DataContext = this.jobCenterWebBrowserVM;
                this.jobCenterWebBrowserView.Owner = this.mainView;
                this.jobCenterWebBrowserView.DoDisplayJobCenterPage();
            }
            else
            {
                this.LaunchNewJobCenterPage();

                this.jobCenterWebBrowserView.Visibility = System.Windows.Visibility.Visible;
            }

            this.jobCenterWebBrowserView.MoveWebBrowserWindow = true;
        }

        /// <summary>
        ///     Hidden the JobCenter Web Browser.
        /// </summary>
        public void HiddenJobCenterWebBrowser()
        {
            if (this.jobCenterWebBrowserView != null)
            {
                this.jobCenterWebBrowserView.MoveWebBrowserWindow = false;
                this.jobCenterWebBrowserView.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public void LaunchNewJobCenterPage()
        {
            if (this.jobCenterWebBrowserView != null)
            {
                this.jobCenterWebBrowserVM.LoadUrlJobCenter(this.mainVM.CurrentPrinter.NetworkConnection);
                this.jobCenterWebBrowserView.DoDisplayJobCenterPage();
            }
        }

        /// <summary>
        ///     Show the Progress Bar Sync.
        /// </summary>
        public bool AdviceProgressBar(string windowTitle, string title, string message, string description, WindowSeverity type, ButtonType buttonType)
        {
            FuturamaProgressBarVM viewModel = new FuturamaProgressBarVM(windowTitle, title, message, description, type, buttonType);
            bool buttonPressed = false;

            if (this.Dispatcher.CheckAccess())
            {
                this.OpenProgressBar(viewModel);
            }
            else
            {
                this.Dispatcher.Invoke(
                    DispatcherPriority.Input,
                    new ThreadStart(() =>
                    {
                        this.OpenProgressBar(viewModel);
                    }));
            }

            if (buttonType == ButtonType.YesNo)
            {
                buttonPressed = viewModel.Yes;
            }
            else if (buttonType == ButtonType.Ok)
            {
                buttonPressed = viewModel.Ok;
            }
            else if (buttonType == ButtonType.Cancel)
            {
                buttonPressed = viewModel.Cancel;
            }

            return buttonPressed;
        }

        private void OpenProgressBar(FuturamaProgressBarVM viewModel)
        {
            this.progressBar = new FuturamaProgressBarView(viewModel);

            LogHelper.Logger.Debug("Event Subscription - progressBar.Closing");
            this.progressBar.Closing += this.ProgressBarView_Closing;
            this.progressBar.Show();
        }

        /// <summary>
        ///     Opens the Alert Settings window.
        /// </summary>
        public void ShowAlertSettings()
        {
            if (this.alertSettingsView == null)
            {
                using (AlertSettingsVM alertSettingsVM = new AlertSettingsVM(this.mainVM))
                {
                    alertSettingsVM.InitializeObject(this);

                    this.alertSettingsView = new AlertSettingsView();
                    this.alertSettingsView.DataContext = alertSettingsVM;

                    this.alertSettingsView.Owner = this.mainView;
                    this.alertSettingsView.ShowDialog();

                    this.alertSettingsView = null;
                }
            }
            else
            {
                this.alertSettingsView.Focus();
            }
        }

        /// <summary>
        ///     Opens the Alerts window.
        /// </summary>
        public void ShowAlertWindow()
        {
            if (this.alertsView == null)
            {
                this.ShowAlertWindowInitialization();
                this.alertsView.Show();
            }
            else
            {
                this.alertsView.Focus();
            }
        }

        public void ShowAutoUpdateWindow(ParsedUpdateInformation updateInfo)
        {
            using (AutoUpdateVM autoUpdateVM = new AutoUpdateVM(updateInfo))
            {
                autoUpdateVM.InitializeObject(this);
                this.autoUpdateview = new AutoUpdateView(autoUpdateVM);
                this.autoUpdateview.ShowDialog();

                if (autoUpdateVM.ApplicationShouldShutdown)
                {
                    MetricService.Instance.ShutdownCause("ShutdownAutoupdate");
                    MetricService.Instance.SetCloseTime();
                    this.CloseApplication();
                }
            }
        }

        /// <summary>
        ///     Opens the Alerts window and minimize.
        /// </summary>
        public void ShowAlertWindowMinimized()
        {
            if (this.alertsView == null)
            {
                this.ShowAlertWindowInitialization();

                LogHelper.Logger.Debug("Event Subscription - AlertsView.Loaded");
                this.alertsView.Loaded += this.AlertsWindowOpenEvent;

                this.alertsView.ShowActivated = true;
                this.alertsView.WindowState = WindowState.Minimized;
                this.alertsView.Show();
            }
            else
            {
                this.alertsView.ShowActivated = true;
                this.alertsView.Focus();
            }
        }

        /// <summary>
        ///     Can be called when either initially instantiating or re-instantiating the AlertsView.
        /// </summary>
        protected void ShowAlertWindowInitialization()
        {
            // Create the new view
            this.alertsView = new AlertsView(this.mainVM);

            LogHelper.Logger.Debug("Event Subscription - AlertsView.Closing");
            this.alertsView.Closing += this.CloseAlertsWindowEvent;
        }

        /// <summary>
        /// Opens the Help Screen 
        /// </summary>
        /// <param name="sectionHelp">
        /// The section Help.
        /// </param>
        public void ShowHelp(SectionHelpType sectionHelp)
        {
            if (this.helpView == null)
            {
                this.helpView = new HelpView(sectionHelp);
                this.helpView.DataContext = new HelpVM();

                LogHelper.Logger.Debug("Event Subscription - HelpView.Closing");
                this.helpView.Closing += this.HelpView_Closing;

                this.helpView.Owner = this.mainView;
                this.helpView.Show();
            }
            else
            {
                this.helpView.Focus();
            }
        }

        public void ShowHelpAlerts()
        {
            HelpAlertsView helpAlertsView = new HelpAlertsView();
            helpAlertsView.DataContext = new HelpAlertsVM();
            helpAlertsView.Owner = this.mainView;
            helpAlertsView.ShowDialog();
        }

        public void ShowAbout()
        {
            AboutView aboutView = new AboutView()
            {
                Owner = this.mainView,
                DataContext = new AboutVM()
            };

            aboutView.ShowDialog();
        }

        // NOTE: IS A NON MODAL WINDOW AND ONLY WORKS WITH WINDOWSTARTUPLOCATOIN.CENTER SCREEN. DONT DELETE THIS LINE. 
        /// <summary>
        /// Opens the Firmware Upgrade Screen 
        /// </summary>
        public void ShowFirmwareUpgrade()
        {
            FWUpgradeVM viewModel = new FWUpgradeVM();
            if (this.firmwareUpgradeView == null)
            {
                try
                {
                    this.firmwareUpgradeView = new FWUpgradeView();
                    this.firmwareUpgradeView.DataContext = viewModel;
                    this.firmwareUpgradeView.Owner = this.mainView;
                    this.firmwareUpgradeView.Visibility = this.MainWindow.WindowState == WindowState.Minimized
                                                              ? System.Windows.Visibility.Hidden
                                                              : System.Windows.Visibility.Visible;

                    LogHelper.Logger.Debug("Event Subscription - FWUpgradeView.Closing");
                    this.firmwareUpgradeView.Closing += this.FWUpgradeView_Closing;
                    this.firmwareUpgradeView.Show();
                }
                catch (InvalidOperationException ex)
                {
                    LogHelper.Logger.Error("App.xaml:ShowFirmwareUpgrade--->Exception: " + ex.Message);
                    this.firmwareUpgradeView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }
            else
            {
                this.firmwareUpgradeView.DataContext = viewModel;
                this.firmwareUpgradeView.Focus();
            }
        }

        /// <summary>
        /// Opens the Show Wizard.
        /// </summary>
        /// <param name="parameter">
        /// Wizard Type: Report, Alignment or Cleaning.
        /// </param>
        /// <param name="device">
        /// The print device
        /// </param>
        public void ShowWizardSteps(WizardType parameter, PrinterVM device)
        {
            ShowWizardView wizardView = new ShowWizardView();
            ShowWizardVM wizardVM = new ShowWizardVM();

            wizardView.DataContext = wizardVM;

            switch (parameter)
            {
                case WizardType.Report:
                    wizardVM.SelectedTab = System.Convert.ToInt32(SelectTabWizard.ReportStart, System.Globalization.CultureInfo.InvariantCulture);
                    break;

                case WizardType.Alignment:
                    wizardVM.SelectedTab = System.Convert.ToInt32(SelectTabWizard.AlignmentStart, System.Globalization.CultureInfo.InvariantCulture);
                    break;

                case WizardType.Cleaning:
                    wizardVM.SelectedTab = System.Convert.ToInt32(SelectTabWizard.CleaningLevel1, System.Globalization.CultureInfo.InvariantCulture);
                    break;
            }

            wizardVM.DoOperation(device);
            wizardView.Owner = this.mainView;
            wizardView.ShowDialog();
        }

        /// <summary>
        /// Open the New printer Wizard.
        /// </summary>
        public void AddPrinterShowWizardSteps()
        {
            using (AddNewPrinterWizardVM wizardVM = new AddNewPrinterWizardVM(this.mainVM))
            {
                AddNewPrinterWizardView wizardView = new AddNewPrinterWizardView(wizardVM);
                wizardVM.SelectedTab = System.Convert.ToInt32(SelectAddPrinterTabWizard.PrinterList, System.Globalization.CultureInfo.InvariantCulture);

                wizardVM.InitializeObject(this, null);

                wizardView.Owner = this.mainView;
                wizardView.ShowDialog();
            }
        }

        /// <summary>
        ///     Opens the Delete printer Wizard.
        /// </summary>
        public void DeletePrinterShowWizardSteps(PrinterVM device)
        {
            using (AddNewPrinterWizardVM wizardVM = new AddNewPrinterWizardVM(this.mainVM))
            {
                AddNewPrinterWizardView wizardView = new AddNewPrinterWizardView(wizardVM);
                wizardVM.SelectedTab = System.Convert.ToInt32(SelectAddPrinterTabWizard.DeleteSelectedPrinter, System.Globalization.CultureInfo.InvariantCulture);

                wizardVM.InitializeObject(this, device);

                wizardView.Owner = this.mainView;
                wizardView.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the Show the FW Upgrade.
        /// </summary>
        /// <param name="currentPrinter">Print Device</param>
        /// <param name="firmwareUpgradeFileName">Firmware Upgrade FileName</param>
        public void ShowFWUpgrade(PrinterVM currentPrinter, string firmwareUpgradeFileName)
        {
            ShowWizardView wizardView = new ShowWizardView();
            ShowWizardVM wizardVM = new ShowWizardVM();

            wizardView.DataContext = wizardVM;

            wizardVM.DoFWUpgrade(currentPrinter, firmwareUpgradeFileName);
            wizardView.Owner = this.mainView;
            wizardView.ShowDialog();
        }

        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:Dispose objects before losing scope",
            Justification = "The objects not must be disposed.")]
        protected NotifyIcon CreateTaskTrayNotifyIcon()
        {
            NotifyIcon result = new NotifyIcon
            {
                ContextMenu = this.CreateContextualMenu(),
                Visible = true,
                Icon = new Icon(
                    Assembly.GetEntryAssembly().GetManifestResourceStream(
                        "Com.Hp.Evraria.Lfp.Pu.Axl.Resources.pics.Monitor.monitor.ico"))
            };

            LogHelper.Logger.Debug("Event Subscription - NotifyIcon.MouseDoubleClick");
            result.MouseDoubleClick += this.Monitor_DoubleClick;
            result.Text = ConfigurationManager.ApplicationName;

            return result;
        }

        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:Dispose objects before losing scope",
            Justification = "The objects not must be disposed.")]
        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MenuItem.set_Text(System.String)",
            Justification = "Because it is more readable.")]
        protected ContextMenu CreateContextualMenu()
        {
            ContextMenu contextMenu = new ContextMenu();
            MenuItem firstSeparator = new MenuItem();
            MenuItem secondSeparator = new MenuItem();

            // Open view
            this.openViewMenuItem = new MenuItem();
            this.openViewMenuItem.Text = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litOpenApplication");
            LogHelper.Logger.Debug("Event Subscription - Open view MenuItem.Click");
            this.openViewMenuItem.Click += this.OpenApplicationMenuItemClick;

            // Open Alerts
            this.openAlertsViewMenuItem = new MenuItem();
            this.openAlertsViewMenuItem.Text = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litOpenAlertsLowerCase");
            LogHelper.Logger.Debug("Event Subscription - Open alerts MenuItem.Click");
            this.openAlertsViewMenuItem.Click += this.OpenAlertsMenuItem_Click;
            this.openAlertsViewMenuItem.Enabled = this.AlertsWindowMenuItemVisibility;

            // Open Alert Settings
            this.openAlertSettingsViewMenuItem = new MenuItem();
            this.openAlertSettingsViewMenuItem.Text = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litOpenAlertSettingsLowerCase");

            LogHelper.Logger.Debug("Event Subscription - Open alert settings MenuItem.Click");
            this.openAlertSettingsViewMenuItem.Click += this.OpenAlertSettingsMenuItem_Click;

            // Close application
            this.closeApplicationMenuItem = new MenuItem();
            this.closeApplicationMenuItem.Text = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litClose");
            LogHelper.Logger.Debug("Event Subscription - Close application MenuItem.Click");
            this.closeApplicationMenuItem.Click += this.CloseMenuItem_Click;
            
            firstSeparator.Text = "-";
            secondSeparator.Text = "-";

            contextMenu.MenuItems.Add(this.openViewMenuItem);
            contextMenu.MenuItems.Add(firstSeparator);
            contextMenu.MenuItems.Add(this.openAlertsViewMenuItem);
            contextMenu.MenuItems.Add(this.openAlertSettingsViewMenuItem);
            contextMenu.MenuItems.Add(secondSeparator);
            contextMenu.MenuItems.Add(this.closeApplicationMenuItem);

            return contextMenu;
        }

        private void CloseAlertsWindowEvent(object sender, CancelEventArgs e)
        {
            this.alertsView = null;
        }

        private void HelpView_Closing(object sender, CancelEventArgs e)
        {
            this.helpView = null;
        }

        private void FibonacciView_Closing(object sender, CancelEventArgs e)
        {
            LogHelper.Logger.Info("Event Call - FibonacciView.Closing");
            this.fibonacciView = null;
        }

        private void FWUpgradeView_Closing(object sender, CancelEventArgs e)
        {
            LogHelper.Logger.Info("Event Call - FWUpgradeView.Closing");
            FWUpgradeVM.PrinterList.Clear();
            this.firmwareUpgradeView = null;
        }

        private void ProgressBarView_Closing(object sender, CancelEventArgs e)
        {
            this.progressBar = null;
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "Com.Hp.Evraria.Lfp.Pu.Axl.LocationWindow+UnsafeNativeMethods.FlashWindow(System.IntPtr,System.Boolean)",
            Justification = "In this case ins not necessary use the result.")]
        private void AlertsWindowOpenEvent(object sender, EventArgs e)
        {
            LocationWindow.UnsafeNativeMethods.FlashWindow(new WindowInteropHelper(this.alertsView).Handle, false);
        }

        private void CloseMainWindowEvent(object sender, CancelEventArgs e)
        {
            LogHelper.Logger.Info("Event Call - MainView.Closing");

            if (this.minimizeToTaskTray)
            {
                e.Cancel = true;
                ((MainView)sender).Visibility = System.Windows.Visibility.Hidden;
                if (this.mainVM.DoRestart)
                {
                    this.RestartMonitor();
                }
            }
            else
            {
                Log.Debug("Closing Application");

                string printerUtilityversion = ConfigurationManager.CurrentVersion.ToString();
                Log.Info("<<VERSION NUMBER: >> " + printerUtilityversion);

                this.appMonitor.Dispose();
            }

            if (this.fibonacciView != null)
            {
                this.fibonacciView.Close();
            }

            if (this.firmwareUpgradeView != null)
            {
                this.firmwareUpgradeView.Visibility = System.Windows.Visibility.Hidden;
            }

            if (this.jobCenterWebBrowserView != null)
            {
                this.jobCenterWebBrowserView.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void VisibilityMainWindowEvent(object sender, DependencyPropertyChangedEventArgs e)
        {
            LogHelper.Logger.Info("Event Call - MainView.IsVisibleChanged");

            if (((MainView)sender).Visibility != Visibility.Hidden)
            {
                this.mainVM.DoRefresh();
            }
        }

        private void Monitor_DoubleClick(object sender, MouseEventArgs e)
        {
            this.OpenApplicationMenuItemClick(sender, e);
        }

        private void CloseMenuItem_Click(object sender, EventArgs e)
        {
            LogHelper.Logger.Debug("App.CloseMenuItem_Click(): Start to close the window.");

            MainWindowVM.ReleaseSdk();

            LogHelper.Logger.Debug("App.CloseMenuItem_Click(): Executed the ReleaseSdk() method.");

            this.minimizeToTaskTray = false;   //// Otherwise we close PrinterUtility, but the monitor or Task Tray is still running
            this.MainWindow.Close();

            MetricService.Instance.ShutdownCause("Shutdown");
            MetricService.Instance.SetCloseTime();

            this.Shutdown();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                LogHelper.Logger.Debug("App.Dispose(): Start to release all resources.");

                MainWindowVM.ReleaseSdk();
                LogHelper.Logger.Debug("App.Dispose(): Executed the ReleaseSdk() method.");

                this.mainVM.Dispose();

                if (this.colorCenterWizardVM != null)
                {
                    this.colorCenterWizardVM.Dispose();
                }

                if (this.jobCenterWebBrowserVM != null)
                {
                    this.jobCenterWebBrowserVM.Dispose();
                }

                if (this.openViewMenuItem != null)
                {
                    this.openViewMenuItem.Dispose();
                }

                if (this.openAlertSettingsViewMenuItem != null)
                {
                    this.openAlertSettingsViewMenuItem.Dispose();
                }

                if (this.closeApplicationMenuItem != null)
                {
                    this.closeApplicationMenuItem.Dispose();
                }

                if (this.openAlertsViewMenuItem != null)
                {
                    this.openAlertsViewMenuItem.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void SetMetricsCloseTimeOnSessionEnding(object sender, SessionEndingCancelEventArgs e)
        {
            MetricService.Instance.ShutdownCause("ForcedSessionEnding");
            MetricService.Instance.SetCloseTime();
        }

        public void OpenApplicationMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (this.MainWindow == null)
                {
                    Log.Error("OpenApplicationMenuItem_Click: .NET EXCEPTION NULL: this.MainWindow is NULL");
                }

                if (this.mainVM == null)
                {
                    Log.Error("OpenApplicationMenuItem_Click: .NET EXCEPTION NULL: this.mainVM is NULL");
                }

                bool isMinimized = this.MainWindow.WindowState == System.Windows.WindowState.Minimized;
                bool isApplicationFirstStart = ConfigurationManager.Instance.ConfigurationSettings.ApplicationConfig.IsApplicationFirstStart;

                if (isMinimized && isApplicationFirstStart)
                {
                    this.updateInformation = CheckUpdateAvailable();
                    this.mainVM.OpenAutoUpdateIfNeeded(true, this.updateInformation);
                }

                if (isApplicationFirstStart)
                {
                    ConfigurationManager.Instance.ConfigurationSettings.ApplicationConfig.IsApplicationFirstStart = false;
                    ConfigurationManager.Instance.SaveToDisk(FormatFile.INI);

                    this.MainWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                    this.MainWindow.Left = SystemInformation.WorkingArea.Width / 2 - 472d;
                    this.MainWindow.Top = SystemInformation.WorkingArea.Height / 2 - 233d;
                }

                this.MainWindow.Show();
                this.MainWindow.WindowState = System.Windows.WindowState.Normal;

                bool pdsaKeyExists = PrivoNia.Config.MetricConfig.CheckAgreementRegistryKey();

                if (isMinimized)
                {
                    bool isMaximized = this.MainWindow.WindowState == System.Windows.WindowState.Maximized || this.MainWindow.WindowState == System.Windows.WindowState.Normal;
                    if (isApplicationFirstStart || !pdsaKeyExists)
                    {
                        this.mainVM.OpenPdsaIfNeeded(isMaximized);
                    }
                }

                if (this.firmwareUpgradeView != null)
                {
                    this.firmwareUpgradeView.Owner = this.mainView;
                    this.firmwareUpgradeView.Visibility = System.Windows.Visibility.Visible;
                    this.firmwareUpgradeView.Show();
                }

                if (this.jobCenterWebBrowserView != null && this.mainVM.SelectedTab == "Job Center")
                {
                    this.jobCenterWebBrowserView.Visibility = System.Windows.Visibility.Visible;
                }
            }
            catch (XmlException ex)
            {
                if (ex != null)
                {
                    LogHelper.Logger.Error("App.xaml:OpenApplicationMenuItem_Click--->Exception:" + ex.Message);
                }
                else
                {
                    LogHelper.Logger.Error("App.xaml:OpenApplicationMenuItem_Click--->Exception is NULL");
                }
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "This default parameter is necessary.")]
        public bool AdviceMessageBox(string message, string title, WindowSeverity type, ButtonType buttonType, MessageBoxView ownerView = MessageBoxView.MainView)
        {
            FuturamaMessageBoxVM viewModel = new FuturamaMessageBoxVM(message, title, type, buttonType);
            FuturamaMessageBoxView messageBox = null;
            bool buttonPressed = false;

            if (this.Dispatcher.CheckAccess())
            {
                this.OpenMessageBox(messageBox, viewModel, ownerView);
            }
            else
            {
                this.Dispatcher.Invoke(
                    DispatcherPriority.Input,
                    new ThreadStart(
                        () =>
                        {
                            this.OpenMessageBox(messageBox, viewModel, ownerView);
                        }));
            }

            if (buttonType == ButtonType.YesNo)
            {
                buttonPressed = viewModel.Yes;
            }
            else if (buttonType == ButtonType.OkCancel)
            {
                buttonPressed = viewModel.Yes;
            }
            else if (buttonType == ButtonType.Ok)
            {
                buttonPressed = viewModel.Ok;
            }

            return buttonPressed;
        }

        private void OpenMessageBox(FuturamaMessageBoxView messageBox, FuturamaMessageBoxVM viewModel, MessageBoxView ownerView)
        {
            messageBox = new FuturamaMessageBoxView(viewModel)
            {
                Owner = ownerView == MessageBoxView.MainView ? this.mainView : this.autoUpdateview
            };

            messageBox.ShowDialog();
        }

        public void CloseApplication()
        {
            MetricService.Instance.ShutdownCause("Shutdown");
            MetricService.Instance.SetCloseTime();
            this.Shutdown();
        }

        public void RestartApplication()
        {
            this.minimizeToTaskTray = false;
            LogHelper.Logger.Debug("Event Subscription - Application.Current.Exit");
            Current.Exit += (sender, e) =>
            {
                System.Diagnostics.Process.Start(Application.ResourceAssembly.Location, "-delay");
            };
            MetricService.Instance.ShutdownCause("AplicationRestarted");
            MetricService.Instance.SetCloseTime();
            Current.Shutdown();
        }

        public void RestartMonitor()
        {
            this.minimizeToTaskTray = false;
            LogHelper.Logger.Debug("Event Subscription - Application.Current.Exit");
            Current.Exit += (sender, e) =>
            {
                System.Diagnostics.Process.Start(Application.ResourceAssembly.Location, "-monitor -delay");
            };
            MetricService.Instance.ShutdownCause("AplicationRestarted");
            MetricService.Instance.SetCloseTime();
            Current.Shutdown();
        }

        private void OpenAlertSettingsMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowAlertSettings();
        }

        private void OpenAlertsMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowAlertWindow();
        }

        private bool AlertsWindowMenuItemVisibility
        {
            get
            {
                if (!this.mainVM.IsAlertsMonitorVisible)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private void SetAlertsWindowMenuItemVisibility()
        {
            this.openAlertsViewMenuItem.Enabled = this.AlertsWindowMenuItemVisibility;
        }

        /// <summary>
        ///     Application's entry point
        /// </summary>
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [STAThread]
        [DebuggerNonUserCode]
        public static void Main()
        {
            App app = new App();
            app.Run();
        }
    }
}
