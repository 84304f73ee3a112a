/*
 * Builds a ready-made FibConfiguration with one LEDM data sender, four local sources, one upload
 * destination, XPath-style hash and remove lists for each privacy mode, and a weekly sending
 * schedule. The base constructor runs first and creates an empty sender list, which this
 * constructor replaces. The KnownType list on FibConfiguration includes this type, so it can pass
 * through data contract serialization where the base type is declared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// The default implementation of <see cref="FibConfiguration"/> class.
    /// </summary>
    public class FibConfigurationDefaultLEDMMock : FibConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibConfigurationDefaultLEDMMock"/> class.
        /// </summary>
        public FibConfigurationDefaultLEDMMock()
        {
            this.FibCoreVersion = "1.2";
            // Takes the local clock time and formats it in the sortable "u" pattern with invariant
            // culture, so the text has the same shape under any machine culture.
            this.ServerTimestamp = DateTime.Now.ToString("u", CultureInfo.InvariantCulture);
            this.DataSenders = new List<DataSenderConf>
            {
                new DataSenderConf
                {
                    Description = "Weekly or 18 jobs printer LEDM to Fibonacci",
                    HttpSources = new List<string>
                    {
                        "http://localhost/http://localhost/DevMgmt/ConsumableConfigDyn.xml",
                        "http://localhost/http://localhost/DevMgmt/ProductConfigDyn.xml",
                        "http://localhost/http://localhost/DevMgmt/ProductUsageDyn.xml",
                        "http://localhost/http://localhost/DevMgmt/ProductLogDyn.xml"
                    },
                    HttpDestinations = new List<string>
                    {
                        "https://upload.vendor.example/ledm/upl.ashx"
                    },
                    AnonymousModeHashElements = new List<string>
                    {
                        "/ccdyn:ConsumableConfigDyn//dd:SerialNumber",
                        "/ccdyn:ConsumableConfigDyn//dd2:ConsumableID",
                        "/ccdyn:ConsumableConfigDyn//ccdyn:ConsumableUniqueID",
                        "/prdcfgdyn2:ProductConfigDyn//dd:SerialNumber",
                        "/pudyn:ProductUsageDyn//dd:SupplySerialNumber"
                    },
                    AnonymousModeRemoveElements = new List<string>
                    {
                        "/prdcfgdyn2:ProductConfigDyn//dd:UUID",
                        "/prdcfgdyn2:ProductConfigDyn//dd:FirmwareDownloadID",
                        "/prdcfgdyn2:ProductConfigDyn//dd:AssetNumber",
                        "/prdcfgdyn2:ProductConfigDyn//dd:FriendlyName",
                        "/prdcfgdyn2:ProductConfigDyn//dd:ResourceURI",
                        "/prdcfgdyn2:ProductConfigDyn//prdcfgdyn:DeviceInformation",
                        "/prdcfgdyn2:ProductConfigDyn//dd:EmailAddress",
                        "/prdcfgdyn2:ProductConfigDyn//dd:CompanyName",
                        "/prdcfgdyn2:ProductConfigDyn//dd:CompanyContact"
                    },
                    PIIModeHashElements = new List<string>(),
                    PIIModeRemoveElements = new List<string>
                    {
                        "/prdcfgdyn2:ProductConfigDyn//dd:UUID",
                        "/prdcfgdyn2:ProductConfigDyn//dd:CompanyName",
                        "/prdcfgdyn2:ProductConfigDyn//dd:CompanyContact"
                    },
                    PPUModeHashElements = new List<string>(),
                    PPUModeRemoveElements = new List<string>()
                }
            };
            // 168 hours and 60 minutes equal the defaults in NFiboValidator's range table, and the
            // two nulls match its null defaults.
            this.NextSending = new NextSendingConf
            {
                MaxHours = 168,
                MaxJobs = null,
                MaxEvents = null,
                MinMinutes = 60
            };
        }
    }
}
