/*
 * Carries a snapshot of an upload's progress percentage, status and last error text to
 * status-change subscribers.
 */
using System;

namespace RalriNex.Utils.Events
{
    internal delegate void StatusEventHandler(object source, StatusEventArgs e);
    internal class StatusEventArgs : EventArgs
    {
        /// <summary>
        /// Ranges from 0 to 100, as the share of the file's bytes written.
        /// </summary>
        public float Percentage { get; set; }
        public HttpSenderStatus Status { get; set; }
        public string ErrorMessage { get; set; }

        public StatusEventArgs( float percentage, HttpSenderStatus status, string errorMessage)
        {
            this.Percentage = percentage;
            this.Status = status;
            this.ErrorMessage = errorMessage;
        }
    }
}
