/*
 * Runs printhead maintenance jobs by posting an XML job ticket over HTTP to the device's first
 * address, then polling the job's location until its status leaves Processing. Each public method
 * blocks the calling thread through this polling, hands the outcome to the manager it is given,
 * and then fires that manager's end event. RunJob is the shared path. It returns null when there
 * is no address, the post fails, the reply names no job location, or a state read fails.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Text;
    using System.Threading;
    using Com.Hp.Evraria.Lfp.HostIO;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// Runs the printhead maintenance jobs of a printer (print quality report, printhead alignment
    /// and cleaning): it sends the job to the printer's job list, follows the job's state until it
    /// is no longer processing, and hands the result to the job's manager, which raises its end
    /// event.
    /// </summary>
    internal class PrintheadMaintenance
    {
        private const int LedmPort = 8080;

        private const string JobListTree = "/Jobs/JobList";

        private const string JobsNamespace = "http://www.hp.com/schemas/imaging/con/ledm/jobs/2009/04/30";

        private readonly DeviceInfo devinfo;

        public PrintheadMaintenance(DeviceInfo devinfo)
        {
            this.devinfo = devinfo;
        }

        public void PrintQualityReport(JobManager manager)
        {
            // The quality report takes no cleaning level, so its ticket has no CleaningLevel
            // element.
            JobsParser job = this.RunJob("PrintQualityReport", null);
            if (job == null)
            {
                // A null job has no status to read, so the result is set to Error directly; the
                // end event below fires in both branches.
                manager.ResultJob = PHJobStatus.Error;
            }
            else
            {
                manager.UpdateStatusPH(job);
            }

            manager.LaunchJobEvent();
        }

        public void AlignPrinthead(PrintheadAlignManager manager)
        {
            // Unlike the quality report, a null result from RunJob is passed to the manager as is.
            manager.UpdateStatusPH(this.RunJob("PrintheadAlignment", null));
            manager.LaunchAlignmentEvent();
        }

        public void CleanPrinthead(PrintheadCleanManager manager, PHCleanLevel level)
        {
            // The level is stored on the manager before the job runs, and its enum name becomes
            // the CleaningLevel element of the ticket.
            manager.CleanLevel = level;
            manager.UpdateStatusPH(this.RunJob("PrintheadCleaning", level.ToString()));
            manager.LaunchCleanEvent();
        }

        /// <summary>
        /// Sends a job and waits for its end; null when the printer does not take the job or stops
        /// answering.
        /// </summary>
        private JobsParser RunJob(string category, string cleaningLevel)
        {
            if (this.devinfo == null || this.devinfo.AddressList.Count < 1)
            {
                return null;
            }

            // Only the first address is tried; the check above guarantees there is at least one.
            Address address = this.devinfo.AddressList[0];
            // For PrintheadCleaning with a level, the Job element holds JobCategory and then
            // CleaningLevel; when the level is null, the CleaningLevel element is left out.
            string ticket = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><j:Job xmlns:j=\"" + JobsNamespace + "\"><j:JobCategory>" + category + "</j:JobCategory>"
                + (cleaningLevel != null ? "<j:CleaningLevel>" + cleaningLevel + "</j:CleaningLevel>" : string.Empty) + "</j:Job>";
            using (HTTPClient client = new HTTPClient(LedmPort))
            {
                client.SetConnectionType(address.Type);
                client.SetUserAgent(ConfigurationManager.ApplicationName);
                string answer = client.SendCommandEx("POST", address.Name, JobListTree, Encoding.UTF8.GetBytes(ticket), "text/xml");
                // Either a transport error or an empty reply counts as the job not being taken.
                if (client.LastError != 0 || string.IsNullOrEmpty(answer))
                {
                    HPDesignjetUtilityLogger.Logger.Error("PrintheadMaintenance: the printer did not take the job " + category);
                    return null;
                }

                HeadersParser headers = new HeadersParser();
                headers.ParseHeader(answer);
                // LEDMTree from the reply headers is the path of the new job, which is polled
                // below; without it the job cannot be followed.
                if (string.IsNullOrEmpty(headers.LEDMTree))
                {
                    HPDesignjetUtilityLogger.Logger.Error("PrintheadMaintenance: no job location for " + category);
                    return null;
                }

                // The loop has no count limit. It ends only when a state read fails or the status
                // is anything other than Processing, and it sleeps PrintheadJobsSleepTime seconds
                // between reads.
                while (true)
                {
                    string state = client.SendCommand("GET", address.Name, headers.LEDMTree);
                    if (client.LastError != 0)
                    {
                        HPDesignjetUtilityLogger.Logger.Error("PrintheadMaintenance: the state of the job " + category + " cannot be read");
                        return null;
                    }

                    JobsParser job = new JobsParser();
                    job.ParseXmlJobResponse(state);
                    if (job.JobStatus != "Processing")
                    {
                        return job;
                    }

                    Thread.Sleep(TimeSpan.FromSeconds(Constants.PrintheadJobsSleepTime));
                }
            }
        }
    }
}
