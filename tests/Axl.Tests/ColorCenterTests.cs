/*
 * Runs Color Center flows end to end against a local printer web services host. Each test builds a
 * Printer fixture that copies the bundled data folder (media.xml and the profiles) into a temp
 * folder and serves it on a free loopback port. The fixture also wires a NorsaVelManager to that
 * host's paper management and calibration endpoints. The view models do their work in the
 * background, so tests poll with SpinWait or wait on events, capped at ten seconds, before
 * asserting. Results are checked through the manager's papers and through the files in the temp
 * folder, which the host's services read and change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services;
using PrinterWebServices;
using Xunit;

namespace Axl.Tests
{
    /// <summary>
    /// Color Center through the view models and the Color Center manager as the program
    /// joins them, against the printer web services stand-in. The manager gets the stand-in's
    /// addresses instead of the services' default ones (127.0.0.1:8088), as the tests take a free port.
    /// </summary>
    public class ColorCenterTests
    {
        /// <summary>
        /// The windows' controller as the user answers it: every question answered Yes.
        /// </summary>
        private sealed class YesController : RealProxy
        {
            /// <summary>
            /// Passing the interface type makes the transparent proxy castable to IViewController,
            /// so every call to it reaches Invoke.
            /// </summary>
            public YesController()
                : base(typeof(IViewController))
            {
            }

            /// <summary>
            /// Each method call on the controller arrives here as a message. The method's return
            /// type picks the answer, and no out arguments are filled, which matches the 0
            /// out-count given to ReturnMessage.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // bool returns true, so every confirmation passes. Other value types get their
                // default: an int gives 0 and an enum its zero value. Void and reference types get
                // null. Void is excluded from CreateInstance because System.Void counts as a value
                // type but cannot be created.
                object answer = type == typeof(bool) ? (object)true : (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Gives each text id back as its text.
        /// </summary>
        private sealed class Texts : ILiteralStringLocator
        {
            /// <summary>
            /// Returning the id unchanged gives every lookup a non-null text without loading any
            /// resources.
            /// </summary>
            public string GetStringNames(string idValue) => idValue;
        }

        /// <summary>
        /// A printer with a Color Center manager, as the discovery makes it.
        /// </summary>
        private sealed class ColorCenterPrinter : DevicePrinter
        {
            /// <summary>
            /// The manager given here is the same one the fixture then passes to SetupColorCenter
            /// together with this device.
            /// </summary>
            public ColorCenterPrinter(PrinterSKUConf model, INorsaVelManager colorCenterManager)
                : base(model, colorCenterManager)
            {
            }

            public override string Identifier => this.SerialNumber;

            public override string Content { get; set; }

            public override bool HideConfidentialInformation { get; set; }

            /// <summary>
            /// Refresh succeeds without contacting anything, and UpdateConnectionInfo does nothing,
            /// so the device keeps exactly the state the fixture gives it.
            /// </summary>
            public override bool Refresh(RefreshMode mode) => true;

            public override void UpdateConnectionInfo(DevicePrinter source)
            {
            }
        }

        /// <summary>
        /// A copy of the stand-in's papers on a free port of 127.0.0.1, a Color Center manager set up
        /// with its services (paper management 4.7, or 4.0), and the papers list of the drivers
        /// (medialist.xml) in the same folder.
        /// </summary>
        private sealed class Printer : IDisposable
        {
            private readonly PrinterWebServicesHost host;

            /// <summary>
            /// Steps run in order. The files are copied before the host starts, so it serves them
            /// from its first request. The papers list path is set before the manager is built and
            /// set up against the host.
            /// </summary>
            public Printer(bool paperManagement40 = false)
            {
                // A GUID in N format (32 hex digits, no dashes) gives each fixture its own folder,
                // and Dispose deletes that whole tree.
                this.Folder = Path.Combine(Path.GetTempPath(), "axl-cc-" + Guid.NewGuid().ToString("N"));
                string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
                Directory.CreateDirectory(Path.Combine(this.Folder, "profiles"));
                File.Copy(Path.Combine(source, "media.xml"), Path.Combine(this.Folder, "media.xml"));
                foreach (string profile in Directory.GetFiles(Path.Combine(source, "profiles")))
                {
                    File.Copy(profile, Path.Combine(this.Folder, "profiles", Path.GetFileName(profile)));
                }

                // Binding to port 0 makes the OS choose a free port. The probe is stopped at once
                // so the host can bind the same number.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                this.host = new PrinterWebServicesHost(this.Folder, port);
                this.host.Start();

                // ConfigurationManager.Instance is a single shared object, so this path holds for
                // the whole process. Pointing it into the temp folder keeps each fixture's
                // medialist.xml apart, and the sequential test runs keep fixtures from overwriting
                // it.
                ConfigurationManager.Instance.PapersConfigFilePath = Path.Combine(this.Folder, "medialist.xml");
                this.Manager = new NorsaVelManager();
                // First throws if no supported model has SKUWithColorCenter set, so the fixture
                // needs at least one such model.
                PrinterSKUConf model = FuturamaConfiguration.ModelsSupported.First(m => m.SKUWithColorCenter);
                this.Device = new ColorCenterPrinter(model, this.Manager) { Model = model.SKUPrinterName };
                // paperManagement40 chooses both the service class and its endpoint:
                // PaperManagementService for 4.0, PaperManagementService47 for 4.7. Both use the
                // en-US culture. The endpoint names are appended directly to BaseAddress.
                this.Manager.SetupColorCenter(
                    this.Device,
                    paperManagement40 ? (IPaperManagement)new PaperManagementVersion40Service(this.host.BaseAddress + "PaperManagementService", new CultureInfo("en-US")) : new PaperManagementVersion47Service(this.host.BaseAddress + "PaperManagementService47", new CultureInfo("en-US")),
                    new RemoteManagementService(this.host.BaseAddress + "CalibrationsService"),
                    false);
            }

            public string Folder { get; private set; }

            public NorsaVelManager Manager { get; private set; }

            public DevicePrinter Device { get; private set; }

            /// <summary>
            /// Each read builds a new MainWindowVM with no printer manager and this device as the
            /// current printer. Every view model therefore gets its own window model.
            /// </summary>
            public MainWindowVM Main => new MainWindowVM((IPrinterManager)null) { CurrentPrinter = new PrinterVM(this.Device) };

            /// <summary>
            /// A null paperId becomes a null paper, for services that act on the whole list such as
            /// UpdatePapersList. Otherwise the id is looked up in the manager's current papers,
            /// which is why the tests load the list before running a paper-specific service.
            /// </summary>
            public HPCCError Run(HPCCPaperServiceType service, string paperId = null, bool glossEnhancer = false)
            {
                return this.Manager.StartColorCenterService(service, paperId == null ? null : this.Manager.GetPaperById(paperId), glossEnhancer);
            }

            /// <summary>
            /// The status timer is stopped before the host goes away, so no later tick queries a
            /// closed endpoint. The folder is deleted last, recursively, once nothing serves from
            /// it.
            /// </summary>
            public void Dispose()
            {
                this.Manager.StopUpdateColorCenterStatusTimer();
                this.host.Dispose();
                Directory.Delete(this.Folder, true);
            }
        }

        [Fact]
        public void PaperListIsReadFromThePrinter()
        {
            using (var printer = new Printer())
            using (var papers = new ColorCenterPaperPropertiesVM(printer.Main, HPCCViewType.ChangePaperProperties))
            {
                // The text locator is registered before InitializeObject starts the view model's
                // work.
                ServiceLocator.AddService<ILiteralStringLocator>(new Texts());

                papers.InitializeObject((IViewController)new YesController().GetTransparentProxy());

                // The poll stops on success or on failure, whichever comes first. The IsFailed
                // assertion that follows tells which one it was.
                Assert.True(SpinWait.SpinUntil(() => papers.PapersByCategory.Count > 0 || papers.IsFailed, TimeSpan.FromSeconds(10)));
                Assert.False(papers.IsFailed);
                // Categories and the order of papers within them come from the served media.xml.
                Assert.Equal(new[] { "Paper", "Film" }, papers.PapersByCategory.Select(c => c.Category));
                Assert.Equal(new[] { "PLAIN-PAPER", "HW-COATED" }, papers.PapersByCategory[0].Details.Select(p => p.PaperId));
                HPCCPaper coated = printer.Manager.GetPaperById("HW-COATED");
                Assert.Equal("Heavyweight Coated Paper", coated.PaperType);
                // Three papers from one list give three different calibration states: Recommended,
                // Ok and NotSupported.
                Assert.Equal(HPCCCalibrationType.Recommended, coated.CalibrationType);
                Assert.Equal(HPCCCalibrationType.Ok, printer.Manager.GetPaperById("PLAIN-PAPER").CalibrationType);
                Assert.Equal(HPCCCalibrationType.NotSupported, printer.Manager.GetPaperById("CLEAR-FILM").CalibrationType);
                // These two names are the gloss enhancer off and on profiles. The creation test
                // below maps them to HW-COATED.OFF.icc and HW-COATED.FULLPAGE.icc.
                Assert.Equal(new[] { "Heavyweight Coated.icc", "Heavyweight Coated Gloss.icc" }, coated.Profile.Select(p => p.IccName));
            }
        }

        [Fact]
        public void ProfileManagementShowsAPaperListReadThatThrowsAsFailed()
        {
            // With no printer chosen, reading its paper list throws in the background work.
            using (var profiles = new ColorCenterProfileManagementVM(new MainWindowVM((IPrinterManager)null), HPCCViewType.ProfileManagement))
            {
                // The window model has no current printer, so the background read throws. The
                // second argument is null.
                profiles.InitializeObject((IViewController)new YesController().GetTransparentProxy(), null);

                // Once the view model reports failure, IsProcessing must be false, so the busy
                // flag is cleared on the error path too.
                Assert.True(SpinWait.SpinUntil(() => profiles.IsFailed, TimeSpan.FromSeconds(10)));
                Assert.False(profiles.IsProcessing);
            }
        }

        [Fact]
        public void ChangedPaperPropertyIsReadBack()
        {
            // true selects paper management 4.0, so the save goes through the
            // PaperManagementService endpoint.
            using (var printer = new Printer(true))
            using (var change = new ColorCenterChangePaperPropertiesVM(printer.Main, printer.Manager, HPCCViewType.ChangePaperProperties))
            {
                ServiceLocator.AddService<ILiteralStringLocator>(new Texts());
                // Loading the list first makes PLAIN-PAPER known to the manager before the view
                // model is opened on that id.
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                change.InitializeObject((IViewController)new YesController().GetTransparentProxy(), "PLAIN-PAPER");
                // 85 is a new value. Reloading the list after the save and reading 85 back shows
                // the printer kept it, not just the view model.
                change.GlobalInkLimit = 85;

                change.SavePaperPropertiesCommand.Execute(null);

                Assert.True(SpinWait.SpinUntil(() => change.SelectStepWizard == HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully || change.IsFailed, TimeSpan.FromSeconds(10)));
                Assert.Equal(HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully, change.SelectStepWizard);
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                Assert.Equal(85, printer.Manager.GetPaperById("PLAIN-PAPER").GlobalInkLimit);
            }
        }

        [Fact]
        public void EmptiedInkLimitKeepsThePapersValueOnSave()
        {
            using (var printer = new Printer(true))
            using (var change = new ColorCenterChangePaperPropertiesVM(printer.Main, printer.Manager, HPCCViewType.ChangePaperProperties))
            {
                ServiceLocator.AddService<ILiteralStringLocator>(new Texts());
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                // The paper's current limit is captured before the edit, so it can be compared
                // after the round trip.
                int inkLimit = printer.Manager.GetPaperById("PLAIN-PAPER").GlobalInkLimit;
                change.InitializeObject((IViewController)new YesController().GetTransparentProxy(), "PLAIN-PAPER");
                // Null stands for an emptied input field. The save must keep the paper's existing
                // value, so the value read back equals inkLimit.
                change.GlobalInkLimit = null;

                change.SavePaperPropertiesCommand.Execute(null);

                Assert.True(SpinWait.SpinUntil(() => change.SelectStepWizard == HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully || change.IsFailed, TimeSpan.FromSeconds(10)));
                Assert.Equal(HPCCPPSelectChangePaperStepWizard.ChangePaperPropertiesStepSavedSuccessfully, change.SelectStepWizard);
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                Assert.Equal(inkLimit, printer.Manager.GetPaperById("PLAIN-PAPER").GlobalInkLimit);
            }
        }

        [Fact]
        public void CustomPaperIsCreatedFromADonorAndDeleted()
        {
            // The new paper's profiles are copied to the system's color folder, which Mono doesn't have.
            string system = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The created paper's profiles land in spool\drivers\color under the system folder. As
            // the assertions below show, each name gets a second .icc appended.
            string color = system + @"\spool\drivers\color\";
            // madeSpool records whether spool was missing, so the finally block removes only a
            // tree this test created.
            bool madeSpool = !Directory.Exists(system + @"\spool");
            Directory.CreateDirectory(color);
            try
            {
                using (var printer = new Printer())
                using (var papers = new ColorCenterPaperPropertiesVM(printer.Main, HPCCViewType.CreatePaper))
                {
                    ServiceLocator.AddService<ILiteralStringLocator>(new Texts());
                    papers.InitializeObject((IViewController)new YesController().GetTransparentProxy());
                    Assert.True(SpinWait.SpinUntil(() => papers.PapersByCategory.Count > 0 || papers.IsFailed, TimeSpan.FromSeconds(10)));
                    // HW-COATED is selected before the command runs, which makes it the donor. The
                    // command then exposes the create view model as PaperChangePropertiesVM.
                    papers.CurrentSelectedPaperId = "HW-COATED";
                    papers.ShowCreatePaperPresetCommand.Execute(null);
                    ColorCenterChangePaperPropertiesVM create = papers.PaperChangePropertiesVM;
                    create.ProfileNameInputText = "My Coated";

                    create.CreateNewPaperPresetCommand.Execute(null);

                    Assert.True(SpinWait.SpinUntil(() => create.SelectStepWizard == HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully || create.IsFailed, TimeSpan.FromSeconds(10)));
                    Assert.Equal(HPCCPPSelectChangePaperStepWizard.CreatePaperPresetStepPaperCreatedSuccessfully, create.SelectStepWizard);
                    // NewMediaId holds the id the manager gave the new paper. The typed name
                    // becomes its PaperType, and the donor id becomes its OriginalPaperId.
                    HPCCPaper created = printer.Manager.GetPaperById(printer.Manager.NewMediaId);
                    Assert.Equal("My Coated", created.PaperType);
                    Assert.Equal("HW-COATED", created.OriginalPaperId);
                    // Each donor profile is copied byte for byte. The OFF file goes to the plain
                    // name and the FULLPAGE file to the Gloss name.
                    Assert.Equal(File.ReadAllBytes(Path.Combine(printer.Folder, "profiles", "HW-COATED.OFF.icc")), File.ReadAllBytes(color + "Heavyweight Coated.icc.icc"));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(printer.Folder, "profiles", "HW-COATED.FULLPAGE.icc")), File.ReadAllBytes(color + "Heavyweight Coated Gloss.icc.icc"));

                    // Removal is checked twice: in the manager right after the call, and again
                    // after reloading from the printer, so the paper is gone on both sides.
                    Assert.Equal(HPCCError.Success, printer.Run(HPCCPaperServiceType.RemoveSelectedPaper, created.PaperId));
                    Assert.Null(printer.Manager.GetPaperById(created.PaperId));
                    printer.Run(HPCCPaperServiceType.UpdatePapersList);
                    Assert.Null(printer.Manager.GetPaperById(created.PaperId));
                }
            }
            finally
            {
                if (madeSpool)
                {
                    Directory.Delete(system + @"\spool", true);
                }
            }
        }

        [Fact]
        public void ProfileIsExportedToAFileAndRestored()
        {
            using (var printer = new Printer())
            {
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                string exported = Path.Combine(printer.Folder, "exported.icc");
                // CompletePathIccProfile is the export target. The export of HW-COATED writes the
                // bytes of its OFF profile there.
                printer.Manager.CompletePathIccProfile = exported;

                Assert.Equal(HPCCError.Success, printer.Run(HPCCPaperServiceType.ExportIccProfileProperties, "HW-COATED"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(printer.Folder, "profiles", "HW-COATED.OFF.icc")), File.ReadAllBytes(exported));

                // Restoring the off profile removes HW-COATED.OFF.icc from the served folder.
                Assert.Equal(HPCCError.Success, printer.Run(HPCCPaperServiceType.RestoreGlossEnhancerOffProfileProperties, "HW-COATED"));
                Assert.False(File.Exists(Path.Combine(printer.Folder, "profiles", "HW-COATED.OFF.icc")));

                // ProfileName selects the off profile by its name. After the import, the OFF file
                // exists again, holding exactly the exported bytes.
                printer.Manager.ProfileName = "Heavyweight Coated.icc";
                Assert.Equal(HPCCError.Success, printer.Run(HPCCPaperServiceType.ImportIccProfileProperties, "HW-COATED"));
                Assert.Equal(File.ReadAllBytes(exported), File.ReadAllBytes(Path.Combine(printer.Folder, "profiles", "HW-COATED.OFF.icc")));
            }
        }

        [Fact]
        public void PapersAreSynchronizedToTheEncryptedPapersListOnce()
        {
            using (var printer = new Printer())
            using (var synchronize = new ColorCenterSynchronizePapersVM(printer.Main))
            {
                // The handler signals only when ViewType changes while nothing is processing,
                // which marks the end of a run.
                var ended = new AutoResetEvent(false);
                synchronize.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "ViewType" && !synchronize.IsProcessing)
                    {
                        ended.Set();
                    }
                };
                synchronize.InitializeObject(null);
                // InitializeObject may already have set the event, so it is cleared before the
                // first update.
                ended.Reset();

                synchronize.UpdateCommand.Execute(null);

                Assert.True(ended.WaitOne(TimeSpan.FromSeconds(10)));
                Assert.Equal(HPCCViewType.SynchronizePaperPresetsFinishedOk, synchronize.ViewType);
                // Three papers were written. Their names must not appear as plain text in the
                // papers list file, and loading it as EncryptedXml gives them back.
                Assert.Equal(3, synchronize.SynchronizedPapers);
                Assert.Equal(100, synchronize.ProgressPercentage);
                Assert.DoesNotContain("Plain Paper", File.ReadAllText(ConfigurationManager.Instance.PapersConfigFilePath));
                ConfigurationManager.Instance.LoadFromDisk(FormatFile.EncryptedXml);
                ConfigurationPaperInfo written = ConfigurationManager.Instance.ConfigurationPapersToWriteSettings;
                // The written papers keep the printer's order. HW-COATED's default profile is its
                // gloss enhancer off name.
                Assert.Equal(new[] { "PLAIN-PAPER", "HW-COATED", "CLEAR-FILM" }, written.Papers.Select(p => p.Id));
                Assert.Equal("Heavyweight Coated.icc", written.Papers[1].DefaultProfileName);

                // A second update with nothing changed ends in NoNeedUpdate. The AutoResetEvent
                // cleared itself on the first WaitOne, so this wait needs a new signal.
                synchronize.UpdateCommand.Execute(null);

                Assert.True(ended.WaitOne(TimeSpan.FromSeconds(10)));
                Assert.Equal(HPCCViewType.SynchronizePaperPresetsNoNeedUpdate, synchronize.ViewType);
            }
        }

        [Fact]
        public void CalibrationInTheWizardIsFollowedStepByStepToItsEnd()
        {
            using (var printer = new Printer())
            using (var wizard = new ColorCenterWizardVM(new PrinterVM(printer.Device)))
            {
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                var statuses = new List<HPCCProcessStatus>();
                var percentages = new List<int>();
                var finished = new ManualResetEventSlim();
                // With AutoReset off and a 20 ms interval, the timer fires once per Start. The
                // handler restarts it after each status except Finished, so statuses are read one
                // at a time until the end.
                printer.Manager.UpdateColorCenterStatusTimer.AutoReset = false;
                printer.Manager.UpdateColorCenterStatusTimer.Interval = 20;
                printer.Manager.ColorCenterProcessStatusChanged += (sender, e) =>
                {
                    // Status and percentage are captured inside the handler, at the moment of each
                    // change, not after the run.
                    statuses.Add(printer.Manager.ProcessStatus);
                    percentages.Add(printer.Manager.ProgressPercentage);
                    if (printer.Manager.ProcessStatus == HPCCProcessStatus.Finished)
                    {
                        finished.Set();
                    }
                    else
                    {
                        printer.Manager.UpdateColorCenterStatusTimer.Start();
                    }
                };
                // CalibratePaper on HW-COATED opens at step 1. NextCommand then starts the
                // calibration through the manager.
                wizard.InitializeObject(null, HPCCSelectStepWizard.CalibratePaper, "HW-COATED", printer.Device.Model);
                Assert.Equal(HPCCSelectStepWizard.CalibratePaperStep1, wizard.SelectStepWizard);

                wizard.NextCommand.Execute(null);

                Assert.True(finished.Wait(TimeSpan.FromSeconds(10)));
                // The recorded statuses must match the whole sequence exactly, with no status
                // skipped or repeated.
                Assert.Equal(
                    new[] { HPCCProcessStatus.Starting, HPCCProcessStatus.Printing, HPCCProcessStatus.Drying, HPCCProcessStatus.Scanning, HPCCProcessStatus.Calculating, HPCCProcessStatus.Finished },
                    statuses.ToArray());
                Assert.Equal(0, percentages[0]);
                Assert.Equal(100, wizard.ProgressPercentage);
                Assert.Equal(HPCCSelectStepWizard.CalibratePaperFinishedSuccessfully, wizard.SelectStepWizard);
                // The paper was Recommended before the run, as the first test reads it, and is Ok
                // after calibration.
                Assert.Equal(HPCCCalibrationType.Ok, printer.Manager.GetPaperById("HW-COATED").CalibrationType);
            }
        }

        [Fact]
        public void ExportOfAMissingProfileIsReportedToTheWizard()
        {
            using (var printer = new Printer())
            using (var wizard = new ColorCenterWizardVM(new PrinterVM(printer.Device)))
            {
                printer.Run(HPCCPaperServiceType.UpdatePapersList);
                var ended = new ManualResetEventSlim();
                // The handler ignores the property name and checks the step on every change, so
                // either end state sets the event.
                wizard.PropertyChanged += (sender, e) =>
                {
                    if (wizard.SelectStepWizard == HPCCSelectStepWizard.ExportIccProfileFailed || wizard.SelectStepWizard == HPCCSelectStepWizard.ExportIccProfileFinishedSuccessfully)
                    {
                        ended.Set();
                    }
                };
                // Deleting the served OFF file leaves the printer without the profile the export
                // asks for.
                File.Delete(Path.Combine(printer.Folder, "profiles", "PLAIN-PAPER.OFF.icc"));
                wizard.InitializeObject(null, HPCCSelectStepWizard.ExportIccProfilePropertiesSelectGlossEnhancer, "PLAIN-PAPER", printer.Device.Model);
                Assert.Equal(HPCCSelectStepWizard.ExportIccProfilePropertiesChoosePath, wizard.SelectStepWizard);
                wizard.IccProfilePath = Path.Combine(printer.Folder, "plain.icc");

                wizard.NextCommand.Execute(null);

                Assert.True(ended.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(HPCCSelectStepWizard.ExportIccProfileFailed, wizard.SelectStepWizard);
                Assert.Equal(HPCCError.ProfileDoesNotExist, wizard.LastError);
                // A failed export must leave no file at the chosen path.
                Assert.False(File.Exists(wizard.IccProfilePath));
            }
        }
    }
}
