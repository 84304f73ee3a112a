using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;
using Com.Hp.Evraria.Lfp.Pu.Axl.Config;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry;
using IXVEVO.ProactiveServices.Session;
using IXVEVO.ProactiveServices.Solutions;
using SolutionsServer;
using Xunit;

namespace Axl.Tests
{
    /// <summary>
    /// Issue 5: the utility joined to the proactive support library. The registration checks the
    /// strong name and publisher certificate of the utility's assembly, which this build does not
    /// have, so the check refuses it; the other tests begin behind it: they write the utility in the
    /// library's registry of applications as the registration would (same name, id, handler class
    /// and assembly) and put solutions, signed with the tests' own key, in its cache.
    /// </summary>
    public class RadarTests
    {
        private static readonly RSA Key = RSA.Create();
        private static readonly string Application = ConfigurationManager.ApplicationName;

        static RadarTests()
        {
            // A check or an accept sets the folder variables, WINDOWSFOLDER from windir, which Mono lacks.
            if (Environment.GetEnvironmentVariable("windir") == null)
            {
                Environment.SetEnvironmentVariable("windir", Path.GetTempPath());
            }

            FuturamaConfiguration.CurrentCulture = new CultureInfo("en-US");
            Type data = typeof(BELNERELManager).Assembly.GetType("Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA.RHADataSingleton");
            string id = (string)data.GetProperty("ApplicationId").GetValue(null);
            bool isRegistered, isUuidRegistered;
            RegistryOfApplications.Register(Application, id, "Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA.RHAImplementation", typeof(BELNERELManager).Assembly.FullName, out isRegistered, out isUuidRegistered);
            if (!isRegistered)
            {
                using (AutomatedSupportManager manager = new AutomatedSupportManager())
                {
                    manager.GetPrescriptionsInbox(Application).InitializeInbox();
                }

                new SolutionsManager(Application).InitializeCache();
            }

            CacheCall("SetPublicKey", Key.ToXmlString(false));
        }

        private static void CacheCall(string method, params object[] arguments)
        {
            Type cache = typeof(SolutionsManager).Assembly.GetType("IXVEVO.ProactiveServices.Solutions.Cache.SolutionsCache");
            cache.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, arguments);
        }

        /// <summary>A signed solution for no device whose action copies one file to another.</summary>
        private static string Solution(string id, string source, string destination)
        {
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml("<XSD id=\"" + id + "\" collectionID=\"C-" + id + "\" solutionDate=\"20240101\" schemaVersion=\"2.0\">" +
                "<XMD><Severity>Critical</Severity><Languages/><Models><Value>NONE</Value></Models><Products/><OperatingSystems/><Targets/></XMD>" +
                "<XRD><Atom type=\"any\"><Rel>exists</Rel><Var><Source>XmlFile</Source><Location>" + new Uri(source).AbsoluteUri + "</Location><Xpath>/a</Xpath></Var></Atom></XRD>" +
                "<XID><Title>Title " + id + "</Title><Summary>Summary</Summary><Paragraph><Head>Head</Head><Body>Body</Body></Paragraph></XID>" +
                "<XAD><onComplete><Value>NONE</Value></onComplete><Action status=\"\"><Type>CopyFile</Type>" +
                "<Parameter><Name>Source</Name><Value>" + new Uri(source).AbsoluteUri + "</Value></Parameter>" +
                "<Parameter><Name>Destination</Name><Value>" + new Uri(destination).AbsoluteUri + "</Value></Parameter></Action></XAD></XSD>");
            SignedXml signed = new SignedXml(document) { SigningKey = Key };
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.KeyInfo.AddClause(new RSAKeyValue(Key));
            signed.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signed.GetXml(), true));
            return document.OuterXml;
        }

        /// <summary>A solution in the cache, prescribed for no device; gives its id.</summary>
        private static string Prescribe(out string destination)
        {
            string id = "RADAR" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), id)).FullName;
            string source = Path.Combine(folder, "fix.xml");
            File.WriteAllText(source, "<a>fix</a>");
            destination = Path.Combine(folder, "copied.xml");
            CacheCall("Set", "Windows 7", "en", "NONE", Application, id, "C-" + id, Solution(id, source, destination));
            using (AutomatedSupportManager manager = new AutomatedSupportManager())
            {
                manager.GetPrescriptionsInbox(Application).AddPrescription(id, null, null);
            }

            return id;
        }

        /// <summary>Set when the view model raises the property with the value true, as its window would see it.</summary>
        private static ManualResetEvent RaisedTrue(INotifyPropertyChanged viewModel, string property)
        {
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

        [Fact]
        public void RegistrationOfTheUnsignedUtilityIsRefusedByThePublisherCheck()
        {
            Assert.Equal(BELNERELError.Error, BELNERELManager.RegisterApplication());
        }

        [Fact]
        public void RecommendationShowsThePrescriptionAndDecliningDisablesIt()
        {
            string destination;
            string id = Prescribe(out destination);

            var recommendation = new ProactiveSupportRecommendationInfoVM(null, id);
            Assert.True(recommendation.Urgent);
            Assert.True(recommendation.Action);
            Assert.Equal("Head", Assert.Single(recommendation.RecommendationInfo).Head);

            recommendation.DeclineRecommendationCommand.Execute(null);
            Assert.Contains(new BELNERELManager().DisabledPrescriptions, p => p.SolutionId == id);
        }

        [Fact]
        public void DeclinedRecommendationTickedAndAppliedIsEnabledAgain()
        {
            string destination;
            string id = Prescribe(out destination);
            Assert.Equal(BELNERELError.Success, new BELNERELManager().EnablePrescription(id, false));

            var declined = new ProactiveSupportDeclinedRecommendationsVM();
            foreach (var item in declined.DeclinedRecommendationsList)
            {
                item.Enabled = item.Identifier == id;
            }

            declined.ApplyDeclinedRecommendationsChanges.Execute(null);

            Assert.DoesNotContain(new BELNERELManager().DisabledPrescriptions, p => p.SolutionId == id);
        }

        [Fact]
        public void ApplyingTheSolutionRunsItsActionsToCompletion()
        {
            string destination;
            string id = Prescribe(out destination);

            var apply = new ProactiveSupportApplySolutionVM(id);
            ManualResetEvent completed = RaisedTrue(apply, "IsCompleted");
            apply.InitializeObject(null);

            Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.False(apply.IsFailed);
            Assert.Equal("<a>fix</a>", File.ReadAllText(destination));
        }

        [Fact]
        public void UpdateFromTheServerStandInCachesTheNewSolution()
        {
            string id = "RADAR" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), id)).FullName;
            File.WriteAllText(Path.Combine(folder, id + ".xml"), Solution(id, Path.Combine(folder, "none.xml"), Path.Combine(folder, "copied.xml")));
            var update = new ProactiveSupportDownloadRulesVM();
            ManualResetEvent finished = RaisedTrue(update, "IsFinished");
            using (PreemptiveServerStandIn server = new PreemptiveServerStandIn(folder))
            {
                server.Start(0);
                CacheCall("SetPesUrl", server.Url);
                try
                {
                    update.InitializeObject(null);
                    Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)));
                }
                finally
                {
                    CacheCall("RemovePesUrl");
                }
            }

            Assert.False(update.Failed);
            Assert.True(new SolutionsManager(Application).GetSolutionsInCache("NONE").ContainsKey(id));
        }
    }
}
