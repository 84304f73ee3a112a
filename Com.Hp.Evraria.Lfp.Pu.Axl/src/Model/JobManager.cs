using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    ///  Printhead job status
    /// </summary>
    public class JobManager
    {
        /// <summary>
        /// The job status
        /// </summary>
        private PHJobStatus resultJob;

        /// <summary>
        /// Occurs when [event job].
        /// </summary>
        public event EventHandler<EventArgs> EventJob;

        /// <summary>
        /// Initializes a new instance of the JobManager class
        /// </summary>
        public JobManager()
        {
        }

        /// <summary>
        /// Gets or sets the job status
        /// </summary>
        public PHJobStatus ResultJob
        {
            get
            {
                return this.resultJob;
            }

            set
            {
                this.resultJob = value;
            }
        }

        /// <summary>
        /// Launchs the manual jobs.
        /// </summary>
        public void LaunchJobEvent()
        {
            // Handlers are read through the event field twice; a handler removed on another thread
            // between the check and the call can leave it null.
            if (EventJob != null)
            {
                EventArgs e = new EventArgs();
                EventJob(this, e);
            }
        }

        /// <summary>
        /// Updates the job status.
        /// </summary>
        /// <param name="jobStatus">The job status.</param>
        public void UpdateStatusPH(JobsParser jobStatus)
        {
            // A null parser leaves ResultJob unchanged here, unlike the clean manager, which sets
            // Error.
            if (jobStatus != null)
            {   
                if (jobStatus.JobStatus == "Completed")
                {
                    this.ResultJob = PHJobStatus.Completed;
                    return;
                }

                if (jobStatus.JobStatus == "Canceled")
                {
                    this.ResultJob = PHJobStatus.Canceled;
                    return;
                }

                if (jobStatus.JobStatus == "Processing")
                {
                    this.ResultJob = PHJobStatus.Processing;
                    return;
                }

                // Any status other than the three known strings, including null or a different
                // casing, is reported as Error.
                this.ResultJob = PHJobStatus.Error;
            }
        }
    }
}
