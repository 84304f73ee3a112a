namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using Com.Hp.Evraria.Lfp.HostIO;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

    /// <summary>
    /// The part of the Alert class that reads an alert coming from a HostIO printer.
    /// </summary>
    public partial class Alert
    {
        /// <summary>
        /// Initializes a new instance of the Alert class
        /// </summary>
        /// <param name="alertBase">An alert notification object</param>
        /// <param name="alert">An alert object coming from printer</param>
        [CLSCompliant(false)]
        public Alert(AlertNotification alertBase, PrinterAlert alert)
            : base(PassThroughNonNull(alertBase).Id, PassThroughNonNull(alertBase).Description, PassThroughNonNull(alertBase).SolutionId, PassThroughNonNull(alertBase).Info, PassThroughNonNull(alertBase).Severity)
        {
            // With a null printer alert the same defaults as in the constructor above are left:
            // AlertType null, DescriptionName null, index 0, timestamp 0.
            if (alert != null)
            {
                // alert.Description is dereferenced without a check, so a printer alert with no
                // description throws here.
                this.AlertType = alert.Description.Type;
                this.DescriptionName = alert.Description.Name;
                this.DescriptionIndex = alert.Description.Index;
                this.Timestamp = alert.Timestamp;
            }

            this.IsExpanded = !string.IsNullOrEmpty(this.Description);
        }
    }
}
