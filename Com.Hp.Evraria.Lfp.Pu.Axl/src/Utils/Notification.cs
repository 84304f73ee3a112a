namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;

    /// <summary>
    /// A message shown to the user with its severity: a printer or supply status, or the base of an alert.
    /// </summary>
    public class Notification : IComparable<Notification>
    {
        private string info;
        private Severity severity;

        /// <summary>
        /// Initializes a new instance of the Notification class.
        /// </summary>
        /// <param name="notificationInfo">The text or the text id of the notification.</param>
        /// <param name="severityLevel">The severity.</param>
        public Notification(string notificationInfo, Severity severityLevel)
        {
            this.info = notificationInfo;
            this.severity = severityLevel;
        }

        /// <summary>
        /// Gets or sets the text or the text id of the notification.
        /// </summary>
        public string Info
        {
            get { return this.info; }
            set { this.info = value; }
        }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        public Severity Severity
        {
            get { return this.severity; }
            set { this.severity = value; }
        }

        /// <summary>
        /// Orders notifications by severity, the most severe first.
        /// </summary>
        /// <param name="other">The notification compared with.</param>
        /// <returns>Less than 0 when this one is more severe, 0 when as severe, more than 0 otherwise.</returns>
        public int CompareTo(Notification other)
        {
            if (other == null)
            {
                return -1;
            }

            return other.Severity.CompareTo(this.Severity);
        }
    }
}
