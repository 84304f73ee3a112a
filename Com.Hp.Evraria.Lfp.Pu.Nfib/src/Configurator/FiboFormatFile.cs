namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    /// <summary>
    /// Format supported files.
    /// </summary>
    public enum FiboFormatFile
    {
        /// <summary>
        /// Txt File
        /// </summary>
        Txt,

        /// <summary>
        /// XML file
        /// </summary>
        Xml,

        /// <summary>
        /// Json file
        /// </summary>
        Json
    }
}
