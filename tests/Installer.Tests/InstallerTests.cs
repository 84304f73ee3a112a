/*
 * Exercises the installer's configuration loading, driver lookup, printer discovery, upgrade
 * counting and two view models against the shipped configuration XML and the machine registry. The
 * constructor registers a string locator, loads the configuration and English localization into
 * ConfigManager's static data, and clears the registry keys the tests write; Dispose clears them
 * again after each test. Each test builds its registry state with RegisterQueue and SetValue
 * before the InstallationManager method under test reads it. The discovery tests start a local
 * printer server on a free loopback port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Discovery;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Model.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
using Microsoft.Win32;
using PrinterStandIn;
using Xunit;

namespace Installer.Tests
{
    // The tests share the installer's static configuration and Mono's machine registry, so they
    // stay in one class and run one after the other.
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Root of the product keys; ProductKey appends the product name from the loaded
        /// configuration.
        /// </summary>
        private const string ProductsKey = @"SOFTWARE\HP\HP Large Format Installer\Products";
        private const string AppKey = @"SOFTWARE\LargeFormat\PrinterUtility";

        /// <summary>
        /// Hands back the id itself for every string except litErrorLowerInstallation2, which
        /// becomes a format with two placeholders, so the lower-version message can be compared
        /// exactly.
        /// </summary>
        private class Locator : ILiteralStringLocator
        {
            public string GetStringNames(string idValue)
            {
                return idValue == "litErrorLowerInstallation2" ? "{0} < {1}" : idValue;
            }
        }

        /// <summary>
        /// Resolved once, when the class is first used, before any constructor needs it to load the
        /// configuration.
        /// </summary>
        private static readonly string ConfigFolder = FindConfigFolder();

        public InstallerTests()
        {
            // LowerInstallationVM builds its message from the format this locator returns, as the
            // expected text in LowerVersionNoticeNamesBothVersions shows.
            ServiceLocator.RegisterService<ILiteralStringLocator>(new Locator());
            // Reloaded for every test, because MissingConfigurationFileLeavesNoConfiguration
            // leaves ConfigData null.
            ConfigManager.Deserialize<ConfigData>(Path.Combine(ConfigFolder, "InstallerConfiguration.xml"));
            ConfigManager.Deserialize<LocalizationData>(Path.Combine(ConfigFolder, @"LocalizationFiles\en\HPIntegratedInstaller_ctg.xml"));
            // Clearing before each test too means keys left by a run that never reached Dispose
            // cannot change the counts.
            this.Dispose();
        }

        public void Dispose()
        {
            // With false as the second argument, DeleteSubKeyTree does not throw when the key is
            // absent, so this also runs on a clean registry.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\HP\HP Large Format Installer", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\LargeFormat", false);
            // The driver's key lies outside the two trees above, so it is removed by the same path
            // the tests write it at.
            Registry.LocalMachine.DeleteSubKeyTree(new InstallationManager().GetRegistryDriverPath("Printer Model A HPGL2"), false);
        }

        private static string FindConfigFolder()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries until it finds the folder holding the Presentation
            // project; if no ancestor holds it, dir becomes null at the root and the loop throws.
            while (!Directory.Exists(Path.Combine(dir.FullName, "Com.Hp.Evraria.Lfp.Ins.Presentation")))
            {
                dir = dir.Parent;
            }

            return Path.Combine(dir.FullName, "Com.Hp.Evraria.Lfp.Ins.Presentation", "config");
        }

        private static string ProductKey
        {
            // Valid only once ConfigData is loaded, since the last part of the path is the
            // configured product name.
            get { return ProductsKey + "\\" + ConfigManager.ConfigData.Product; }
        }

        private static void RegisterQueue(string queue, string driverName)
        {
            // CreateSubKey opens the queue's key if it already exists, so registering a queue
            // twice overwrites its two values.
            using (var key = Registry.LocalMachine.CreateSubKey(ProductKey + @"\Queues Installed\" + queue))
            {
                key.SetValue(AppConstants.RegistryQueueName, queue);
                key.SetValue(AppConstants.RegistryQueueDriver, driverName);
            }
        }

        private static void SetValue(string keyPath, string name, string value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
            {
                key.SetValue(name, value);
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free port; the listener is stopped at once so that
            // port can be given to the server under test.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Returns null when nothing answers at the address, as
        /// DiscoveryByAddressWhereNothingAnswersFindsNothing checks.
        /// </summary>
        private static DevicePrinter DiscoverByAddress(string address)
        {
            // As the wizards' discovery step looks for the printer at the address typed.
            return new DiscoveryManager(new TrinityDiscovery(), ConfigManager.ConfigData.SupportedSKUsList).DiscoverPrintersByIP(address);
        }

        [Fact]
        public void ShippedConfigurationAndLocalizationLoad()
        {
            // These values are those of the shipped InstallerConfiguration.xml and English
            // localization file, so changing those files means changing these expectations.
            Assert.Equal("1.0.0", ConfigManager.ConfigData.Version);
            Assert.Equal(new[] { "Printer Model A", "Printer Model B" }, ConfigManager.ConfigData.SupportedSKUsList);
            Assert.Equal("drivers\\ModelA\\PS\\driver.inf", ConfigManager.ConfigData.DriverList.Single(x => x.Id == "DRV_ModelA_PS").OSList.Single().FilePath);
            Assert.Equal("en", ConfigManager.LocalizationData.Lang.Name);
            Assert.Equal(3, ConfigManager.LocalizationData.Lang.AppList.Single().StringList.Count);
            Assert.Equal(5, ConfigManager.LocalizationData.Lang.Publicity.StringList.Count);
        }

        [Fact]
        public void MissingConfigurationFileLeavesNoConfiguration()
        {
            // A missing file leaves ConfigData null instead of throwing; the constructor reloads
            // it for the next test.
            ConfigManager.Deserialize<ConfigData>(Path.Combine(ConfigFolder, "Missing.xml"));

            Assert.Null(ConfigManager.ConfigData);
        }

        [Fact]
        public void DriversOfTheSelectedModelResolveInTheConfiguration()
        {
            var manager = new InstallationManager();
            var model = ConfigManager.ConfigData.SKUConfigurationList.Single(x => x.SkuName == "Printer Model A");

            // Maps each driver name the model supports to its driver id in the configuration, in
            // the order of RefSupportedDriverList.
            var ids = model.RefSupportedDriverList.Select(x => manager.GetInfoRequired(x.DriverName, HPDIIMaintenanceComponentsToInstall.Drivers)).ToList();

            Assert.Equal(new[] { "DRV_ModelA_HPGL2", "DRV_ModelA_PS" }, ids);
            Assert.Equal(@"drivers\ModelA\PS\driver.inf", InstallationManager.SelectAnyDriverIdFromConfigFile(ids[1]).FilePath);
            Assert.Equal("2.1.0", manager.GetVersionFromConfigFile(ElementType.Driver, "Printer Model A PS3"));
            // A driver name the configuration does not know gives null, not an exception.
            Assert.Null(manager.GetInfoRequired("Unknown driver", HPDIIMaintenanceComponentsToInstall.Drivers));
        }

        [Fact]
        public void DiscoveryByAddressFindsThePrintersModel()
        {
            // The printer stand-in's sample printer, reporting a model of the configuration.
            string folder = Path.Combine(Path.GetTempPath(), "installer-printer-" + Guid.NewGuid().ToString("N"));
            // The sample ProductConfigDyn comes from beside the test binaries; its MakeAndModel is
            // set to a model in SupportedSKUsList so that discovery accepts the printer.
            var document = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer", "DevMgmt", "ProductConfigDyn.xml"));
            document.Descendants().Single(x => x.Name.LocalName == "MakeAndModel").Value = "Printer Model A";
            Directory.CreateDirectory(Path.Combine(folder, "DevMgmt"));
            document.Save(Path.Combine(folder, "DevMgmt", "ProductConfigDyn.xml"));
            int port = FreePort();
            string address = "127.0.0.1:" + port;

            try
            {
                // The using block stops the server before the finally block deletes the folder it
                // serves.
                using (var printer = new PrinterServer(folder, Path.Combine(folder, "uploads")))
                {
                    printer.Start(new[] { port }, 0);

                    DevicePrinter found = DiscoverByAddress(address);

                    Assert.Equal("Printer Model A", found.Model);
                    // NetworkConnection keeps the address with its port, exactly as it was given.
                    Assert.Equal(address, found.NetworkConnection);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DiscoveryByAddressWhereNothingAnswersFindsNothing()
        {
            // A port just released has no listener, so discovery gets no answer and returns null.
            Assert.Null(DiscoverByAddress("127.0.0.1:" + FreePort()));
        }

        [Fact]
        public void UpgradeCountsWhatIsOlderInTheRegistryThanInTheConfiguration()
        {
            var manager = new InstallationManager();
            // Of the driver at 2.0.0 and the application at 3.2.0, the configuration makes exactly
            // one older, so the count is 1.
            RegisterQueue("Model A queue", "Printer Model A HPGL2");
            SetValue(manager.GetRegistryDriverPath("Printer Model A HPGL2"), "DriverVersion", "2.0.0");
            SetValue(AppKey, "AppVersion", "3.2.0");

            Assert.Equal(1, manager.CountComponentsToUpgrade());
        }

        [Fact]
        public void UpgradeCountSkipsAQueueWhoseDriverIsNotInTheConfiguration()
        {
            var manager = new InstallationManager();
            // A queue whose driver has no entry in the configuration is passed over, leaving the
            // count at 1 without an exception.
            RegisterQueue("Other queue", "Unknown driver");
            RegisterQueue("Model A queue", "Printer Model A HPGL2");
            SetValue(manager.GetRegistryDriverPath("Printer Model A HPGL2"), "DriverVersion", "2.0.0");
            SetValue(AppKey, "AppVersion", "3.2.0");

            Assert.Equal(1, manager.CountComponentsToUpgrade());
        }

        [Fact]
        public void InstalledDriversAreReadFromTheInstallersKey()
        {
            RegisterQueue("Model A queue", "Printer Model A HPGL2");
            RegisterQueue("Model B queue", "Printer Model B HPGL2");

            // Sorting makes the comparison independent of the order in which the registry lists
            // the queue keys.
            Assert.Equal(new[] { "Printer Model A HPGL2", "Printer Model B HPGL2" }, new InstallationManager().GetPrintersDriversInstalled().OrderBy(x => x));
        }

        [Fact]
        public void LowerVersionNoticeNamesBothVersions()
        {
            // The installed version 2.0.0 is recorded under the product key; with the locator's
            // format the message shows the configured 1.0.0 first, then 2.0.0.
            SetValue(ProductKey, AppConstants.RegistryInstallerVersion, "2.0.0");

            Assert.Equal("1.0.0 < 2.0.0", new LowerInstallationVM(null).MessageVersionInstallers);
        }

        [Fact]
        public void MessageBoxForgetsThePreviousAnswer()
        {
            var messageBox = new InstallerMessageBoxVM();
            messageBox.LoadComponentsMessageBox("first", "title", HPDIIMessageBoxType.Warning, HPDIIButtonBoxType.YesNo);
            messageBox.YesCommand.Execute(null);

            // Loading a new message must reset Yes, which the first answer set, back to false.
            messageBox.LoadComponentsMessageBox("second", "title", HPDIIMessageBoxType.Warning, HPDIIButtonBoxType.YesNo);

            Assert.False(messageBox.Yes);
        }
    }
}
