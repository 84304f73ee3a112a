namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    /// <summary>
    /// The alerts view configuration of a printer family: which alerts it shows and how some are named.
    /// </summary>
    public abstract class AlertsViewConfiguration
    {
        /// <summary>
        /// Gets or sets a value indicating whether the family's front window is its top cover.
        /// </summary>
        public bool TopCoverSupported { get; protected set; }

        /// <summary>
        /// Gets or sets a value indicating whether an open front lever is shown as the right blue lever raised.
        /// </summary>
        public bool RightBlueLeverAlert { get; protected set; }

        /// <summary>
        /// Tells whether the family shows the alert with the id given: the alerts that the alerts
        /// mapping translates.
        /// </summary>
        /// <param name="alertId">The alert id sent by the printer.</param>
        /// <returns>True if the alert is shown.</returns>
        public virtual bool ContainsKeyAlert(string alertId)
        {
            return AlertsMapping.Instance.ContainsAlertId(alertId);
        }
    }

    /// <summary>
    /// The alerts view configuration of the Sirius family.
    /// </summary>
    public class AlertsViewConfSirius : AlertsViewConfiguration
    {
        public AlertsViewConfSirius(bool topCoverSupported)
        {
            this.TopCoverSupported = topCoverSupported;
            this.RightBlueLeverAlert = false;
        }
    }

    /// <summary>
    /// The alerts view configuration of the Designjet families.
    /// </summary>
    public class AlertsViewConfDesignjet : AlertsViewConfiguration
    {
        public AlertsViewConfDesignjet(bool topCoverSupported)
        {
            this.TopCoverSupported = topCoverSupported;
            this.RightBlueLeverAlert = false;
        }
    }

    /// <summary>
    /// The alerts view configuration of the PageWide families, whose paper lever is the right blue lever.
    /// </summary>
    public class AlertsViewConfPageWide : AlertsViewConfiguration
    {
        public AlertsViewConfPageWide()
        {
            this.TopCoverSupported = false;
            this.RightBlueLeverAlert = true;
        }
    }
}
