/*
 * Builds a test variant of the XDM configuration. Its single sender reads the device page through
 * a doubled localhost prefix and posts to the LEDM upload endpoint. Its hash, remove and schedule
 * values repeat those of FibConfigurationDefaultXDM.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// The default implementation of <see cref="FibConfiguration"/> class.
    /// </summary>
    public class FibConfigurationDefaultXDMMock : FibConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FibConfigurationDefaultXDMMock"/> class.
        /// </summary>
        public FibConfigurationDefaultXDMMock()
        {
            this.FibCoreVersion = "1.2";
            this.ServerTimestamp = DateTime.Now.ToString("u", CultureInfo.InvariantCulture);
            // Replaces the empty list from the base constructor. Unlike the URL lists, the hash
            // and remove lists are copied by their setters without any checks.
            this.DataSenders = new List<DataSenderConf>
            {
                new DataSenderConf
                {
                    Description = "Weekly printer XDM to Fibonacci",
                    HttpSources = new List<string>
                    {
                        "http://localhost/http://localhost/hp/device/webAccess/instantSupportXml.htm"
                    },
                    HttpDestinations = new List<string>
                    {
                        "https://upload.vendor.example/ledm/upl.ashx"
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
            // Same schedule as the default XDM configuration: MaxHours 168 and MinMinutes 60, with
            // the job and event counts left null.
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
