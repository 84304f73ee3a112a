using System;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Printhead align manager
    /// </summary>
    public class PrintheadAlignManager
    {
        /// <summary>
        /// The align status
        /// </summary>
        private PHAlignStatus resultAlign;

        /// <summary>
        /// The job status
        /// </summary>
        private PHJobStatus resultJob;

        /// <summary>
        /// Occurs when [alignment PH].
        /// </summary>
        public event EventHandler<EventArgs> AlignmentPH;

        /// <summary>
        /// Initializes a new instance of the PrintheadAlignManager class
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "PrintheadAlignManager has been reviewed. It is OK")]
        public PrintheadAlignManager()
        {
        }

        /// <summary>
        /// Gets or sets the align status
        /// </summary>
        public PHAlignStatus ResultAlign
        {
            get
            {
                return this.resultAlign;
            }

            set
            {
                this.resultAlign = value;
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
        /// Launchs the alignment PH.
        /// </summary>
        public void LaunchAlignmentEvent()
        {
            if (AlignmentPH != null)
            {
                EventArgs e = new EventArgs();
                AlignmentPH(this, e);
            }
        }

        /// <summary>
        /// Updates the status PH alignment.
        /// </summary>
        /// <param name="jobStatus">The job status.</param>
        public void UpdateStatusPH(JobsParser jobStatus)
        {
            // Job status and calibration status are evaluated independently: one parser update can
            // set both ResultJob and ResultAlign.
            if (jobStatus != null)
            {
                // An unrecognised job status leaves ResultJob at its previous value rather than
                // setting Error.
                if (jobStatus.JobStatus == "Completed")
                {
                    this.ResultJob = PHJobStatus.Completed;
                }
                else if (jobStatus.JobStatus == "Canceled")
                {
                    this.ResultJob = PHJobStatus.Canceled;
                }
                else if (jobStatus.JobStatus == "Processing")
                {
                    this.ResultJob = PHJobStatus.Processing;
                }

                // An unrecognised or null calibration status leaves ResultAlign unchanged; the
                // early returns only skip the remaining comparisons.
                if (jobStatus.CalibrationStatus == "CalibrationValid")
                {
                    this.ResultAlign = PHAlignStatus.CalibrationValid;
                    return;
                }

                if (jobStatus.CalibrationStatus == "CalibrationRequired")
                {
                    this.ResultAlign = PHAlignStatus.CalibrationRequired;
                    return;
                }

                if (jobStatus.CalibrationStatus == "Printing")
                {
                    this.ResultAlign = PHAlignStatus.Printing;
                    return;
                }
            }
            else
            {
                // Only a null parser marks the job as Error; ResultAlign is not touched in that
                // case.
                this.ResultJob = PHJobStatus.Error;
            }
        }
    }
}
