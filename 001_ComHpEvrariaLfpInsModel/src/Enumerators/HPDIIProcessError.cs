namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// HPDII process error.
    /// </summary>
    public enum HPDIIProcessError
    {
        /// <summary>
        /// Unknown error
        /// </summary>
        Unknown,

        /// <summary>
        /// Proccess completed successfully
        /// </summary>
        Success,

        /// <summary>
        /// General process error
        /// </summary>
        Error,

        /// <summary>
        /// Error on discovering process
        /// </summary>
        DiscoveringError,

        /// <summary>
        /// Device is not found
        /// </summary>
        DiscoveringPrinterNotFound,

        /// <summary>
        /// Error on installing process
        /// </summary>
        InstallingError,

        /// <summary>
        /// The method is not implemented.
        /// </summary>
        NotImplemented,

        /// <summary>
        /// Error in parameters selections.
        /// </summary>
        ErrorInParameters,

        /// <summary>
        /// Error on uninstalling process
        /// </summary>
        UninstallingError
    }
}
