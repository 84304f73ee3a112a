namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    /// <summary>
    /// <para>Represents what the event of accepting prescription has happened.</para>
    /// </summary>
    public class BELNERELAcceptPrescriptionEvent
    {
        /// <summary>
        /// <para>Gets or sets whether the Status is accepting, accepted or solving. </para>
        /// </summary>
        public BELNERELAcceptPrescriptionStatus Status { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the Prescription of this BELNERELAcceptPrescriptionEvent.</para>
        /// </summary>
        public BELNERELPrescription Prescription { get; set; }

        /// <summary>
        /// <para>Gets or sets the Percent of this BELNERELAcceptPrescriptionEvent.</para>
        /// </summary>
        public int Percent { get; set; }

        /// <summary>
        /// <para>Gets or sets the CurrentStep of this BELNERELAcceptPrescriptionEvent.</para>
        /// </summary>
        public int CurrentStep { get; set; }

        /// <summary>
        /// <para>Gets or sets the TotalSteps of this BELNERELAcceptPrescriptionEvent.</para>
        /// </summary>
        public int TotalSteps { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the process of accepting prescription have been canceled. </para>
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the process of accepting prescription have been failed to finish. </para>
        /// </summary>
        public bool Failed { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the description of this BELNERELAcceptPrescriptionEvent.</para>
        /// </summary>
        public string Description { get; set; }
    }
}
