/*
 * Builds usage content for test printers with the Capsule helper and checks which product fields
 * survive anonymisation. It also calls NFiboScheduler's handler directly, which checks that
 * content the scheduler cannot send is saved in its configuration folder, one file per printer.
 * Each test instance gives the scheduler a name with a fresh GUID, and Dispose removes that name's
 * configuration folder.
 */
using System;
using System.IO;
using System.Xml;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Helper;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;
using Xunit;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Tests
{
    /// <summary>
    /// A printer's usage content, made and anonymised as the utility's LEDM device does it; the
    /// LEDM configuration is the built-in one (the configuration server is asked through WCF,
    /// which fails here before any connection).
    /// </summary>
    public class UsageContentTests : IDisposable
    {
        /// <summary>
        /// A small ProductConfigDyn tree; the tests expect MakeAndModel kept, SerialNumber replaced
        /// by its hash, and UUID and CompanyName removed.
        /// </summary>
        private const string ProductConfig =
            "<prdcfgdyn2:ProductConfigDyn xmlns:prdcfgdyn2=\"urn:p2\" xmlns:prdcfgdyn=\"urn:p\" xmlns:dd=\"urn:dd\">" +
            "<prdcfgdyn:ProductInformation><dd:MakeAndModel>Model 1</dd:MakeAndModel><dd:SerialNumber>SN42</dd:SerialNumber>" +
            "<dd:UUID>uuid-1</dd:UUID><dd:CompanyName>Acme</dd:CompanyName></prdcfgdyn:ProductInformation>" +
            "</prdcfgdyn2:ProductConfigDyn>";

        /// <summary>
        /// A new GUID for each test instance keeps the saved files of different tests in different
        /// folders.
        /// </summary>
        private readonly string name = "Tests " + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // MakeConfigPath separates with backslashes; replacing them lets the folder be found
            // where the separator is a slash.
            string dir = NFiboConfigurator.MakeConfigPath(this.name).Replace('\\', Path.DirectorySeparatorChar);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void ConfiguredFieldsAreHashedAndRemoved()
        {
            // Only the ProductConfigDyn source produces content, so the result is that one
            // anonymised tree.
            string content = new Printer("p1").MakeFiboContent();

            Assert.Contains("<dd:MakeAndModel>Model 1</dd:MakeAndModel>", content);
            // The expected hash comes from the same ConvertToSHAHash, so this checks that the
            // serial is hashed, not what the hash is.
            Assert.Contains("<dd:SerialNumber>" + NFiboSecureAlgorithms.ConvertToSHAHash("SN42") + "</dd:SerialNumber>", content);
            Assert.DoesNotContain("uuid-1", content);
            Assert.DoesNotContain("Acme", content);
        }

        [Fact]
        public void TheBuiltInConfigurationSchedulesTheSendAndTheContentIsSavedWhenItFails()
        {
            var printer = new Printer("p2");
            using (var scheduler = new Scheduler(this.name))
            {
                // The printer's tasks go to the built-in configuration's destinations; the send
                // goes through WCF, whose channel factory Mono lacks: it fails unsent.
                scheduler.Register(printer, DateTime.Now);
                // Calling the handler directly runs the registered tasks now instead of at their
                // scheduled time.
                scheduler.Fire();
            }

            // The file name ends with the printer's identifier: p2 gives cipp2.xml, as p4 gives
            // cipp4.xml below.
            string saved = Path.Combine(NFiboConfigurator.MakeConfigPath(this.name), "cipp2.xml").Replace('\\', Path.DirectorySeparatorChar);
            // Nothing in the test sets printer.Content, so it was filled during Fire, and the
            // saved file must hold exactly that text.
            Assert.Equal(printer.Content, File.ReadAllText(saved));
            Assert.DoesNotContain("uuid-1", printer.Content);
        }

        [Fact]
        public void AnUnregisteredPrintersTasksDoNotStopThoseOfTheOthers()
        {
            var gone = new Printer("p3");
            var printer = new Printer("p4");
            using (var scheduler = new Scheduler(this.name))
            {
                scheduler.Register(gone, DateTime.Now);
                scheduler.Register(printer, DateTime.Now);
                // Only the unregistered printer's tasks must go; p4's content is still made and
                // saved.
                scheduler.Unregister(gone);
                scheduler.Fire();
            }

            string saved = Path.Combine(NFiboConfigurator.MakeConfigPath(this.name), "cipp4.xml").Replace('\\', Path.DirectorySeparatorChar);
            Assert.Equal(printer.Content, File.ReadAllText(saved));
        }

        private class Scheduler : NFiboScheduler
        {
            public Scheduler(string name) : base(name)
            {
            }

            /// <summary>
            /// Makes the protected handler SchedulerOnFire callable from a test, passing the
            /// scheduler as sender and null as event arguments.
            /// </summary>
            public void Fire()
            {
                this.SchedulerOnFire(this, null);
            }
        }

        /// <summary>
        /// Makes its content the way the utility's LEDM device does, from a ProductConfigDyn tree.
        /// </summary>
        private class Printer : IFiboDevice
        {
            private readonly IFiboHelper helper = NFiboHelper.GetHelper(FiboHelperType.Capsule);

            public Printer(string id)
            {
                this.Identifier = id;
                this.SerialNumber = "SN" + Guid.NewGuid().ToString("N");
            }

            public string Identifier { get; }
            public string Content { get; set; }
            public bool HideConfidentialInformation { get; set; } = true;
            public string ProductNumber => "PN1";
            public string SerialNumber { get; }
            public string FWVersion => "FW1";
            public FiboHelperConfigurationType ConfigurationProfileType => FiboHelperConfigurationType.VisualFactory;

            public string MakeFiboContent()
            {
                string total = string.Empty;
                // The profile type is set first, before the helper is initialized and its sources
                // are listed.
                this.helper.ConfigurationType = this.ConfigurationProfileType;
                this.helper.InitializeFiboHelper(this.ProductNumber, this.SerialNumber, this.FWVersion);
                foreach (string source in this.helper.GetFiboSources())
                {
                    // The section is the source's file name without its extension, so a source
                    // ending in ProductConfigDyn.xml gives ProductConfigDyn.
                    string section = Path.GetFileNameWithoutExtension(source);
                    if (section == "ProductConfigDyn")
                    {
                        var document = new XmlDocument();
                        document.LoadXml(ProductConfig);
                        // Every other section is skipped, so the result is empty if the helper
                        // lists no ProductConfigDyn source.
                        total += this.helper.AnonymousUsageData(document, section).OuterXml;
                    }
                }

                return total;
            }

            public string ReadLocalFiboContent(string path) => File.ReadAllText(path);
        }
    }
}
