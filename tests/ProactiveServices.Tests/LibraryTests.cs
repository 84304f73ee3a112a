/*
 * These tests exercise the proactive services library. They cover the refusal of a solution signed
 * with a key other than the cached public key, adding, finding and removing prescriptions in the
 * inbox, and the inbox lock being released after a failed write. They also drive internal members
 * through reflection: the cache index parser and the rendering of a public-key request under a
 * non-Gregorian culture. A small DataFileAddingParser subclass checks how entries are appended.
 * Each test registers its own application through TestSupport.NewApplication, so inbox and cache
 * state are not shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using IXVEVO.ProactiveServices.Ccl.DataFile;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Session;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.Cache;
using Xunit;

namespace ProactiveServices.Tests
{
    /// <summary>A solution signed with another key refused, the prescriptions inbox.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// The rule only has to be well formed, so that the solution parses as far as its signature
        /// check.
        /// </summary>
        private const string Rule = "<Atom type=\"any\"><Rel>exists</Rel><Var><Source>XmlFile</Source><Location>file:///none.xml</Location><Xpath>/a</Xpath></Var></Atom>";

        [Fact]
        public void RefusesASolutionSignedWithAnotherKey()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            // NewApplication also stores the public half of TestSupport.Key in the cache;
            // solutions are verified against that key.
            string application = TestSupport.NewApplication(manager, out directory);
            string file = Path.Combine(directory, "solution.xml");
            // A freshly created key differs from TestSupport.Key. The signature matches the key
            // embedded in its own KeyInfo but not the cached public key, and that mismatch is what
            // the load must reject.
            using (System.Security.Cryptography.RSA otherKey = System.Security.Cryptography.RSA.Create())
            {
                File.WriteAllText(file, TestSupport.Sign(TestSupport.SolutionXml("S2", Rule, TestSupport.Action("Wait", "WaitLength", "1")), otherKey));
            }

            Assert.Throws<BadSignatureException>(() => new SolutionsManager(application).LoadSolutionFromFile(file));
        }

        [Fact]
        public void PrescriptionsInboxAddsFindsByDeviceAndRemoves()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string application = TestSupport.NewApplication(manager, out directory);
            Device printer = new Device { Id = "SN-1", IdType = DeviceIdType.SerialNumber, DeviceModel = "Model T", FriendlyName = "Printer 1" };
            Device other = new Device { Id = "SN-2", IdType = DeviceIdType.SerialNumber, DeviceModel = "Model T", FriendlyName = "Printer 2" };
            PrescriptionsInbox inbox = manager.GetPrescriptionsInbox(application);

            inbox.AddPrescription("S1", printer, null);
            inbox.AddPrescription("S2", other, null);

            PrescriptionsCollection found = inbox.Prescriptions(new NormalizedDeviceId(printer).Id);
            Assert.Single(found);
            Assert.Equal("S1", found[0].SolutionId);
            Assert.Equal("sn-1", found[0].Device.Id);

            // Removal is keyed by solution and normalized device id, so only printer's
            // prescription disappears while other's stays.
            inbox.RemovePrescription("S1", new NormalizedDeviceId(printer).Id);
            Assert.Empty(inbox.Prescriptions(new NormalizedDeviceId(printer).Id));
            Assert.Single(inbox.Prescriptions(new NormalizedDeviceId(other).Id));
        }

        [Fact]
        public void PrescriptionsInboxRemovesASolutionForEveryDeviceAndModelWhenNoneIsGiven()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string application = TestSupport.NewApplication(manager, out directory);
            PrescriptionsInbox inbox = manager.GetPrescriptionsInbox(application);
            // One solution is prescribed for three devices spread over two models, Model T twice
            // and Model U once.
            inbox.AddPrescription("S1", new Device { Id = "SN-1", IdType = DeviceIdType.SerialNumber, DeviceModel = "Model T", FriendlyName = "Printer 1" }, null);
            inbox.AddPrescription("S1", new Device { Id = "SN-2", IdType = DeviceIdType.SerialNumber, DeviceModel = "Model T", FriendlyName = "Printer 2" }, null);
            inbox.AddPrescription("S1", new Device { Id = "SN-3", IdType = DeviceIdType.SerialNumber, DeviceModel = "Model U", FriendlyName = "Printer 3" }, null);

            // A null device id removes the solution from every device and every model, which is
            // why nothing is left under S1 across both models.
            inbox.RemovePrescription("S1", null);

            Assert.Empty(inbox.PrescriptionsBySolutionId("S1"));
        }

        [Fact]
        public void PrescriptionsInboxReleasesItsLockWhenAnAddFails()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string application = TestSupport.NewApplication(manager, out directory);
            PrescriptionsInbox inbox = manager.GetPrescriptionsInbox(application);
            // A directory where the model's inbox file goes makes writing it fail.
            Directory.CreateDirectory(Path.Combine(new DataFilePath().Append("soldeno." + application, true), "model_x"));

            // ThrowsAny accepts any exception type, because the test is about the lock that
            // follows the failure, not about which I/O error is raised.
            Assert.ThrowsAny<Exception>(() => inbox.AddPrescription("S1", new Device { Id = "SN-1", IdType = DeviceIdType.SerialNumber, DeviceModel = "Model X", FriendlyName = "Printer 1" }, null));

            // The lock is taken from another thread, which waits forever if it was kept.
            Assert.True(Task.Run(() => inbox.PrescribedSolutions()).Wait(TimeSpan.FromSeconds(5)));
            // This runs only when the wait above succeeded, because a failed Assert.True throws
            // before this line.
            inbox.FinalizeInbox();
        }

        [Fact]
        public void CacheIndexQueryReadsEntriesWithAnEmptyField()
        {
            // The parser is internal, so it is looked up by full name, and Activator's nonPublic
            // flag allows its non-public constructor to be used.
            Type parserType = typeof(SolutionsManager).Assembly.GetType("IXVEVO.ProactiveServices.Solutions.Cache.CacheIndexQueryParser");
            object parser = Activator.CreateInstance(parserType, true);
            // Conditions is a non-public instance property; the App = A condition it gains filters
            // the entries read from the index.
            ConditionsCollection conditions = (ConditionsCollection)parserType.GetProperty("Conditions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parser);
            conditions.Add(new Condition { Name = "App", Value = "A" });
            // S1 has empty Loc and CID elements and App A, S2 has App B, and S3 has App A; the
            // expected result {S1, S3} means S2 is dropped by the condition and S1 is kept despite
            // its empty fields.
            string index = "<CI><CE><OS>W</OS><Loc /><PM>m</PM><App>A</App><SID>S1</SID><CID /></CE>" +
                "<CE><OS>W</OS><Loc>en</Loc><PM>m</PM><App>B</App><SID>S2</SID><CID>C2</CID></CE>" +
                "<CE><OS>W</OS><Loc>en</Loc><PM>m</PM><App>A</App><SID>S3</SID><CID>C3</CID></CE></CI>";

            IEnumerable<SolutionInCache> found = (IEnumerable<SolutionInCache>)parserType.GetMethod("GetSolutions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(parser, new object[] { index });

            Assert.Equal(new[] { "S1", "S3" }, found.Select(solution => solution.SolutionId));
        }

        [Fact]
        public void RequestTimeStampIsOnTheGregorianCalendarWhateverTheCulture()
        {
            Type requestType = typeof(SolutionsManager).Assembly.GetType("IXVEVO.ProactiveServices.Solutions.PES.RequestPublicKey");
            object request = Activator.CreateInstance(requestType, true);
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // The default calendar of this culture counts years from another era.
                CultureInfo.CurrentCulture = new CultureInfo("th-TH");
                // Render runs while th-TH is the current culture, so any date formatting that
                // depends on the current culture would pick up that culture's calendar.
                requestType.GetMethod("Render", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(request, null);
            }
            finally
            {
                // The culture is restored in finally even when Render throws, so later tests,
                // which run one at a time because of the assembly attribute in TestSupport, keep
                // the original culture.
                CultureInfo.CurrentCulture = culture;
            }
            XmlDocument rendered = new XmlDocument();
            rendered.LoadXml((string)requestType.GetProperty("RenderedRequest", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(request));

            string stamp = rendered.SelectSingleNode("//TimeStamp").InnerText;
            // The stamp is parsed with the invariant (Gregorian) culture and a literal "+0000"
            // suffix; a year from another era would either fail to parse or land far outside the
            // 10-minute window.
            Assert.True(Math.Abs((DateTime.UtcNow - DateTime.ParseExact(stamp, "yyyyMMddHHmmss+0000", CultureInfo.InvariantCulture)).TotalMinutes) < 10, stamp);
        }

        [Fact]
        public void DataFileAddingParserClosesEmptyElementsAndAddsToAnEmptyRoot()
        {
            // The self-closing <V/> comes back as "<V />", and the new E entry is added just
            // before the root closes.
            Assert.Equal("<R><E><V /></E><E>new</E></R>", new AddingParser().GetParsedContent("<R><E><V/></E></R>"));
            // An empty root written as <R/> is expanded so that it can hold the new entry.
            Assert.Equal("<R><E>new</E></R>", new AddingParser().GetParsedContent("<R/>"));
        }

        /// <summary>Adds an "E" entry at the end of an "R" data file.</summary>
        private class AddingParser : DataFileAddingParser
        {
            /// <summary>
            /// "R" is passed to the base constructor as the name of the data file's root element.
            /// </summary>
            internal AddingParser() : base("R") { }

            /// <summary>
            /// Attributes are ignored, because these entries carry none.
            /// </summary>
            protected override void ParseElementAttribute(XmlTextReader reader) { }

            protected override void WriteNewElement(XmlTextWriter writer)
            {
                writer.WriteElementString("E", "new");
                // The base method is still called after E is written; the expected outputs above
                // show it adds nothing further here.
                base.WriteNewElement(writer);
            }
        }
    }
}
