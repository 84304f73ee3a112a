namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Helper
{
    /// <summary>
    /// Indicate the Helper type
    /// </summary>
    public enum FiboHelperType
    {
        /// <summary>
        /// This helper supports LEDM
        /// </summary>
        LEDM,

        /// <summary>
        /// This helper supports XDM
        /// </summary>
        XDM,

        /// <summary>
        /// The name the utility gives the LEDM helper
        /// </summary>
        Capsule = LEDM
    }
}
