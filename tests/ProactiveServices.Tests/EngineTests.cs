/*
 * Tests the proactive services engine end to end: each test registers a fresh application, caches
 * one signed solution whose rule reads a data.xml it writes, runs an asynchronous check, and for
 * the accept tests then accepts the prescribed solution. Check and Accept turn the manager's
 * event-based asynchronous calls into blocking ones by waiting on a ManualResetEvent that the
 * completion handler sets. The data state decides whether the rule holds, and the actions XML
 * decides what the accept runs and which error or output it yields.
 */
using System;
using System.IO;
using System.Threading;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Session;
using Xunit;

namespace ProactiveServices.Tests
{
    /// <summary>A check evaluates the rules of the cached solutions; accepting a prescription runs its actions.</summary>
    public class EngineTests
    {
        /// <summary>
        /// Bounds each wait for a CheckCompleted or AcceptPrescriptionCompleted event; a run that
        /// never completes fails the Assert.True instead of hanging the test.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        static EngineTests()
        {
            // The check and the accept set the folder variables, WINDOWSFOLDER from windir, which
            // Mono does not have.
            if (Environment.GetEnvironmentVariable("windir") == null)
            {
                Environment.SetEnvironmentVariable("windir", Path.GetTempPath());
            }
        }

        /// <summary>Caches a solution whose rule holds when data.xml says "error", and writes data.xml.</summary>
        private static string Prepare(AutomatedSupportManager manager, string id, string state, string actions, out string directory)
        {
            string application = TestSupport.NewApplication(manager, out directory);
            string data = Path.Combine(directory, "data.xml");
            File.WriteAllText(data, "<status><state>" + state + "</state></status>");
            TestSupport.Cache(application, id, TestSupport.SolutionXml(id, TestSupport.XmlFileRule(data, "/status/state", "error"), actions));
            return application;
        }

        private static CheckCompletedEventArgs Check(AutomatedSupportManager manager, string application)
        {
            CheckCompletedEventArgs completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler stores the arguments before setting the event, so once WaitOne returns
            // true, completed is already assigned.
            manager.CheckCompleted += (sender, e) => { completed = e; done.Set(); };
            manager.CheckAsync(new Host(), application, new DevicesCollection(), "computer", false);
            Assert.True(done.WaitOne(Timeout));
            return completed;
        }

        private static AcceptPrescriptionCompletedEventArgs Accept(AutomatedSupportManager manager, string application, string id)
        {
            AcceptPrescriptionCompletedEventArgs completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Accept subscribes a new handler on each call, so every accept test uses a fresh
            // manager.
            manager.AcceptPrescriptionCompleted += (sender, e) => { completed = e; done.Set(); };
            manager.AcceptPrescriptionAsync(new Host(), application, id, null);
            Assert.True(done.WaitOne(Timeout));
            return completed;
        }

        /// <summary>
        /// "error" equals the rule's value and is prescribed; "ok" does not, so the check completes
        /// without error but leaves CHK out of the inbox.
        /// </summary>
        [Theory]
        [InlineData("error", true)]
        [InlineData("ok", false)]
        public void CheckPrescribesTheSolutionWhoseRuleTheDataMeets(string state, bool prescribed)
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string application = Prepare(manager, "CHK", state, TestSupport.Action("Wait", "WaitLength", "1"), out directory);

            CheckCompletedEventArgs completed = Check(manager, application);

            Assert.Null(completed.Error);
            Assert.Equal(prescribed, completed.Inbox.PrescribedSolutions().Contains("CHK"));
        }

        [Fact]
        public void CheckMatchesAPatternWithAnUppercaseEscapeClass()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string application = TestSupport.NewApplication(manager, out directory);
            string data = Path.Combine(directory, "data.xml");
            File.WriteAllText(data, "<status><state>Error42</state></status>");
            // Turns the equal relation into a regular-expression match; "Error42" matches because
            // \D+ takes "Error" and \d+ takes "42" up to the end anchor.
            string rule = TestSupport.XmlFileRule(data, "/status/state", @"^\D+\d+$").Replace("<Rel>equal</Rel>", "<Rel>matches</Rel>");
            TestSupport.Cache(application, "RGX", TestSupport.SolutionXml("RGX", rule, TestSupport.Action("Wait", "WaitLength", "1")));

            CheckCompletedEventArgs completed = Check(manager, application);

            Assert.Null(completed.Error);
            Assert.True(completed.Inbox.PrescribedSolutions().Contains("RGX"));
        }

        [Fact]
        public void AcceptProgressThroughASwitchCaseEndsAtAHundred()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string wait = TestSupport.Action("Wait", "WaitLength", "1");
            // The Switch has a single case marked default, so with SWPCHOICE unset it still runs
            // its two Wait actions; the test checks that the progress reported across them peaks
            // at exactly 100.
            string application = Prepare(manager, "SWP", "error", "<Switch control=\"SWPCHOICE\"><Case value=\"a\" default=\"true\">" + wait + wait + "</Case></Switch>", out directory);
            // Like every accept test here, the check runs first so that SWP is prescribed before
            // it is accepted.
            Check(manager, application);
            int highest = 0;
            // The handler must be attached before Accept starts so that no progress report is
            // missed; highest keeps the maximum, not the last value.
            manager.AcceptPrescriptionProgressChanged += (sender, e) => highest = Math.Max(highest, e.ProgressPercentage);

            AcceptPrescriptionCompletedEventArgs completed = Accept(manager, application, "SWP");

            Assert.Null(completed.Error);
            Assert.Equal(100, highest);
        }

        [Fact]
        public void AcceptReportsTheErrorOfAnActionWithoutItsRequiredParameter()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            // CopyFile is given only a Source, with no Destination, so the accept must fail with
            // ParameterMissingException.
            string application = Prepare(manager, "MISS", "error", TestSupport.Action("CopyFile", "Source", "file:///tmp/a.txt"), out directory);
            Check(manager, application);

            AcceptPrescriptionCompletedEventArgs completed = Accept(manager, application, "MISS");

            Assert.IsType<ParameterMissingException>(completed.Error);
            Assert.ThrowsAny<Exception>(() => completed.Result);
            // A failed action leaves the solution enabled for the application.
            Assert.False(manager.DisabledSolutions(application).Contains("MISS"));
        }

        [Fact]
        public void AcceptWritesAPayloadWithItsLiteralAmpersands()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            // A GUID in "N" form gives the output file a unique name, so repeated runs do not read
            // an older file.
            string output = Path.Combine(Path.GetTempPath(), "payload" + Guid.NewGuid().ToString("N") + ".txt");
            // The Source value is CDATA marked ascii, so its ampersands reach the file unescaped;
            // the test expects the exact text "R&D && more &" back.
            string actions = "<Action status=\"\"><Type>CopyFile</Type>" +
                "<Parameter><Name>Source</Name><Value ascii=\"true\"><![CDATA[R&D && more &]]></Value></Parameter>" +
                "<Parameter><Name>Destination</Name><Value>" + new Uri(output).AbsoluteUri + "</Value></Parameter></Action>";
            string application = Prepare(manager, "PAY", "error", actions, out directory);
            Check(manager, application);

            AcceptPrescriptionCompletedEventArgs completed = Accept(manager, application, "PAY");

            Assert.Null(completed.Error);
            Assert.Equal("R&D && more &", File.ReadAllText(output));
            File.Delete(output);
        }
    }
}
