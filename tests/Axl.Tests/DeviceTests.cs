/*
 * Checks the utility's printer list and device refresh against a local printer server. Each test
 * copies the bundled printer folder into its own temp directory, and the constructor starts a
 * PrinterServer on a free loopback port; Dispose stops it and removes the folder. Printers added
 * by address go through PrinterManager's driverless path, which also stores them in the saved
 * printers file, so tests delete what they add in finally blocks. Other tests build SDK devices
 * directly, edit the served XML files to change what the printer reports, use a proxy that answers
 * default values to time refreshes, and drive the consent flow that starts and stops the usage
 * data engine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Address = Com.Hp.Evraria.Lfp.HostIO.Address;
using DeviceInfo = Com.Hp.Evraria.Lfp.HostIO.DeviceInfo;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using Com.Hp.Evraria.Lfp.Pu.Nfib;
using PrinterStandIn;
using Xunit;

namespace Axl.Tests
{
    /// <summary>The device tests share the program's settings and usage data engine with the others: they run alone.</summary>
    [CollectionDefinition("Device", DisableParallelization = true)]
    public class DeviceCollection
    {
    }

    /// <summary>
    /// The printers of the utility against the printer stand-in: added by address, refreshed over HostIO and over the SDK, and the consent to share their data.
    /// </summary>
    [Collection("Device")]
    public class DeviceTests : IDisposable
    {
        private class Texts : ILiteralStringLocator
        {
            public string GetStringNames(string idValue)
            {
                return idValue;
            }
        }

        /// <summary>
        /// Returning null models a discovery that gives no list at all. The manager must not read
        /// that as "no printers".
        /// </summary>
        private class NoQueuesDiscovery : TrinityDiscovery
        {
            public override ICollection<DevicePrinter> RunQueuesDiscovery(ICollection<PrinterSKUConf> printerSKUList, ICollection<string> printerClassDriverList)
            {
                return null;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the folder and port are both
        /// known when the server starts.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "axl-device-" + Guid.NewGuid().ToString("N"));
        private readonly int port = FreePort();
        private readonly PrinterServer printer;

        public DeviceTests()
        {
            ServiceLocator.AddService<ILiteralStringLocator>(new Texts());
            // Tests edit this copy's XML freely. Uploads go to a sibling folder under the same
            // temp root, so Dispose removes both.
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer"), Path.Combine(this.folder, "printer"));
            this.printer = new PrinterServer(Path.Combine(this.folder, "printer"), Path.Combine(this.folder, "uploads"));
            this.printer.Start(new[] { this.port }, 0);
        }

        private string Address
        {
            get { return "127.0.0.1:" + this.port; }
        }

        /// <summary>
        /// The server is disposed before its folder is deleted, because it serves files from that
        /// folder.
        /// </summary>
        public void Dispose()
        {
            this.printer.Dispose();
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Port 0 lets the OS pick a free port. The listener is stopped at once, and the number is
        /// used either for a server or as an address where nothing listens.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Copies every file in the tree, creating its directory first, so empty directories are
        /// not copied.
        /// </summary>
        private static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                // The relative path comes from cutting from and one separator off the front. For
                // example, from C:\a and file C:\a\DevMgmt\x.xml give DevMgmt\x.xml. This assumes
                // from has no trailing separator.
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        /// <summary>
        /// A new manager per call, so a second manager shows only what was kept in the saved
        /// printers, not in memory.
        /// </summary>
        private PrinterManager NewManager()
        {
            return new PrinterManager(new TrinityDiscovery(), new string[0]);
        }

        /// <summary>
        /// Discovery at the default address or a given one. A null result, which the first test
        /// shows for an address with no server, fails the assertion before any device is built.
        /// </summary>
        private DevicePrinter AddPrinter(PrinterManager manager, string address = null)
        {
            DeviceDiscoveryNetInfo found = manager.DiscoverDriverlessPrinter(address ?? this.Address);
            Assert.NotNull(found);
            DevicePrinter device = TrinityDiscovery.CreateNewDevicePrinter(found.DeviceInformation, found.PrinterSKUConfiguration, true);
            manager.AddDriverlessPrinter(device);
            return device;
        }

        [Fact]
        public void PrinterAddedByAddressIsKeptFoundAgainAndRemoved()
        {
            PrinterManager manager = this.NewManager();
            DevicePrinter added = this.AddPrinter(manager);
            Assert.IsType<DevicePrinterHostIO>(added);
            Assert.Equal("HP DesignJet T730", added.Model);

            // The second manager lists the printer after DoUpdate because the first one stored it.
            PrinterManager next = this.NewManager();
            next.DoUpdate(DeviceUpdateMode.DiscoverAndUpdate);
            DevicePrinter again = next.Devices.Single(p => p.NetworkConnection == this.Address);
            Assert.Equal("CN00STANDIN", again.SerialNumber);

            next.DeleteDriverlessPrinter(again);
            // The removal is checked in the saved file itself, not in the manager.
            Assert.DoesNotContain(PrinterManager.LoadPrintersFromFile(), p => p.NetworkConnection == this.Address);

            Assert.Null(manager.DiscoverDriverlessPrinter("127.0.0.1:" + FreePort()));
        }

        [Fact]
        public void TwoPrintersAddedByAddressAreListedOnceEachAfterTwoDiscoveries()
        {
            // The second printer is a copy of the served folder with the serial number replaced in
            // ProductConfigDyn.xml, so the two servers report different identities.
            CopyFolder(Path.Combine(this.folder, "printer"), Path.Combine(this.folder, "second"));
            string config = Path.Combine(this.folder, "second", "DevMgmt", "ProductConfigDyn.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("CN00STANDIN", "CN00SECOND"));
            int secondPort = FreePort();
            using (var second = new PrinterServer(Path.Combine(this.folder, "second"), Path.Combine(this.folder, "uploads")))
            {
                second.Start(new[] { secondPort }, 0);
                PrinterManager manager = this.NewManager();
                DevicePrinter first = this.AddPrinter(manager);
                DevicePrinter other = this.AddPrinter(manager, "127.0.0.1:" + secondPort);
                try
                {
                    // Two discovery passes must not duplicate either printer: the sorted serials
                    // hold each one exactly once.
                    manager.DoUpdate(DeviceUpdateMode.DiscoverAndUpdate);
                    manager.DoUpdate(DeviceUpdateMode.DiscoverAndUpdate);
                    Assert.Equal(new[] { "CN00SECOND", "CN00STANDIN" }, manager.Printers.Select(p => p.SerialNumber).OrderBy(n => n));
                }
                finally
                {
                    // Both are deleted even when the assertion fails, keeping them out of the
                    // saved printers used by later tests.
                    manager.DeleteDriverlessPrinter(first);
                    manager.DeleteDriverlessPrinter(other);
                }
            }
        }

        [Fact]
        public void DiscoveryGivingNoListKeepsThePrintersHeld()
        {
            PrinterManager manager = new PrinterManager(new NoQueuesDiscovery(), new string[0]);
            DevicePrinter device = this.AddPrinter(manager);
            try
            {
                manager.DoUpdate(DeviceUpdateMode.DiscoverAndUpdate);
                // After a discovery that gives null, the same device object is still listed
                // exactly once.
                Assert.Single(manager.Devices, p => p == device);
            }
            finally
            {
                manager.DeleteDriverlessPrinter(device);
            }
        }

        [Fact]
        public void RefreshReadsStatusInksAndAlertsAndANewAlertRaisesTheEvent()
        {
            PrinterManager manager = this.NewManager();
            DevicePrinter device = this.AddPrinter(manager);
            try
            {
                var updates = new List<int>();
                // Each NewAlertsInManager event records its AlertsUpdates count, so updates.Last()
                // is the latest update's count.
                manager.NewAlertsInManager += (s, e) => updates.Add(((AlertsUpdatesEventArgs)e).AlertsUpdates);

                manager.DoUpdate(DeviceUpdateMode.Update);
                Assert.Equal(ConnectionStatus.Ready, device.CurrentConnectionStatus);
                Assert.Equal(4, device.Inks.Count);
                Assert.Equal(InkStatus.LowLevel, device.Inks.First().LevelStatus);
                Assert.Contains(device.Alerts, a => a.Id == "cartridgeLow");

                // A warning is shown only while the printer prints: nothing new for the alerts window.
                manager.DoUpdate(DeviceUpdateMode.Update);
                Assert.Equal(0, updates.Last());

                string status = Path.Combine(this.folder, "printer", "DevMgmt", "ProductStatusDyn.xml");
                // Turns every Info severity into Error and the trayEmpty id into jamInPrinter in
                // the served status file, so the next update reports a new alert with a positive
                // count.
                File.WriteAllText(status, File.ReadAllText(status).Replace("<ad:Severity>Info</ad:Severity>", "<ad:Severity>Error</ad:Severity>").Replace(">trayEmpty<", ">jamInPrinter<"));
                manager.DoUpdate(DeviceUpdateMode.Update);
                Assert.True(updates.Last() > 0);
                Assert.Contains(device.AlertManagerInfo.CurrentAlerts, a => a.Id == "jamInPrinter");
            }
            finally
            {
                manager.DeleteDriverlessPrinter(device);
            }
        }

        [Fact]
        public void SdkPrinterReadsStatusInksAndAlertsThroughTheSdkParsers()
        {
            PrinterSKUConf t730 = FuturamaConfiguration.ModelsSupported.First(s => s.SKUPrinterName == "HP DesignJet T730");
            // This configuration takes the T730's names, UI settings and support tag, but uses
            // CommunicationMode.SDK2, DriverType.V3 and the literal flags shown. The device then
            // reads the same server through the SDK parsers.
            PrinterSKUConf sdk = new PrinterSKUConf(t730.SKUDriverName, t730.SKUPrinterName, t730.ModelName, CommunicationMode.SDK2, t730.UIConf, false, false, false, false, false, true, false, t730.SkuSupportTag, DriverType.V3);
            // One address, parsed from the host:port string of this test's server.
            DeviceInfo info = new DeviceInfo(new System.Collections.ObjectModel.Collection<Address> { AddressParser.CreateNewAddress(this.Address) }) { Model = t730.SKUPrinterName, DisplayName = "T730" };
            var device = new DevicePrinterHostSdk(info, sdk, null);

            // The flags are combined with |, so a single Refresh reads status, info, alerts and
            // supplies together.
            Assert.True(device.Refresh(RefreshMode.RefreshStatus | RefreshMode.RefreshInfo | RefreshMode.RefreshAlerts | RefreshMode.RefreshSupplies));
            Assert.Equal(ConnectionStatus.Ready, device.CurrentConnectionStatus);
            Assert.Equal("CN00STANDIN", device.SerialNumber);
            Assert.Equal("Cyan Magenta Yellow MatteBlack", string.Join(" ", device.Inks.Select(i => i.Label)));
            Assert.Equal(InkStatus.LowLevel, device.Inks.First().Status);
            Assert.Equal("cartridgeLow", device.Alerts.Single().Id);
        }

        [Fact]
        public void SdkPrinterCreatedWithoutAnAddressIsReadOnceItGetsOne()
        {
            PrinterSKUConf t730 = FuturamaConfiguration.ModelsSupported.First(s => s.SKUPrinterName == "HP DesignJet T730");
            PrinterSKUConf sdk = new PrinterSKUConf(t730.SKUDriverName, t730.SKUPrinterName, t730.ModelName, CommunicationMode.SDK2, t730.UIConf, false, false, false, false, false, true, false, t730.SkuSupportTag, DriverType.V3);
            // With an empty address list, the first Refresh has nowhere to go and returns false.
            DeviceInfo none = new DeviceInfo(new System.Collections.ObjectModel.Collection<Address>()) { Model = t730.SKUPrinterName, DisplayName = "T730" };
            DeviceInfo info = new DeviceInfo(new System.Collections.ObjectModel.Collection<Address> { AddressParser.CreateNewAddress(this.Address) }) { Model = t730.SKUPrinterName, DisplayName = "T730" };
            var device = new DevicePrinterHostSdk(none, sdk, null);
            Assert.False(device.Refresh(RefreshMode.RefreshStatus));

            // The address comes from another device built with the same configuration. Only the
            // second Refresh after that is asserted to succeed.
            device.UpdateConnectionInfo(new DevicePrinterHostSdk(info, sdk, null));
            device.Refresh(RefreshMode.RefreshStatus);
            Assert.True(device.Refresh(RefreshMode.RefreshStatus));
            Assert.Equal(ConnectionStatus.Ready, device.CurrentConnectionStatus);
        }

        [Fact]
        public void SdkStatusReadyIsReady()
        {
            // A minimal status document whose MostRelevantStatus is Ready maps to
            // ConnectionStatus.Ready.
            Assert.Equal(ConnectionStatus.Ready, SDK2PrinterStatusXmlParser.GetStatusFromXmlAndParse("<PrinterStatus><Overview><MostRelevantStatus>Ready</MostRelevantStatus></Overview></PrinterStatus>"));
        }

        [Fact]
        public void SdkPrinterRefreshingOnlyItsAlertsKeepsItsStatusAndAlerts()
        {
            PrinterSKUConf t730 = FuturamaConfiguration.ModelsSupported.First(s => s.SKUPrinterName == "HP DesignJet T730");
            PrinterSKUConf sdk = new PrinterSKUConf(t730.SKUDriverName, t730.SKUPrinterName, t730.ModelName, CommunicationMode.SDK2, t730.UIConf, false, false, false, false, false, true, false, t730.SkuSupportTag, DriverType.V3);
            DeviceInfo info = new DeviceInfo(new System.Collections.ObjectModel.Collection<Address> { AddressParser.CreateNewAddress(this.Address) }) { Model = t730.SKUPrinterName, DisplayName = "T730" };
            var device = new DevicePrinterHostSdk(info, sdk, null);
            Assert.True(device.Refresh(RefreshMode.RefreshStatus | RefreshMode.RefreshAlerts));

            // After a full status and alerts refresh, an alerts-only refresh must leave the status
            // as it was and still give the single alert.
            Assert.True(device.Refresh(RefreshMode.RefreshAlerts));
            Assert.Equal(ConnectionStatus.Ready, device.CurrentConnectionStatus);
            Assert.Equal("cartridgeLow", device.Alerts.Single().Id);
        }

        /// <summary>
        /// Answers every call with its type's default; as a printer manager, its updates after the
        /// first wait until the gate opens, as an update over a slow network would.
        /// </summary>
        private sealed class Defaults : RealProxy
        {
            /// <summary>
            /// Gate starts closed. Updates counts DoUpdate calls with Interlocked because they may
            /// come from several threads. The first call passes; each later one blocks until Gate
            /// is set.
            /// </summary>
            public readonly ManualResetEvent Gate = new ManualResetEvent(false);
            public int Updates;

            public Defaults(Type type)
                : base(type)
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "DoUpdate" && Interlocked.Increment(ref this.Updates) > 1)
                {
                    this.Gate.WaitOne();
                }

                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // Value types get their default, and void or reference types get null. Unlike
                // YesController, a bool answer here is false.
                object answer = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void RefreshWhileAnUpdateRunsDoesNotWaitForIt()
        {
            var manager = new Defaults(typeof(IPrinterManager));
            var main = new MainWindowVM((IPrinterManager)manager.GetTransparentProxy(), (IViewController)new Defaults(typeof(IViewController)).GetTransparentProxy());
            // The first DoRefresh leads to two DoUpdate calls. Once Updates reaches 2, the second
            // call is blocked on the gate.
            main.DoRefresh();
            Assert.True(SpinWait.SpinUntil(() => manager.Updates == 2, TimeSpan.FromSeconds(10)));

            // A second DoRefresh while that update is blocked must return within a second. The
            // gate is opened before the assertion, so the blocked call ends whatever the result.
            Stopwatch refresh = Stopwatch.StartNew();
            main.DoRefresh();
            refresh.Stop();
            manager.Gate.Set();

            Assert.True(refresh.Elapsed < TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void ConsentSavedStartsTheUsageDataAndWithdrawnStopsIt()
        {
            // A printer manager stops the shared usage data engine when it is finalized: the managers of the other tests go first.
            GC.Collect();
            // The finalizers must finish before this test's manager is made, so they cannot stop
            // the engine it starts.
            GC.WaitForPendingFinalizers();
            PrinterManager manager = this.NewManager();
            // Settings are forced to a first start with usage data off. The agreement key is
            // removed, with false meaning no error if it is absent, so OpenPdsaIfNeeded starts
            // from a clean state.
            var settings = ConfigurationManager.Instance.ConfigurationSettings.FibonacciConfig;
            settings.IsFibonacciFirstStart = true;
            settings.IsFibonacciActive = false;
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\PrivoNia\Agreement", false);

            new MainWindowVM(manager).OpenPdsaIfNeeded(true);
            Assert.True(PrivoNia.Config.MetricConfig.CheckAgreementRegistryKey());

            var consent = new FibonacciVM(manager) { FibonacciActive = true };
            // Saving with FibonacciActive set starts the engine, marks the manager active and not
            // anonymous, and clears the first-start flag.
            consent.SaveBusinessCommand.Execute(null);
            Assert.True(NFibonacci.Instance.IsStarted);
            Assert.True(manager.FibonacciActive);
            Assert.False(manager.IsCipAnonymousProcess);
            Assert.False(settings.IsFibonacciFirstStart);

            var withdrawn = new FibonacciVM(manager) { FibonacciActive = false };
            // Saving with it cleared stops the engine and puts the manager back in the anonymous
            // state.
            withdrawn.SaveBusinessCommand.Execute(null);
            Assert.False(NFibonacci.Instance.IsStarted);
            Assert.True(manager.IsCipAnonymousProcess);
        }
    }
}
