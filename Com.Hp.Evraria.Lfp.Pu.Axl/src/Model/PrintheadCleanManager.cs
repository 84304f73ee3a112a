using System;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Printhead clean manager
    /// </summary>
    public class PrintheadCleanManager
    {
        /// <summary>
        /// The clean level
        /// </summary>
        private PHCleanLevel cleanLevel;

        /// <summary>
        /// The job status
        /// </summary>
        private PHJobStatus resultJob;

        /// <summary>
        /// Occurs when [clean PH].
        /// </summary>
        public event EventHandler<EventArgs> CleanPH;

        /// <summary>
        /// Initializes a new instance of the PrintheadCleanManager class
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "PrintheadCleanManager has been reviewed. It is OK")]
        public PrintheadCleanManager()
        {
        }

        /// <summary>
        /// Gets or sets the clean level.
        /// </summary>
        public PHCleanLevel CleanLevel
        {
            get
            {
                return this.cleanLevel;
            }

            set
            {
                this.cleanLevel = value;
            }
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
        /// Launchs the clean event.
        /// </summary>
        public void LaunchCleanEvent()
        {
            if (CleanPH != null)
            {
                EventArgs e = new EventArgs();
                CleanPH(this, e);
            }
        }

        /// <summary>
        /// Updates the status PH clean.
        /// </summary>
        /// <param name="jobStatus">The job status.</param>
        public void UpdateStatusPH(JobsParser jobStatus)
        {
            // Both a null parser and an unknown status end in Error, so ResultJob always changes
            // on each call.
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

                // Comparison is exact and case-sensitive, so "completed" lands here as Error.
                this.ResultJob = PHJobStatus.Error;
            }
            else
            {
                this.ResultJob = PHJobStatus.Error;
            }
        }
    }
}
