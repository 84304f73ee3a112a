namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Helper
{
    /// <summary>
    /// Provide a list of options to search a tag content in xml document 
    /// </summary>
    public enum PositioningSearchType
    {
        /// <summary>
        /// Not searching specification
        /// </summary>
        Undefined,

        /// <summary>
        /// Start searching content
        /// </summary>
        Initiate,

        /// <summary>
        /// End searching content
        /// </summary>
        Finalize
    }
}
