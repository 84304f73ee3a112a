using System;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    /// <summary>
    /// <para>Represent the configuration information of RHA</para>
    /// </summary>
    [Serializable]
    public class BELNERELConfigInfo
    {
        /// <summary>
        /// <para>Gets or sets the check flag</para>
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// <para>Gets or sets the last update time</para>
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// <para>Gets or sets the last check time</para>
        /// </summary>
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// <para>Gets or sets the update time span</para>
        /// </summary>
        public TimeSpan UpdateSpan { get; set; }

        /// <summary>
        /// <para>Gets or sets the check time span</para>
        /// </summary>
        public TimeSpan CheckSpan { get; set; }
    }
}
