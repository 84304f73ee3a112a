namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces
{
    /// <summary>
    /// Configuration type
    /// </summary>
    public enum FiboHelperConfigurationType
    {
        /// <summary>
        /// Profile configuration for LEDM
        /// </summary>
        LEDM,

        /// <summary>
        /// Profile configuration for XDM
        /// </summary>
        XDM,

        /// <summary>
        /// The name the utility gives the LEDM profile (LEDM trees on port 8080)
        /// </summary>
        VisualFactory = LEDM
    }
}
