using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.HostIO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using PrinterStandIn;
using Xunit;

namespace Axl.Tests
{
    /// <summary>The jobs of the utility: they share the program's settings and services with the device tests, and run alone as they do.</summary>
    [Collection("Device")]
    public class JobsTests
    {
        public JobsTests()
        {
            // Registered for each test instance, so that the view models find their texts, each
            // text being its own name.
            ServiceLocator.AddService<ILiteralStringLocator>(new Literals());
        }

        /// <summary>
        /// Asks the system for a free loopback port by binding to port 0, then releases it so the
        /// caller can bind it.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>An update server on 127.0.0.1 that offers the version given, once, within 10 seconds; the caller closes it.</summary>
        private static HttpListener ServeOffer(string version, out string address)
        {
            // Each server gets its own free port, and the prefix with its trailing slash is both
            // the listener prefix and the base of the setup.exe link in the offer.
            string prefix = "http://127.0.0.1:" + FreePort() + "/";
            address = prefix;
            HttpListener server = new HttpListener();
            server.Prefixes.Add(prefix);
            server.Start();
            new Thread(() =>
            {
                try
                {
                    // Only one request is served: the thread waits at most 10 seconds for it, and
                    // if none comes it ends without answering.
                    IAsyncResult request = server.BeginGetContext(null, null);
                    if (!request.AsyncWaitHandle.WaitOne(10000))
                    {
                        return;
                    }

                    HttpListenerContext context = server.EndGetContext(request);
                    // The offer as the update check reads it back: version, news text and the
                    // address of the setup file under the same prefix.
                    byte[] body = Encoding.UTF8.GetBytes("<UpdateInformation><Version>" + version + "</Version><News>Faster</News><UpdateAddress>" + prefix + "setup.exe</UpdateAddress></UpdateInformation>");
                    // The connection is closed after this one reply, since the listener serves
                    // nothing more.
                    context.Response.KeepAlive = false;
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (ObjectDisposedException)
                {
                }
                catch (HttpListenerException)
                {
                }
            }) { IsBackground = true }.Start();
            // The caller owns the listener, and closing it ends the waiting thread through the
            // exceptions caught above.
            return server;
        }

        private static ParsedUpdateInformation AskUpdateServer(string offered)
        {
            // The address is written into the program's own auto-update settings, which keep it
            // after the test, and the check then reads it back from there.
            var settings = ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig;
            string address;
            using (HttpListener server = ServeOffer(offered, out address))
            {
                settings.AutoUpdateServerAddress = address;
                // The check runs while the listener is open, and the using block closes the
                // listener whatever the result.
                return UpdateMgr.Instance.IsNewVersionAvailable(new Uri(settings.AutoUpdateServerAddress), settings.AutoUpdateUserAgent);
            }
        }

        [Fact]
        public void UpdateServerOffersANewerVersionButNotTheSameOne()
        {
            Version running = ConfigurationManager.CurrentVersion;
            string newer = new Version(running.Major + 1, 0, 0, 0).ToString();

            ParsedUpdateInformation offer = AskUpdateServer(newer);
            Assert.NotNull(offer);
            Assert.Equal(newer, offer.Version);
            Assert.Equal("Faster", offer.News);
            Assert.EndsWith("/setup.exe", offer.UpdateAddress);
            // A fresh view model over the offer shows the offered version as the new one.
            Assert.Equal(newer, new AutoUpdateVM(offer).NewVersionAvailable);

            // "Remind me later" puts the next check days away, in the settings.
            var settings = ConfigurationManager.Instance.ConfigurationSettings.AutoUpdateConfig;
            new AutoUpdateVM(offer).RemindMeLater.Execute(null);
            // More than four days ahead of now counts as postponed.
            Assert.True(settings.AutoUpdateLaunchTime > DateTime.Now.AddDays(4));
            // Resetting the launch time keeps the postponed check out of the shared settings for
            // the tests that follow.
            settings.AutoUpdateLaunchTime = DateTime.MinValue;

            // Offering the running version itself gives no offer at all.
            Assert.Null(AskUpdateServer(running.ToString()));
        }

        [Fact]
        public void JobCenterShowsTheJobQueuePageOfThePrinter()
        {
            JobCenterWebBrowserVM jobCenter = new JobCenterWebBrowserVM();
            jobCenter.LoadUrlJobCenter("127.0.0.1:8080");
            // From host and port alone, the view model builds the http address of the printer's
            // job queue page.
            Assert.Equal("http://127.0.0.1:8080/hp/device/webAccess/index.htm?content=job_queue&core=y", jobCenter.UrlJobCenter.ToString());
        }

        /// <summary>Literal texts by their names.</summary>
        private class Literals : ILiteralStringLocator
        {
            public string GetStringNames(string idValue)
            {
                return idValue;
            }
        }

        /// <summary>A printer stand-in serving a copy of the sample documents, the status category replaced when given.</summary>
        private static PrinterServer StartPrinter(out int httpPort, out int rawPort, string statusCategory = null)
        {
            // The sample documents lie in a printer folder beside the test assembly, and each test
            // serves its own copy in a new temp folder, so a test that changes a file leaves the
            // samples unchanged.
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer");
            string folder = Path.Combine(Path.GetTempPath(), "axl-jobs-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(folder, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            if (statusCategory != null)
            {
                string status = Path.Combine(folder, "DevMgmt", "ProductStatusDyn.xml");
                // Only the text >ready< of the status document is replaced, so "inPowerSave" gives
                // >inPowerSave<.
                File.WriteAllText(status, File.ReadAllText(status).Replace(">ready<", ">" + statusCategory + "<"));
            }

            PrinterServer printer = new PrinterServer(folder, Path.Combine(folder, "uploads"));
            httpPort = FreePort();
            // Each probe releases its port, so the system may hand out the same port twice; the
            // loop probes again until the raw port differs from the web port.
            while ((rawPort = FreePort()) == httpPort)
            {
            }

            printer.Start(new[] { httpPort }, rawPort);
            return printer;
        }

        private static PrinterVM Printer(int port, bool withSleepMode = false)
        {
            // With sleep mode, this takes the first supported model that has sleep mode and talks
            // LEDM; otherwise it takes the entry of the one named model, and First throws when no
            // model fits.
            PrinterSKUConf model = FuturamaConfiguration.ModelsSupported.First(s => withSleepMode ? s.SleepModeAvailable && s.PrinterCommunicationMode == CommunicationMode.LEDM : s.SKUPrinterName == "HP DesignJet T730");
            // One TCP address, with host and port as its name, so the printer view model reaches
            // the server on the given port.
            DeviceInfo device = new DeviceInfo(new Collection<Address> { new Address { Name = "127.0.0.1:" + port, Type = AddressType.AT_TCP, UID = "tcp://127.0.0.1" } });
            return new PrinterVM(new DevicePrinterHostIO(device, model, null));
        }

        /// <summary>Runs a wizard step on the printer and gives the step it ends on.</summary>
        private static SelectTabWizard RunWizard(SelectTabWizard start, Action<ShowWizardVM> run)
        {
            ShowWizardVM wizard = new ShowWizardVM();
            wizard.SelectTab(start);
            SelectTabWizard end = start;
            using (ManualResetEvent ended = new ManualResetEvent(false))
            {
                // The handler is subscribed before the step runs, so a tab change raised during
                // the run is not missed, and only a change away from the start step counts.
                wizard.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "SelectedTab" && wizard.SelectedTab != (int)start)
                    {
                        end = (SelectTabWizard)wizard.SelectedTab;
                        ended.Set();
                    }
                };
                run(wizard);
                // The test fails when the wizard stays on its start step for 20 seconds.
                Assert.True(ended.WaitOne(20000));
            }

            return end;
        }

