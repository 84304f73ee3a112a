/*
 * These tests check that configurator subclasses keep their settings in an XML configuration file,
 * and that they fall back to built-in defaults when no file has been loaded. Every check loads a
 * fresh instance through Load<T> after an earlier instance has written the file, so each value
 * asserted was read back from disk. All instances in one test share the same configuration name,
 * and therefore the same directory. Dispose removes that directory once the test ends.
 */
using System;
using System.IO;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Business;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Nfib.PrinterUtilityUUID;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Sender;
using Xunit;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Tests
{
    public class ConfiguratorTests : IDisposable
    {
        /// <summary>
        /// The 32-digit GUID makes the configuration name, and so its directory, unique to each
        /// test instance, so one test never reads a file that another test wrote.
        /// </summary>
        private readonly string name = "Tests " + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // MakeConfigPath may return backslashes, so they are swapped for the platform
            // separator; otherwise Directory.Exists could miss the directory on systems that use
            // another separator.
            string dir = NFiboConfigurator.MakeConfigPath(this.name).Replace('\\', Path.DirectorySeparatorChar);
            // The delete is recursive and runs only when a load created the directory;
            // DefaultsApplyWhileTheFileIsMissing never loads, so no directory exists for it.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        private T Load<T>() where T : NFiboConfigurator, new()
        {
            var configurator = new T();
            // The name, format and helper type are identical on every call, so consecutive
            // instances resolve to the same file.
            configurator.LoadConfiguration(this.name, FiboFormatFile.Xml, FiboHelperConfigurationType.LEDM);
            return configurator;
        }

        [Fact]
        public void BusinessAndUuidSettingsAreKeptInTheFile()
        {
            // The first load creates ncipcfg.xml with a new UUID; later instances read it.
            Load<NFiboBusinessConfigurator>();
            // This is the second instance, so IsXmlLoaded can only be true because the file
            // written by the first load was found and parsed.
            var business = Load<NFiboBusinessConfigurator>();
            Assert.True(business.IsXmlLoaded);
            business.SetStringConfigValue("business_size", "small");
            business.SetStringConfigValue("business_region", "emea");

            // The setters above are followed by no explicit save, so this instance sees the new
            // values only if SetStringConfigValue persisted them.
            var again = Load<NFiboBusinessConfigurator>();
            Assert.Equal("small", again.GetStringConfigValue("business_size"));
            Assert.Equal("emea", again.GetStringConfigValue("business_region"));

            // The UUID configurator reads the same file; two separate loads returning one
            // non-empty value show the UUID is stored, not regenerated on each load.
            string uuid = Load<NFiboUUIDConfigurator>().GetStringConfigValue("PrinterUtilityUUID");
            Assert.False(string.IsNullOrEmpty(uuid));
            Assert.Equal(uuid, Load<NFiboUUIDConfigurator>().GetStringConfigValue("PrinterUtilityUUID"));
        }

        [Fact]
        public void SchedulerEntriesAreNotDoubledWhenAnOlderFileIsUpgraded()
        {
            // A 2.0 file whose scheduler section is current: the upgrade rewrites it from the
            // settings read.
            Load<NFiboSchedulerConfigurator>();
            string file = Path.Combine(NFiboConfigurator.MakeConfigPath(this.name), "ncipcfg.xml").Replace('\\', Path.DirectorySeparatorChar);
            string text = File.ReadAllText(file).Replace("2.1.0.0", "2.0.0.0");
            int scheduler = text.IndexOf("<Scheduler>", StringComparison.Ordinal);
            // Only the text from the first <Scheduler> onward has <version>1</version> changed to
            // 2, so the scheduler section claims to be current while the version markers before it
            // stay as they were.
            File.WriteAllText(file, text.Substring(0, scheduler) + text.Substring(scheduler).Replace("<version>1</version>", "<version>2</version>"));

            var lapses = Load<NFiboSchedulerConfigurator>().GetConfigCollection("Lapses", "lapse");

            // Exactly these two keys, in this order, must remain; repeated entries would show the
            // upgrade merging the settings it read with a second copy.
            Assert.Equal(new[] { "Main", "Error" }, lapses.Keys);
            Assert.Equal("10080", lapses["Main"]);
        }

        [Fact]
        public void SenderHeadersAreNotDoubledWhenTheSettingsAreSavedAgain()
        {
            // The second instance reads the file and writes it back; the third reads that.
            Load<NFiboSenderConfigurator>();
            // SerializeXml writes back what this second instance read, and the third load then
            // reads that rewritten file.
            Load<NFiboSenderConfigurator>().SerializeXml();

            var headers = Load<NFiboSenderConfigurator>().GetConfigCollection("Headers", "header");

            // A count above five would mean that rewriting the file added another copy of headers
            // that were already there.
            Assert.Equal(5, headers.Count);
            Assert.Equal("no-cache", headers["Cache-Control"]);
        }

        [Fact]
        public void DefaultsApplyWhileTheFileIsMissing()
        {
            // No LoadConfiguration call is made, so there is no file; the getter returns the
            // built-in "none", and the setter changes the value held in memory.
            var business = new NFiboBusinessConfigurator();
            Assert.False(business.IsXmlLoaded);
            Assert.Equal("none", business.GetStringConfigValue("business_type"));
            business.SetStringConfigValue("business_type", "print shop");
            Assert.Equal("print shop", business.GetStringConfigValue("business_type"));
        }
    }
}
