namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    /// <summary>
    /// <para>Represents what the event of checking has happened.</para>
    /// </summary>
    public class BELNERELCheckEvent
    {
        /// <summary>
        /// <para>Gets or sets the Device of BELNERELCheckEvent </para>
        /// </summary>
        public BELNERELDevice Device { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the Status is publiching, accepting, accepted or solving. </para>
        /// </summary>
        public BELNERELCheckStatus Status { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the process of checking tasks have been canceled. </para>
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// <para>Gets or sets whether the process of checking tasks have been failed to finish. </para>
        /// </summary>
        public bool Failed { get; set; }
    }
}