        [Fact]
        public void EachWizardRunsItsOwnJobOnThePrinter()
        {
            int httpPort, rawPort;
            using (PrinterServer printer = StartPrinter(out httpPort, out rawPort))
            {
                PrinterVM device = Printer(httpPort);
                // The three jobs go to the one printer server in turn, so its job list holds them
                // in this order.
                Assert.Equal(SelectTabWizard.ReportFinish, RunWizard(SelectTabWizard.ReportStart, w => w.DoOperation(device)));
                Assert.Equal(SelectTabWizard.AlignmentSuccess, RunWizard(SelectTabWizard.AlignmentStart, w => w.DoOperation(device)));
                Assert.Equal(SelectTabWizard.CleaningLevel1Finish, RunWizard(SelectTabWizard.CleaningLevel1, w => w.DoOperation(device)));
                Assert.Equal(3, printer.Jobs.Count);
                Assert.Contains("PrintQualityReport", printer.Jobs[0]);
                Assert.Contains("PrintheadAlignment", printer.Jobs[1]);
                Assert.Contains("<j:CleaningLevel>Level1</j:CleaningLevel>", printer.Jobs[2]);
            }

            // On a free port where nothing listens, the report wizard ends on its communication
            // error step.
            Assert.Equal(SelectTabWizard.CommunicationError, RunWizard(SelectTabWizard.ReportStart, w => w.DoOperation(Printer(FreePort()))));
        }

        [Fact]
        public void FirmwareFileReachesThePrinterWhole()
        {
            int httpPort, rawPort;
            using (PrinterServer printer = StartPrinter(out httpPort, out rawPort))
            using (ManualResetEvent saved = new ManualResetEvent(false))
            {
                printer.Uploaded += (s, file) => saved.Set();
                // 300000 random bytes, with the seed fixed so that each run sends the same file.
                byte[] firmware = new byte[300000];
                new Random(7).NextBytes(firmware);
                string path = Path.GetTempFileName();
                File.WriteAllBytes(path, firmware);

                // The firmware goes to the printer's raw port, not to its web port.
                Assert.Equal(SelectTabWizard.FirmwareUpgradeStep2, RunWizard(SelectTabWizard.FirmwareUpgradeStep1, w => w.DoFWUpgrade(Printer(rawPort), path)));
                // The test also waits for the server's Uploaded event before it reads the saved
                // file.
                Assert.True(saved.WaitOne(20000));
                // The one upload must match the sent bytes exactly.
                Assert.Equal(firmware, File.ReadAllBytes(printer.Uploads.Single()));
            }
        }

