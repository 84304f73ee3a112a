using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using log4net;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Contains the UUID and its ExpirationDate
    /// </summary>
    public class JobUUID
    {
        /// <summary>
        /// Gets or sets a value indicating the UUID
        /// </summary>
        /// <value>the UUID</value>
        public string UUID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating when the identifierse will be removed
        /// </summary>
        /// <value>The expiration date after which the job identifier is not relevant any more.</value>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the number of times the UUID has been checked.
        /// </summary>
        /// <value>The number of times the UUID has been checked.</value>
        public int NumberOfChecks { get; set; }
    }

    /// <summary>
    /// Contains the UUID, the FileName and the Job Alert Type
    /// </summary>
    public class JobUUIDAlert
    {
        /// <summary>
        /// Alert type: Finished, OnHold
        /// </summary>
        public JobAlertType AlertType { get; set; }

        /// <summary>
        /// UUID of the Job
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// Name of the Job
        /// </summary>
        public string FileName { get; set; }
    }

    /// <summary>
    /// Job UUID manager
    /// </summary>
    public class JobUUIDManager
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(HPDesignjetUtilityLogger));

        private List<JobUUID> jobUUIDs;
        private List<JobUUIDAlert> jobFinishAlerts;
        private List<JobUUIDAlert> jobOnHoldAlerts;

        /// <summary>
        /// Constructor that Initialize the class by empty lists.
        /// </summary>
        public JobUUIDManager()
        {
            jobUUIDs = new List<JobUUID>();
            jobFinishAlerts = new List<JobUUIDAlert>();
            jobOnHoldAlerts = new List<JobUUIDAlert>();
        }

        /// <summary>
        /// Constructor inicializes the job uuids list and save the referece.
        /// </summary>
        /// <param name="jobUUIDsList">the job alerts list</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "It's necessary can set the list object")]
        public JobUUIDManager(List<JobUUID> jobUUIDsList)
        {
            // The list passed in is stored as given, not copied, so adds and removes here are seen
            // by the caller, and the caller's changes are seen here.
            this.jobUUIDs = jobUUIDsList;
            jobFinishAlerts = new List<JobUUIDAlert>();
            jobOnHoldAlerts = new List<JobUUIDAlert>();
        }

        /// <summary>
        /// Add a UUID as a Job UUID object in the jobUUIDs list and uses the default ExpirationDate in days.
        /// </summary>
        /// <param name="uuid">/the job identifier</param>
        public void AddJobUUID(string uuid)
        {
            // Expired entries are purged before every add, so the list does not grow with entries
            // that have timed out.
            this.CleanOldJobUUIDs();
            // The default lifetime is one day: a job added at 10:00 expires at 10:00 the next day.
            TimeSpan expDay = new TimeSpan(1, 0, 0, 0);
            JobUUID newJobUuid = new JobUUID();

            // A null UUID is ignored. Duplicate UUIDs are not checked and are added again.
            if (uuid != null)
            {
                newJobUuid.UUID = uuid;
                newJobUuid.ExpirationDate = DateTime.Now + expDay;
                this.jobUUIDs.Add(newJobUuid);
                Log.Debug("Added JOB-UUID [" + newJobUuid.UUID + "] Expiration Date[" + newJobUuid.ExpirationDate.ToLocalTime() + "]");
            }
        }

        /// <summary>
        /// Add a UUID as a Job UUID object in the jobUUIDs list
        /// </summary>
        /// <param name="uuid">the job identifier</param>
        /// <param name="expirationDate">the job identifier expiration date</param>
        public void AddJobUUID(string uuid, DateTime expirationDate)
        {
            this.CleanOldJobUUIDs();
            JobUUID newJobUuid = new JobUUID();

            if (uuid != null)
            {
                newJobUuid.UUID = uuid;
                newJobUuid.ExpirationDate = expirationDate;
                this.jobUUIDs.Add(newJobUuid);
                Log.Debug("Added JOB-UUID [" + newJobUuid.UUID + "] Expiration Date[" + newJobUuid.ExpirationDate.ToLocalTime() + "]");
            }
        }

        /// <summary>
        /// Clean the Job UUID list of the JobUuidExpirationDays old UUIds
        /// </summary>
        public void CleanOldJobUUIDs()
        {
            List<JobUUID> jobsToPurge = new List<JobUUID>();

            // Purge UUIDs whose expiration date has passed
            if (this.jobUUIDs != null)
            {
                foreach (JobUUID item in this.jobUUIDs)
                {
                    // An entry is removed once its expiration time is earlier than now; an entry
                    // expiring exactly now stays.
                    if (item.ExpirationDate < DateTime.Now)
                    {
                        jobsToPurge.Add(item);
                    }
                }
            }

            // Matches are collected first and removed afterwards, because removing from a List
            // while enumerating it throws.
            if (jobsToPurge != null)
            {
                foreach (JobUUID item in jobsToPurge)
                {
                    Log.Debug("Deleting JOB-UUID [" + item.UUID + "][" + item.ExpirationDate.ToLocalTime() + "]");
                    this.jobUUIDs.Remove(item);
                }
            }
        }

        /// <summary>
        /// Delete UUID in the jobUUIDs list
        /// </summary>
        /// <param name="uuid">uuid to be deleted</param>
        public void DeleteJobUUIDs(string uuid)
        {
            if (this.jobUUIDs != null && uuid != null)
            {
                JobUUID uuidToDelete = null;

                // With duplicate UUIDs, only the last match is removed. Each call removes at most
                // one entry.
                foreach (JobUUID item in this.jobUUIDs)
                {
                    // Throws if an entry has a null UUID. The AddJobUUID methods never add one,
                    // but the list given to the constructor might contain one.
                    if (item.UUID.Equals(uuid))
                    {
                        uuidToDelete = item;
                    }
                }

                if (uuidToDelete != null)
                {
                    Log.Debug("Deleting JOB-UUID [" + uuidToDelete.UUID + "][" + uuidToDelete.ExpirationDate.ToLocalTime() + "]");
                    this.jobUUIDs.Remove(uuidToDelete);
                }
            }
        }

        /// <summary>
        /// Dismiss showed Alerts of the Job UUID list.
        /// </summary>
        public void DismissJobUUIDsAlerts()
        {
            List<JobUUID> uuidsToDelete = new List<JobUUID>();

            // Purge showed UUIDs
            if (this.jobUUIDs != null)
            {
                foreach (JobUUID item in this.jobUUIDs)
                {
                    if (item.NumberOfChecks > 0)
                    {
                        uuidsToDelete.Add(item);
                    }
                }
            }

            if (uuidsToDelete != null)
            {
                foreach (JobUUID item in uuidsToDelete)
                {
                    Log.Debug("Deleting (Dismiss) Showed JOB-UUID Alerts [" + item.UUID + "][" + item.ExpirationDate.ToLocalTime() + "]");
                    this.jobUUIDs.Remove(item);
                }
            }
        }

        /// <summary>
        /// Check for JOB UUID printing or deleted  in the jobUUIDs list.
        /// </summary>
        /// <param name="uuid">uuid to be checked</param>
        /// <returns>true for uuid in the jobUUIDs list</returns>
        public bool CheckJobUUID(string uuid)
        {
            bool found = false;

            if (this.jobUUIDs != null && uuid != null)
            {
                foreach (JobUUID item in this.jobUUIDs)
                {
                    if (item.UUID.Equals(uuid))
                    {
                        found = true;
                        // Every entry with a matching UUID is counted, so a UUID added twice is
                        // counted on both entries.
                        item.NumberOfChecks++;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Return the number of the Jobs UUIDs.
        /// </summary>
        /// <returns>Jobs UUIDs number.</returns>
        public int NumberOfJobUUID()
        {
            return this.jobUUIDs.Count;
        }

        /// <summary>
        /// Fill the Jobs Finish or Freeze list
        /// </summary>
        /// <param name="jobAlert">Job Uuid</param>
        public void AddJobAlert(JobUUIDAlert jobAlert)
        {
            if (jobAlert != null)
            {
                // Alert types other than Finished and OnHold are only logged as errors and are not
                // stored.
                if (jobAlert.AlertType == JobAlertType.Finished)
                {
                    jobFinishAlerts.Add(jobAlert);
                    Log.Debug("AddJobAlert:Added jobFinished Alert [" + jobAlert.UUID + "] Fiel name[" + jobAlert.FileName + "]");
                }
                else if (jobAlert.AlertType == JobAlertType.OnHold)
                {
                    jobOnHoldAlerts.Add(jobAlert);
                    Log.Debug("AddJobAlert:Added jobOnHold Alert [" + jobAlert.UUID + "] Fiel name[" + jobAlert.FileName + "]");
                }
                else
                {
                    Log.Error("AddJobAlert:WRONG Job Alert Type");
                }
            }
            else
            {
                Log.Error("AddJobAlert:NULL jobAlert");
            }
        }

        /// <summary>
        /// Read Job Finished VS Freeze Alert details from Product Status/Alerts.Only for ProductStatusDyn response
        /// It prepare a list of job uuids and display name for the objects with job alerts
        /// </summary>
        /// <param name="jobDetailsElements">the job alert event</param>
        /// /// <param name="jobAlertType">the job alert type</param>
        private void ParseJobsAlertsDetails(IEnumerable<XElement> jobDetailsElements, JobAlertType jobAlertType)
        {
            XNamespace ddns = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";

            string displayName = string.Empty;
            string uuid = string.Empty;

            try
            {
                foreach (var printJobDetailsElement in jobDetailsElements)
                {
                    JobUUIDAlert jobAlert = new JobUUIDAlert();

                    // A job without a Name or a UUID element is skipped, because both fields must
                    // be set for the job to be added.
                    if (printJobDetailsElement.Descendants(ddns + "Name").Any())
                    {
                        displayName = printJobDetailsElement.Descendants(ddns + "Name").First().Value;

                        // Value is never null, so this check always passes. An empty element gives
                        // an empty name.
                        if (displayName != null)
                        {
                            jobAlert.FileName = displayName;
                        }
                    }

                    if (printJobDetailsElement.Descendants(ddns + "UUID").Any())
                    {
                        uuid = printJobDetailsElement.Descendants(ddns + "UUID").First().Value;

                        if (uuid != null)
                        {
                            jobAlert.UUID = uuid;
                        }
                    }

                    if (jobAlert.UUID != null && jobAlert.FileName != null)
                    {
                        jobAlert.AlertType = jobAlertType;
                        this.AddJobAlert(jobAlert);
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                HPDesignjetUtilityLogger.Logger.Error("JobUUIDManager:ParseJobsAlertsDetails--->XML Exception: Parsing LEDM Response: AlertsDetails" + xmlEx.Message);
            }
        }

        /// <summary>
        /// Parses the Printer Status LEDM response XML
        /// It analise the shared  alerts block to take the UUids and info for Job events
        /// </summary>
        /// <param name="xmlBuffer">buffer with LEDM response data</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Return exception as statuscode")]
        public void ParseJobsAlerts(string xmlBuffer)
        {
            // The alert lists are cleared before parsing, so a reply that fails to parse leaves
            // them empty rather than stale.
            this.jobFinishAlerts.Clear();
            this.jobOnHoldAlerts.Clear();
            XNamespace ddns = "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/";
            XNamespace psdynns = "http://www.hp.com/schemas/imaging/con/ledm/productstatusdyn/2007/10/31";
            XNamespace psadetailsns = "http://www.hp.com/schemas/imaging/con/ledm/alertdetails/2007/10/31";
            try
            {
                XDocument alerts;
                using (XmlReader reader = XmlReader.Create(new StringReader(xmlBuffer), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
                {
                    alerts = XDocument.Load(reader);
                }

                if (alerts.Descendants(psdynns + "ProductStatusDyn").Any() && alerts.Descendants(psdynns + "ProductStatusDyn").Descendants(psdynns + "AlertTable").Any())
                {
                    // Only the first AlertTable is read. Each of its Alert children can hold both
                    // Finished and OnHold job details.
                    foreach (XElement item in alerts.Descendants(psdynns + "ProductStatusDyn").Descendants(psdynns + "AlertTable").First().Elements(psdynns + "Alert"))
                    {
                        if (item.Descendants(psadetailsns + "AlertDetails").Any())
                        {
                            if (item.Descendants(psadetailsns + "AlertDetails").Descendants(psadetailsns + "AlertDetailsJobsFinished").Any())
                            {
                                IEnumerable<XElement> jobsFinished = item.Descendants(psadetailsns + "AlertDetails").Descendants(psadetailsns + "AlertDetailsJobsFinished").Elements(ddns + "Job");

                                ParseJobsAlertsDetails(jobsFinished, JobAlertType.Finished);
                            }

                            if (item.Descendants(psadetailsns + "AlertDetails").Descendants(psadetailsns + "AlertDetailsJobsOnHold").Any())
                            {
                                IEnumerable<XElement> jobsOnHold = item.Descendants(psadetailsns + "AlertDetails").Descendants(psadetailsns + "AlertDetailsJobsOnHold").Elements(ddns + "Job");

                                ParseJobsAlertsDetails(jobsOnHold, JobAlertType.OnHold);
                            }
                        }
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                HPDesignjetUtilityLogger.Logger.Error("JobUUIDManager:--->XML Exception: Parsing LEDM Response:" + xmlEx.Message);
                HPDesignjetUtilityLogger.Logger.Error("JobUUIDManager:--->xmlBuffer:\n" + xmlBuffer + "\n");
            }
            catch (Exception ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("JobUUIDManager---->GENERAL EXCEPTION Parsing LEDM Response:" + ex.Message);
            }
        }

        /// <summary>
        /// Return the JobName of the alert.
        /// </summary>
        /// <param name="alertId">the alert Id</param>
        /// <returns>Job Name if jobFinished or jobOnHold</returns>
        public string GetJobNameAlert(string alertId)
        {
            string jobNameAlerted = string.Empty;

            // Each file name is wrapped in brackets and the names are joined, for example
            // "[a.plt][b.plt]". Any other id gives an empty string.
            if (alertId == "jobFinished")
            {
                foreach (JobUUIDAlert item in jobFinishAlerts)
                {
                    jobNameAlerted = jobNameAlerted + "[" + item.FileName + "]";
                }
            }
            else if (alertId == "jobOnHold")
            {
                foreach (JobUUIDAlert item in jobOnHoldAlerts)
                {
                    jobNameAlerted = jobNameAlerted + "[" + item.FileName + "]";
                }
            }

            return jobNameAlerted;
        }

        /// <summary>
        /// Return the number of Jobs Finish Alerts.
        /// </summary>
        /// <returns>Jobs Finish Alerts number.</returns>
        public int NumberOfJobFinishAlerts()
        {
            return this.jobFinishAlerts.Count;
        }

        /// <summary>
        /// Return the number of Jobs OnHold Alerts.
        /// </summary>
        /// <returns>Jobs OnHold Alerts number.</returns>
        public int NumberOfJobOnHoldAlerts()
        {
            return this.jobOnHoldAlerts.Count;
        }

        /// <summary>
        /// Return the list of UUID for the Jobs Finish Alerts.
        /// </summary>
        /// <returns>list of UUID object for Jobs Finish Alerts.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "It's necessary can set the list object")]
        public List<JobUUIDAlert> GetJobsAlerts(string alertId)
        {
            List<JobUUIDAlert> jobsAlerts = new List<JobUUIDAlert>();

            if (alertId == "jobFinished")
            {
                foreach (JobUUIDAlert item in this.jobFinishAlerts)
                {
                    // CheckJobUUID also increments NumberOfChecks, so calling this method marks
                    // the matching entries for removal by DismissJobUUIDsAlerts.
                    if (CheckJobUUID(item.UUID))
                    {
                        jobsAlerts.Add(item);
                    }
                }
            }
            else if (alertId == "jobOnHold")
            {
                foreach (JobUUIDAlert item in this.jobOnHoldAlerts)
                {
                    if (CheckJobUUID(item.UUID))
                    {
                        jobsAlerts.Add(item);
                    }
                }
            }

            return jobsAlerts;
        }

        /// <summary>
        /// Return true is there is Jobs printing
        /// </summary>
        /// <returns>true or false<.</returns>
        public bool IsThereJobsUUIDPrintingNow()
        {
            bool printingNow = false;

            // if there is job uuids and neither Job Finished alert nor Job on Hold alert
            // that means that there is some printing activity
            if (NumberOfJobUUID() > 0 && NumberOfJobFinishAlerts() == 0 && NumberOfJobOnHoldAlerts() == 0)
            {
                printingNow = true;
            }
            else if (NumberOfJobUUID() > 0)
            {
                if (NumberOfJobFinishAlerts() > 0 || NumberOfJobOnHoldAlerts() > 0)
                {
                    // check if there are troubles with Plot Monitoring. Jobs Count > (Jobs Finish alerts + Jobs On Hold alerts)
                    printingNow = jobUUIDs.Count > (jobFinishAlerts.Count + jobOnHoldAlerts.Count) ? true : false;
                }
            }

            return printingNow;
        }
    }
}
