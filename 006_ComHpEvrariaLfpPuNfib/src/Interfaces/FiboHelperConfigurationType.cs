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
        XDM
    }
}
