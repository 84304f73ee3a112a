/*
 * Two small data holders for alerts: AlertIdentification keeps an info id and a description id
 * fixed at construction. AlertNotification extends Notification, whose constructor takes the info
 * text and severity, and adds an id, a description and a solution id.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Class designed to implement the alert id and description retrieval.
    /// </summary>
    public class AlertIdentification
    {
        private string info;
        private string description;

        public AlertIdentification(string infoId, string descriptionId)
        {
            info = infoId;
            description = descriptionId;
        }

        public string Info
        {
            get { return info; }
        }

        public string Description
        {
            get { return description; }
        }
    }

    /// <summary>
    /// Notification carrying an alert id, description and solution id.
    /// </summary>
    public class AlertNotification : Notification
    {
        /// <summary>
        /// Chains to the two-argument constructor first, so the base gets the info text and
        /// severity before the three string fields are overwritten.
        /// </summary>
        public AlertNotification(string notificationId, string notificationDescription, string solutionId, string notificationInfo, Severity severityLevel) : this(notificationInfo, severityLevel)
        {
            id = notificationId;
            description = notificationDescription;
            this.solutionId = solutionId;
        }

        /// <summary>
        /// Empty defaults keep these non-null when only the two-argument constructor is used.
        /// </summary>
        private string id = string.Empty;
        private string description = string.Empty;
        private string solutionId = string.Empty;

        public AlertNotification(string notificationInfo, Severity severityLevel)
            : base(notificationInfo, severityLevel)
        {
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Read-only, so only the five-argument constructor can set it; otherwise it stays empty.
        /// </summary>
        public string SolutionId
        {
            get { return solutionId; }
        }
    }
}
