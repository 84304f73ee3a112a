using System;
using System.IO;
using System.Threading;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Session;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using SolutionsServer;
using Xunit;

namespace ProactiveServices.Tests
{
    /// <summary>
    /// Issue 5: an update fetches the catalogue from the solutions server (the stand-in, at the
    /// cache's server URL), stores the new solutions and deletes the obsolete ones. The application
    /// is registered behind the publisher check (see TestSupport.NewApplication).
    /// </summary>
    public class UpdateTests
    {
        private const string Rule = "<Atom type=\"any\"><Rel>exists</Rel><Var><Source>XmlFile</Source><Location>file:///none.xml</Location><Xpath>/a</Xpath></Var></Atom>";

        private static void Update(AutomatedSupportManager manager, string application)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            EventHandler<UpdateSolutionsCompletedEventArgs> handler = (sender, e) => done.Set();
            manager.UpdateSolutionsCompleted += handler;
            manager.UpdateSolutionsAsync(new Host(), application, new DevicesCollection(), true);
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
            manager.UpdateSolutionsCompleted -= handler;
        }

        private static string Publish(string folder, string id)
        {
            string file = Path.Combine(folder, id + ".xml");
            File.WriteAllText(file, TestSupport.Sign(TestSupport.SolutionXml(id, Rule, TestSupport.Action("Wait", "WaitLength", "1")), TestSupport.Key));
            return file;
        }

        [Fact]
        public void UpdateAddsTheNewSolutionAndRemovesTheOneTheCatalogueNoLongerLists()
        {
            AutomatedSupportManager manager = new AutomatedSupportManager();
            string directory;
            string application = TestSupport.NewApplication(manager, out directory);
            string suffix = application.Substring(4);
            string old = "OLD" + suffix, fresh = "NEW" + suffix;
            string folder = Directory.CreateDirectory(Path.Combine(directory, "server")).FullName;
            string oldFile = Publish(folder, old);
            using (PreemptiveServerStandIn server = new PreemptiveServerStandIn(folder))
            {
                server.Start(0);
                TestSupport.CacheCall("SetPesUrl", server.Url);
                try
                {
                    Update(manager, application);
                    Assert.True(new SolutionsManager(application).GetSolutionsInCache("NONE").ContainsKey(old));

                    File.Delete(oldFile);
                    Publish(folder, fresh);
                    Update(manager, application);
                }
                finally
                {
                    TestSupport.CacheCall("RemovePesUrl");
                }
            }

            SolutionsDictionary cached = new SolutionsManager(application).GetSolutionsInCache("NONE");
            Assert.True(cached.ContainsKey(fresh));
            Assert.False(cached.ContainsKey(old));
        }
    }
}
