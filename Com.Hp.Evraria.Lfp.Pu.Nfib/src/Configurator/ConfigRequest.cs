namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    /// <summary>
    /// Represents the type of configuration request
    /// </summary>
    public enum ConfigRequest
    {
        /// <summary>
        /// Request to whitelist the content
        /// </summary>
        Whitelist,

        /// <summary>
        /// Request to send the content
        /// </summary>
        Configuration
    }
}