        /// <summary>The windows' controller: records the calls.</summary>
        private class Controller : RealProxy
        {
            /// <summary>
            /// Each call is recorded as its method name and its arguments joined by commas, for
            /// example ShowProfileManagement(ProfileManagement).
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            /// <summary>
            /// Proxies the IViewController interface, and GetTransparentProxy gives the object that
            /// is handed to the view model.
            /// </summary>
            public Controller() : base(typeof(IViewController))
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                this.Calls.Add(call.MethodName + "(" + string.Join(",", call.InArgs) + ")");
                Type returned = ((MethodInfo)call.MethodBase).ReturnType;
                // Value-type results come back as their default (0, false), and reference types
                // and void come back as null, so every call of the interface returns without
                // opening a window.
                return new ReturnMessage(returned.IsValueType && returned != typeof(void) ? Activator.CreateInstance(returned) : null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void WakingASleepingPrinterHandsOnTheColorCenterStepAskedFor()
        {
            int httpPort, rawPort;
            // The server reports the inPowerSave status category in place of ready.
            using (PrinterServer printer = StartPrinter(out httpPort, out rawPort, "inPowerSave"))
            {
                PrinterVM device = Printer(httpPort, true);
                // A main window view model with no printer manager, holding only this printer as
                // its current one.
                MainWindowVM main = new MainWindowVM((IPrinterManager)null) { CurrentPrinter = device };
                device.Device.Refresh(RefreshMode.RefreshStatus);
                // One refresh reads the status, which the program shows as sleep mode.
                Assert.Equal(ConnectionStatus.SleepMode, device.CurrentConnectionStatus);

                Controller controller = new Controller();
                // The view model is given the profile management window to hand on to once the
                // printer is awake.
                WakeUpVM wakeUp = new WakeUpVM(main, NextWakeupWindow.ProfileManagement);
                wakeUp.InitializeObject((IViewController)controller.GetTransparentProxy());
                bool closed = false;
                wakeUp.CloseWakeUpForm += (s, e) => closed = true;

                // The printers' updater of the program, here refreshing the one printer.
                DispatcherFrame frame = new DispatcherFrame();
                DateTime deadline = DateTime.Now.AddSeconds(20);
                // Every 300 ms the timer refreshes the status, and it ends the loop once the
                // controller has been called or the 20-second deadline is past.
                DispatcherTimer updater = new DispatcherTimer(DispatcherPriority.Normal) { Interval = TimeSpan.FromMilliseconds(300) };
                updater.Tick += (s, e) =>
                {
                    device.Device.Refresh(RefreshMode.RefreshStatus);
                    frame.Continue = controller.Calls.Count == 0 && DateTime.Now < deadline;
                };
                updater.Start();
                wakeUp.WakeUpCommand.Execute(null);
                // Runs the dispatcher, and with it the timer and any work the wake-up posts, until
                // a tick sets Continue to false.
                Dispatcher.PushFrame(frame);
                updater.Stop();

                Assert.Equal(ConnectionStatus.Ready, device.CurrentConnectionStatus);
                Assert.True(closed);
                // Exactly one call is made: the window asked for, with its step.
                Assert.Equal(new[] { "ShowProfileManagement(ProfileManagement)" }, controller.Calls);
            }
        }

        [Fact]
        public void CancelledWakeUpOpensNoWindowWhenThePrinterWakes()
        {
            int httpPort, rawPort;
            using (PrinterServer printer = StartPrinter(out httpPort, out rawPort, "inPowerSave"))
            {
                PrinterVM device = Printer(httpPort, true);
                MainWindowVM main = new MainWindowVM((IPrinterManager)null) { CurrentPrinter = device };
                device.Device.Refresh(RefreshMode.RefreshStatus);

                Controller controller = new Controller();
                WakeUpVM wakeUp = new WakeUpVM(main, NextWakeupWindow.ProfileManagement);
                wakeUp.InitializeObject((IViewController)controller.GetTransparentProxy());
                wakeUp.WakeUpCommand.Execute(null);
                // The user cancels the window: the program disposes its view model.
                wakeUp.Dispose();

                DispatcherFrame frame = new DispatcherFrame();
                // The loop runs for five seconds with no early end, so any window asked for in
                // that time would show up as a call.
                DateTime deadline = DateTime.Now.AddSeconds(5);
                DispatcherTimer updater = new DispatcherTimer(DispatcherPriority.Normal) { Interval = TimeSpan.FromMilliseconds(300) };
                updater.Tick += (s, e) =>
                {
                    device.Device.Refresh(RefreshMode.RefreshStatus);
                    frame.Continue = DateTime.Now < deadline;
                };
                updater.Start();
                Dispatcher.PushFrame(frame);
                updater.Stop();

                // The printer still wakes; only the window must stay closed.
                Assert.Equal(ConnectionStatus.Ready, device.CurrentConnectionStatus);
                Assert.Empty(controller.Calls);
            }
        }
    }
}
