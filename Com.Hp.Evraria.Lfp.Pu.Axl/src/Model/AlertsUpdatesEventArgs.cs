namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;

    /// <summary>
    /// Event arguments for the event to update the alerts view.
    /// </summary>
    public class AlertsUpdatesEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the AlertsUpdatesEventArgs class.
        /// </summary>
        /// <param name="alertsUpdates">Number of alerts updates to be displayed in the view.</param>
        public AlertsUpdatesEventArgs(int alertsUpdates)
        {
            // The count is stored as given; nothing checks its range, so zero or negative values
            // reach the view unchanged.
            this.AlertsUpdates = alertsUpdates;
        }

        /// <summary>
        /// Gets or sets the AlertsUpdates.
        /// </summary>
        public int AlertsUpdates { get; set; }
    }
}
