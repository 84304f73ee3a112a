/*
 * Builds a default Fibonacci configuration in its constructor: core version 1.2, a server
 * timestamp taken at construction, one data sender and the sending schedule. The sender reads four
 * XML resources from the local device and names one HTTPS upload destination. Its XPath lists fill
 * the hash and remove lists of the anonymous, PII and PPU modes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// Fibonacci Configuration.
    /// </summary>
    public class FibConfigurationDefaultLEDM : FibConfiguration
    {
        public FibConfigurationDefaultLEDM()
        {
            this.FibCoreVersion = "1.2";
            // The "u" pattern gives yyyy-MM-dd HH:mm:ss followed by Z and does no conversion, so
            // the digits are the local clock time at construction.
            this.ServerTimestamp = DateTime.Now.ToString("u", CultureInfo.InvariantCulture);
            // Anonymous mode has five serial-number and ID paths in its hash list and nine
            // identifying product fields, including company and contact data, in its remove list.
            // PII mode removes only UUID, company name and contact, and both PPU lists are empty.
            // The paths use namespace prefixes such as dd and ccdyn, so whatever evaluates them
            // needs those prefixes bound, and // matches the element at any depth.
            this.DataSenders = new List<DataSenderConf>()
            {
                new DataSenderConf()
                {
                    Description = "weekly or 18 jobs printer LEDM to Fibonacci",
                    HttpSources = new List<string>()
                    {
                     "http://localhost/DevMgmt/ConsumableConfigDyn.xml",
                     "http://localhost/DevMgmt/ProductConfigDyn.xml",
                     "http://localhost/DevMgmt/ProductUsageDyn.xml",
                     "http://localhost/DevMgmt/ProductLogsDyn.xml"
                    },
                    HttpDestinations = new List<string>()
                    {
                     "https://upload.vendor.example/ledm/upl.ashx"
                    },
                    AnonymousModeHashElements = new List<string>()
                    {
                    "/ccdyn:ConsumableConfigDyn//dd:SerialNumber",
                    "/ccdyn:ConsumableConfigDyn//dd2:ConsumableID",
                    "/ccdyn:ConsumableConfigDyn//ccdyn:ConsumableUniqueID",
                    "/prdcfgdyn2:ProductConfigDyn//dd:SerialNumber",
                    "/pudyn:ProductUsageDyn//dd:SupplySerialNumber"
                    },
                    AnonymousModeRemoveElements = new List<string>()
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
                    PIIModeHashElements = new List<string>()
                    {
                    },
                    PIIModeRemoveElements = new List<string>()
                    {
                    "/prdcfgdyn2:ProductConfigDyn//dd:UUID",
                    "/prdcfgdyn2:ProductConfigDyn//dd:CompanyName",
                    "/prdcfgdyn2:ProductConfigDyn//dd:CompanyContact"
                    },
                    PPUModeHashElements = new List<string>()
                    {
                    },
                    PPUModeRemoveElements = new List<string>()
                    {

                    }
                }
            };

            // 168 hours is 7 × 24, one week, and MinMinutes is 60; each value, including the null
            // job and event limits, goes through a NextSendingConf setter and so through
            // NFiboValidator.ValidateNextSending before it is stored.
            this.NextSending = new NextSendingConf()
            {
                MaxHours = 168,
                MaxJobs = null,
                MaxEvents = null,
                MinMinutes = 60
            };
        }
    }
}
