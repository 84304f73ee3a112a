/*
 * Supplies the default configuration: one XDM data sender that reads a single local device page
 * and uploads to one XDM endpoint. The sender carries hash and remove XPath lists for anonymous
 * and PII modes, and its PPU lists are empty. These values overwrite the ones the base constructor
 * sets, including its empty sender list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// The default implementation of <see cref="FibConfiguration"/> class.
    /// </summary>
    public class FibConfigurationDefaultXDM : FibConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibConfigurationDefaultXDM"/> class.
        /// </summary>
        public FibConfigurationDefaultXDM()
        {
            this.FibCoreVersion = "1.2";
            this.ServerTimestamp = DateTime.Now.ToString("u", CultureInfo.InvariantCulture);
            // Builds a one-element sender list. The hash and remove lists are copied by their
            // setters as given, with no validation.
            this.DataSenders = new List<DataSenderConf>
            {
                new DataSenderConf
                {
                    // Through the HttpSources setter the source URL keeps only its path:
                    // IndexOf('/', 8) finds the slash after "localhost", so
                    // "/hp/device/webAccess/instantSupportXml.htm" is stored. The destination
                    // passes validation outside debug mode because its host
                    // "upload.vendor.example" ends in an allowed domain.
                    Description = "weekly printer XDM to Fibonacci",
                    HttpSources = new List<string>
                    {
                        "http://localhost/hp/device/webAccess/instantSupportXml.htm"
                    },
                    HttpDestinations = new List<string>
                    {
                        "https://upload.vendor.example/xdm/upl.ashx"
                    },
                    AnonymousModeHashElements = new List<string>
                    {
                        "/xdm:Device//dd:SerialNumber",
                        "/xdm:Device//job:Account/dd:Name",
                        "/xdm:Device//job:Job//dd:UserName",
                        "/xdm:Device//job:Job//dd:MachineName",
                        "/xdm:Device//job:Job//dd:FileName"
                    },
                    AnonymousModeRemoveElements = new List<string>
                    {
                        "/xdm:Device/xdm:Information/xdm:ComponentGroup[xdm:Component[@componentType='io']]",
                        "/xdm:Device/xdm:Services"
                    },
                    PIIModeHashElements = new List<string>
                    {
                        "/xdm:Device//job:Account/dd:Name",
                        "/xdm:Device//job:Job//dd:UserName",
                        "/xdm:Device//job:Job//dd:MachineName",
                        "/xdm:Device//job:Job//dd:FileName"
                    },
                    PIIModeRemoveElements = new List<string>
                    {
                        "/xdm:Device/xdm:Information/xdm:ComponentGroup[xdm:Component[@componentType='io']]",
                        "/xdm:Device/xdm:Services"
                    },
                    PPUModeHashElements = new List<string>(),
                    PPUModeRemoveElements = new List<string>()
                }
            };
            // MaxHours 168 lies inside NFiboValidator's 1 to 730 range, and MinMinutes 60 sits at
            // the top of its 15 to 60 range. Both are the table defaults.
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
