/*
 * Tests drive the utility's proactive support layer from the view models down to the solutions
 * cache. The static constructor runs once before any test in the class and prepares the state they
 * all share: a strings service, the application's entry in the registry, and the cache's public
 * key. Helpers build solution XML signed with Key and place it in the cache through reflection, or
 * also prescribe it. Another helper starts a local printer server and adds it to a PrinterManager.
 * Most tests start a view model or a check and then wait, with a 60 second limit, for a flag to
 * become true.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry;
using IXVEVO.ProactiveServices.Session;
using IXVEVO.ProactiveServices.Solutions;
using PrinterStandIn;
using SolutionsServer;
using Xunit;

namespace Axl.Tests
{
    /// <summary>
    /// The utility joined to the proactive support library. The registration checks the
    /// strong name and publisher certificate of the utility's assembly, which this build does not
    /// have, so the check refuses it; the other tests begin behind it: they write the utility in the
    /// library's registry of applications as the registration would (same name, id, handler class
    /// and assembly) and put solutions, signed with the tests' own key, in its cache.
    /// </summary>
    [Collection("Device")]
    public class RadarTests
    {
        /// <summary>
        /// One RSA key for the whole run. Solution signs with it, and the static constructor gives
        /// its public half to the cache, so the two always match.
        /// </summary>
        private static readonly RSA Key = RSA.Create();
        /// <summary>
        /// The name under which the registry entry, the inbox, the cache and every prescription in
        /// these tests are kept.
        /// </summary>
        private static readonly string Application = ConfigurationManager.ApplicationName;

        /// <summary>Gives each text id back as its text, as the windows' strings dictionary would give its text.</summary>
        private class Texts : ILiteralStringLocator
        {
            /// <summary>
            /// Every lookup returns its id unchanged, so view models get text without a strings
            /// resource.
            /// </summary>
            public string GetStringNames(string idValue)
            {
                return idValue;
            }
        }

        /// <summary>
        /// This registers the strings service before any view model is created here. It also sets
        /// the culture so the machine's settings don't change the results, and writes the registry
        /// entry before anything reads it.
        /// </summary>
        static RadarTests()
        {
            ServiceLocator.AddService<ILiteralStringLocator>(new Texts());
            // A check or an accept sets the folder variables, WINDOWSFOLDER from windir, which Mono lacks.
            if (Environment.GetEnvironmentVariable("windir") == null)
            {
                Environment.SetEnvironmentVariable("windir", Path.GetTempPath());
            }

            FuturamaConfiguration.CurrentCulture = new CultureInfo("en-US");
            // RHADataSingleton is reached by its full name through reflection. Its static
            // ApplicationId supplies the same id the registration would use.
            Type data = typeof(BELNERELManager).Assembly.GetType("Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA.RHADataSingleton");
            string id = (string)data.GetProperty("ApplicationId").GetValue(null);
            bool isRegistered, isUuidRegistered;
            // When the out flag isRegistered comes back false, the inbox and the solutions cache
            // are initialized. Otherwise both are left as they are.
            RegistryOfApplications.Register(Application, id, "Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA.RHAImplementation", typeof(BELNERELManager).Assembly.FullName, out isRegistered, out isUuidRegistered);
            if (!isRegistered)
            {
                using (AutomatedSupportManager manager = new AutomatedSupportManager())
                {
                    manager.GetPrescriptionsInbox(Application).InitializeInbox();
                }

                new SolutionsManager(Application).InitializeCache();
            }

            // ToXmlString(false) exports only the public parameters, which the cache is given to
            // check signatures against.
            CacheCall("SetPublicKey", Key.ToXmlString(false));
        }

        /// <summary>
        /// The cache type is found by its full name in the assembly of SolutionsManager. The method
        /// is looked up among static members, public or not, and invoked with a null target. If the
        /// name matches more than one overload, GetMethod throws AmbiguousMatchException. An
        /// exception thrown by the method arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void CacheCall(string method, params object[] arguments)
        {
            Type cache = typeof(SolutionsManager).Assembly.GetType("IXVEVO.ProactiveServices.Solutions.Cache.SolutionsCache");
            cache.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, arguments);
        }

        /// <summary>
        /// A signed solution for the model (none: NONE) whose rule (by default: the source file
        /// holds "fix") prescribes an action that copies the source file to the destination, then
        /// the given action.
        /// </summary>
        private static string Solution(string id, string source, string destination, string model = "NONE", string rule = null, string action = "")
        {
            // PreserveWhitespace keeps the document exactly as loaded, so OuterXml returns the
            // same nodes the signature was computed over.
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml("<XSD id=\"" + id + "\" collectionID=\"C-" + id + "\" solutionDate=\"20240101\" schemaVersion=\"2.0\">" +
                "<XMD><Severity>Critical</Severity><Languages/><Models><Value>" + model + "</Value></Models><Products/><OperatingSystems/><Targets/></XMD>" +
                "<XRD>" + (rule ?? "<Atom type=\"string\"><Rel>equal</Rel><Var><Source>XmlFile</Source><Location>" + new Uri(source).AbsoluteUri + "</Location><Xpath>/a</Xpath></Var><Ind><Value>fix</Value></Ind></Atom>") + "</XRD>" +
                "<XID><Title>Title " + id + "</Title><Summary>Summary</Summary><Paragraph><Head>Head</Head><Body>Body</Body></Paragraph></XID>" +
                "<XAD><onComplete><Value>NONE</Value></onComplete><Action status=\"\"><Type>CopyFile</Type>" +
                "<Parameter><Name>Source</Name><Value>" + new Uri(source).AbsoluteUri + "</Value></Parameter>" +
                "<Parameter><Name>Destination</Name><Value>" + new Uri(destination).AbsoluteUri + "</Value></Parameter></Action>" + action + "</XAD></XSD>");
            SignedXml signed = new SignedXml(document) { SigningKey = Key };
            // An empty reference URI covers the whole document. The enveloped transform leaves the
            // Signature element out of the digest, so appending it afterwards keeps the signature
            // valid.
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            // The public key goes into KeyInfo inside the signature.
            signed.KeyInfo.AddClause(new RSAKeyValue(Key));
            signed.ComputeSignature();
            // GetXml returns an element that belongs to another XmlDocument. It must be imported
            // before AppendChild, which refuses a node from a different document.
            document.DocumentElement.AppendChild(document.ImportNode(signed.GetXml(), true));
            return document.OuterXml;
        }

        /// <summary>A solution in the cache, whose rule holds; gives its id.</summary>
        private static string Cache(out string destination, string model = "NONE", string rule = null, string action = "")
        {
            // The id is "RADAR" plus the first 10 hex digits of a new Guid, so every call gets its
            // own solution in the shared cache and its own temp folder.
            string id = "RADAR" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), id)).FullName;
            string source = Path.Combine(folder, "fix.xml");
            // The content "<a>fix</a>" makes the default rule (XPath /a equals "fix") hold.
            File.WriteAllText(source, "<a>fix</a>");
            destination = Path.Combine(folder, "copied.xml");
            // The arguments go to the cache's Set in this order: operating system, language,
            // model, application, id, collection and the signed XML.
            CacheCall("Set", "Windows 7", "en", model, Application, id, "C-" + id, Solution(id, source, destination, model, rule, action));
            return id;
        }

        /// <summary>A solution in the cache, prescribed for no device; gives its id.</summary>
        private static string Prescribe(out string destination, string action = "")
        {
            // This caches a solution with the default model and rule and then adds it to the inbox
            // with no device. Each call opens and disposes its own AutomatedSupportManager.
            string id = Cache(out destination, action: action);
            using (AutomatedSupportManager manager = new AutomatedSupportManager())
            {
                manager.GetPrescriptionsInbox(Application).AddPrescription(id, null, null);
            }

            return id;
        }

        /// <summary>Set when the view model raises the property with the value true, as its window would see it.</summary>
        private static ManualResetEvent RaisedTrue(INotifyPropertyChanged viewModel, string property)
        {
            // The handler reads the named property by reflection and casts it to bool, so it is
            // meant for bool properties only. A change to false leaves the event as it is, and
            // once set it stays set. Callers attach it before starting the work, so a change
            // raised at once is not missed.
            ManualResetEvent raised = new ManualResetEvent(false);
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == property && (bool)sender.GetType().GetProperty(property).GetValue(sender))
                {
                    raised.Set();
                }
            };
            return raised;
        }

        /// <summary>Runs the utility's rules update to its end.</summary>
        private static ProactiveSupportDownloadRulesVM Update()
        {
            var update = new ProactiveSupportDownloadRulesVM();
            ManualResetEvent finished = RaisedTrue(update, "IsFinished");
            // If IsFinished has not turned true within 60 seconds, the assertion fails the calling
            // test.
            update.InitializeObject(null);
            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)));
            return update;
        }

        /// <summary>A printer manager that has found the printer stand-in, added by its address.</summary>
        private static PrinterManager ManagerWithThePrinter(PrinterServer printer)
        {
            int port = FreePort();
            printer.Start(new[] { port }, 0);
            PrinterManager manager = new PrinterManager(new TrinityDiscovery(), new string[0]);
            DeviceDiscoveryNetInfo found = manager.DiscoverDriverlessPrinter("127.0.0.1:" + port);
            manager.AddDriverlessPrinter(TrinityDiscovery.CreateNewDevicePrinter(found.DeviceInformation, found.PrinterSKUConfiguration, true));
            manager.DoUpdate(DeviceUpdateMode.DiscoverAndUpdate);
            return manager;
        }

        /// <summary>The printer stand-in, whose log tree says its state is "error".</summary>
        private static PrinterServer NewPrinter()
        {
            // Each server gets its own temp folder named by a new Guid, holding a copy of the
            // "printer" folder from the test output directory.
            string folder = Path.Combine(Path.GetTempPath(), "radar-printer-" + Guid.NewGuid().ToString("N"));
            string documents = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer");
            foreach (string file in Directory.GetFiles(documents, "*", SearchOption.AllDirectories))
            {
                // The Substring removes the source folder and its separator, so
                // base\printer\DevMgmt\a.xml is copied to folder\printer\DevMgmt\a.xml.
                string target = Path.Combine(folder, "printer", file.Substring(documents.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            // The logs file is overwritten so that /Logs/State reads "error". The scan test's
            // printer rule checks exactly that value.
            File.WriteAllText(Path.Combine(folder, "printer", "DevMgmt", "ProductLogsDyn.xml"), "<Logs><State>error</State></Logs>");
            return new PrinterServer(Path.Combine(folder, "printer"), Directory.CreateDirectory(Path.Combine(folder, "uploads")).FullName);
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose. The listener is stopped at once so the printer server
            // can bind the same port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void RegistrationOfTheUnsignedUtilityIsRefusedByThePublisherCheck()
        {
            // The expected result is Error, because the publisher check refuses this build's
            // assembly.
            Assert.Equal(BELNERELError.Error, BELNERELManager.RegisterApplication());
        }

        [Fact]
        public void DiscoveredPrintersAreTheDevicesOfProactiveSupport()
        {
            using (PrinterServer printer = NewPrinter())
            {
                PrinterManager manager = ManagerWithThePrinter(printer);
                DevicePrinter device = manager.Printers.First();
                try
                {
                    // The device must appear with the id the printer manager gives it and the
                    // model its server reports.
                    Assert.Contains(BELNERELManager.DeviceList, d => d.Id == device.GetUniqueId() && d.Model == "HP DesignJet T730");
                }
                finally
                {
                    manager.DeleteDriverlessPrinter(device);
                }
            }
        }

        [Fact]
        public void ScanChecksThePrinterAndPrescribesTheSolutionsWhoseRulesHold()
        {
            string destination;
            // The first solution is for no model and uses the file rule. The second is for the
            // printer's model and uses a rule that reads /Logs/State from the device through Ledm.
            string id = Cache(out destination);
            string forThePrinter = Cache(out destination, "HP DesignJet T730", "<Atom type=\"string\"><Rel>equal</Rel><Var><Source>Ledm</Source><Xpath>/Logs/State</Xpath></Var><Ind><Value>error</Value></Ind></Atom>");
            using (PrinterServer printer = NewPrinter())
            {
                PrinterManager manager = ManagerWithThePrinter(printer);
                DevicePrinter device = manager.Printers.First();
                try
                {
                    var scan = new ProactiveSupportScanRulesVM();
                    ManualResetEvent finished = RaisedTrue(scan, "IsFinished");
                    // Passing the manager makes the scan cover its printer as well as the case
                    // with no device.
                    scan.InitializeObject(manager, null);

                    Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)));
                    Assert.False(scan.IsFailed);
                    // Every row must show the same expected fill colour.
                    Assert.All(scan.DevicesList, row => Assert.Equal("#45CF31", row.FillColor));
                    // A new BELNERELManager is created for each read, so the prescriptions come
                    // from the store and not from an earlier instance.
                    Assert.Contains(new BELNERELManager().Prescriptions, p => p.SolutionId == id && p.Device == null);
                    Assert.Contains(new BELNERELManager().Prescriptions, p => p.SolutionId == forThePrinter && p.Device.Id == device.GetUniqueId());

                    // The prescriptions for no printer are the alerts of the printing system.
                    manager.DoUpdate(DeviceUpdateMode.Update);
                    // Single requires exactly one printing system device in the manager's list.
                    Assert.Contains(manager.Devices.OfType<DevicePrinterPrintingSystem>().Single().Alerts, a => a.SolutionId == id);
                }
                finally
                {
                    manager.DeleteDriverlessPrinter(device);
                }
            }
        }

        [Fact]
        public void RecommendationShowsThePrescriptionAndDecliningDisablesIt()
        {
            string destination;
            string id = Prescribe(out destination);

            // The null first argument means no device. The recommendation is built from the
            // prescription with this id.
            var recommendation = new ProactiveSupportRecommendationInfoVM(null, id);
            Assert.True(recommendation.Urgent);
            Assert.True(recommendation.Action);
            // The one info entry carries the Head text that Solution writes into its Paragraph.
            Assert.Equal("Head", Assert.Single(recommendation.RecommendationInfo).Head);

            // Declining moves the prescription into the disabled list that the next assertion
            // reads.
            recommendation.DeclineRecommendationCommand.Execute(null);
            Assert.Contains(new BELNERELManager().DisabledPrescriptions, p => p.SolutionId == id);
        }

        [Fact]
        public void DeclinedRecommendationTickedAndAppliedIsEnabledAgain()
        {
            string destination;
            string id = Prescribe(out destination);
            // This disables the prescription directly, so the declined list holds it without any
            // view model.
            Assert.Equal(BELNERELError.Success, new BELNERELManager().EnablePrescription(id, false));

            var declined = new ProactiveSupportDeclinedRecommendationsVM();
            foreach (var item in declined.DeclinedRecommendationsList)
            {
                // Only this test's item is ticked, and every other declined item is unticked, so
                // applying enables this one alone.
                item.Enabled = item.Identifier == id;
            }

            declined.ApplyDeclinedRecommendationsChanges.Execute(null);

            Assert.DoesNotContain(new BELNERELManager().DisabledPrescriptions, p => p.SolutionId == id);
        }

        [Fact]
        public void ApplyingTheSolutionRunsItsActionsAndDisablesIt()
        {
            string destination;
            string other = Cache(out destination);
            // The second action is SetTrue with the other cached solution's id as its parameter.
            string id = Prescribe(out destination, "<Action status=\"\"><Type>SetTrue</Type><Parameter><Name>SolutionID</Name><Value>" + other + "</Value></Parameter></Action>");

            var apply = new ProactiveSupportApplySolutionVM(id);
            ManualResetEvent completed = RaisedTrue(apply, "IsCompleted");
            apply.InitializeObject(null);

            Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.False(apply.IsFailed);
            // The second out call overwrote destination, so this is the copy made by the applied
            // solution's CopyFile action.
            Assert.Equal("<a>fix</a>", File.ReadAllText(destination));
            // The second action prescribes the other solution; the one applied is disabled.
            Assert.Contains(new BELNERELManager().Prescriptions, p => p.SolutionId == other);
            Assert.DoesNotContain(new BELNERELManager().Prescriptions, p => p.SolutionId == id);
            Assert.Contains(new BELNERELManager().DisabledPrescriptions, p => p.SolutionId == id);
        }

        /// <summary>Records the events of a check; on its first event it can start another check.</summary>
        private class CheckCallback : IHPPSCheckCallback
        {
            /// <summary>
            /// Completed is set by the event whose status is CheckCompleted. SecondCheck keeps
            /// Success unless the first-event delegate returns another value.
            /// </summary>
            public readonly ManualResetEvent Completed = new ManualResetEvent(false);
            public Func<BELNERELError> OnFirstEvent;
            public BELNERELError SecondCheck = BELNERELError.Success;

            public void OnCheckEvent(BELNERELCheckEvent eventData)
            {
                // The delegate is read and cleared before it is called. This makes it run only
                // once, and lets it install a new OnFirstEvent that survives and runs on the next
                // event.
                Func<BELNERELError> first = this.OnFirstEvent;
                this.OnFirstEvent = null;
                if (first != null)
                {
                    this.SecondCheck = first();
                }

                if (eventData.Status == BELNERELCheckStatus.CheckCompleted)
                {
                    this.Completed.Set();
                }
            }

            public string OnDeviceQuery(BELNERELDeviceQueryType type, string location, BELNERELDevice device)
            {
                // Every device query is answered with an empty string.
                return string.Empty;
            }
        }

        [Fact]
        public void CheckRefusedWhileAnotherRunsLeavesTheRunningCheckToComplete()
        {
            BELNERELManager manager = new BELNERELManager();
            CheckCallback running = new CheckCallback();
            // From inside the first event, a second CheckNow is tried while the first check is
            // still running.
            running.OnFirstEvent = () => manager.CheckNow(new CheckCallback());

            Assert.Equal(BELNERELError.Success, manager.CheckNow(running));
            Assert.True(running.Completed.WaitOne(TimeSpan.FromSeconds(60)));
            // The refused second check returns NotIdle, and the running one still completes.
            Assert.Equal(BELNERELError.NotIdle, running.SecondCheck);
        }

        /// <summary>Runs the action from an event of a check under way, then waits for that check's end.</summary>
        private static void WhileAnotherCheckRuns(Action action)
        {
            // The first delegate runs on the event before the check starts. It replaces itself
            // with one that runs the action, so the action runs on the second event, during the
            // check.
            CheckCallback running = new CheckCallback();
            // The first event comes before the check starts, the second from the check under way.
            running.OnFirstEvent = () =>
            {
                running.OnFirstEvent = () =>
                {
                    action();
                    return BELNERELError.Success;
                };
                return BELNERELError.Success;
            };
            Assert.Equal(BELNERELError.Success, new BELNERELManager().CheckNow(running));
            Assert.True(running.Completed.WaitOne(TimeSpan.FromSeconds(60)));
        }

        [Fact]
        public void ScanOpenedWhileAnotherCheckRunsIsNotFailedAndItsRetryRunsToTheEnd()
        {
            var scan = new ProactiveSupportScanRulesVM();
            ManualResetEvent finished = RaisedTrue(scan, "IsFinished");
            // The flag starts true, so the assertion also fails if the action never ran.
            bool failedAtOnce = true;

            WhileAnotherCheckRuns(() =>
            {
                scan.InitializeObject(null, null);
                failedAtOnce = scan.IsFailed;
            });

            Assert.False(failedAtOnce);
            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.False(scan.IsFailed);
        }

        [Fact]
        public void UpdateOpenedWhileACheckRunsIsNotFinishedAndItsRetryRunsToTheEnd()
        {
            var update = new ProactiveSupportDownloadRulesVM();
            ManualResetEvent finished = RaisedTrue(update, "IsFinished");
            // The flag starts true, so the test fails if the action never ran.
            bool finishedAtOnce = true;

            WhileAnotherCheckRuns(() =>
            {
                update.InitializeObject(null);
                finishedAtOnce = update.IsFinished;
            });

            Assert.False(finishedAtOnce);
            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)));
        }

        [Fact]
        public void ScanWithNoPrintersListedRunsToTheEnd()
        {
            var scan = new ProactiveSupportScanRulesVM();
            ManualResetEvent finished = RaisedTrue(scan, "IsFinished");

            // With no printer manager, the scan covers only the case with no device.
            scan.InitializeObject(null, null);

            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.False(scan.IsFailed);
        }

        [Fact]
        public void ConfigurationSavedBeforeAnyLoadIsStored()
        {
            // A new data store, as at the program's start, that has read nothing yet.
            Type data = typeof(BELNERELManager).Assembly.GetType("Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA.RHADataSingleton");
            // Each load and save makes a fresh instance, with the non-public constructor allowed,
            // so each call starts from a store that has read nothing.
            Func<BELNERELConfigInfo> load = () => (BELNERELConfigInfo)data.GetMethod("LoadConfigInfo").Invoke(Activator.CreateInstance(data, true), null);
            Action<BELNERELConfigInfo> save = info => data.GetMethod("SaveConfigInfo").Invoke(Activator.CreateInstance(data, true), new object[] { info });
            // The stored configuration is kept so the finally block can write it back.
            BELNERELConfigInfo before = load();
            try
            {
                save(new BELNERELConfigInfo { Enabled = true, CheckSpan = TimeSpan.FromDays(3) });
                // Three days saved must come back as three days from a new instance.
                Assert.Equal(TimeSpan.FromDays(3), load().CheckSpan);
            }
            finally
            {
                save(before);
            }
        }

        [Fact]
        public void UpdateFromTheServerStandInCachesTheNewSolutionsAndRemovesTheObsoleteOne()
        {
            // Both solution files are written into the folder the server serves. The none.xml
            // source is never created.
            string id = "RADAR" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string forThePrinter = "RADAR" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), id)).FullName;
            string file = Path.Combine(folder, id + ".xml");
            File.WriteAllText(file, Solution(id, Path.Combine(folder, "none.xml"), Path.Combine(folder, "copied.xml")));
            File.WriteAllText(Path.Combine(folder, forThePrinter + ".xml"), Solution(forThePrinter, Path.Combine(folder, "none.xml"), Path.Combine(folder, "copied.xml"), "HP DesignJet T730"));
            using (PrinterServer printer = NewPrinter())
            using (PreemptiveServerStandIn server = new PreemptiveServerStandIn(folder))
            {
                // The catalogue is asked for the models of the printers found.
                PrinterManager manager = ManagerWithThePrinter(printer);
                // SetPesUrl points the cache at the local server, and the finally block removes it
                // again.
                server.Start(0);
                CacheCall("SetPesUrl", server.Url);
                try
                {
                    Assert.False(Update().Failed);
                    // The cache is queried per model, and its keys are solution ids.
                    Assert.True(new SolutionsManager(Application).GetSolutionsInCache("NONE").ContainsKey(id));
                    Assert.True(new SolutionsManager(Application).GetSolutionsInCache("HP DesignJet T730").ContainsKey(forThePrinter));

                    // A solution removed from the server is obsolete at the next update.
                    File.Delete(file);
                    // The second update runs after this test's file is deleted from the server's
                    // folder.
                    Assert.False(Update().Failed);
                }
                finally
                {
                    // The printer is removed here because the using block that follows disposes
                    // only the servers.
                    CacheCall("RemovePesUrl");
                    manager.DeleteDriverlessPrinter(manager.Printers.First());
                }
            }

            // After the second update, the deleted solution must no longer be in the cache for no
            // model.
            Assert.False(new SolutionsManager(Application).GetSolutionsInCache("NONE").ContainsKey(id));
        }
    }
}
