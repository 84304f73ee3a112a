namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    /// <summary>
    /// This enum represents the result of an attempted POST
    /// </summary>
    public enum HPFiboError
    {
        /// <summary>
        /// returned when we can't figure out what happened
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// returned when we succesfully post the file
        /// </summary>
        Success = 1,

        /// <summary>
        /// returned in the case that the json schema can't be found
        /// </summary>
        FileNotFound = 2,

        /// <summary>
        /// returned when the schema or content file is in an invalid formatcaused by file manipulation or an improperly formatted
        /// </summary>
        InvalidOperation = 3,

        /// <summary>
        /// returned when no internet connection or a firewall blocking outbound httpcan be found
        /// </summary>
        CommunicationError = 4,

        /// <summary>
        /// returned when server fails to respond (5xx)
        /// </summary>
        ServerError = 5
    }
}
