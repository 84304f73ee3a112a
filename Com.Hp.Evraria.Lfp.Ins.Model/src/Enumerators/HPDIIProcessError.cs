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
        UninstallingError,

        // The presentation layer names the same outcomes in several ways; each name shares the
        // value of the outcome it stands for.
        OK = Success,
        Ok = Success,
        NONE = Success,
        None = Success,
        NoError = Success,
        HasSuccess = Success,
        Successful = Success,
        ErrorGeneric = Error,
        HasFail = Error,
        ProcessUnsuccessful = Error,
        FoundPrintersUnsuccessful = DiscoveringError,
        PrinterCommunicationHasFailed = DiscoveringError,
        PrinterNotFound = DiscoveringPrinterNotFound,
        PrinterCommunicationHasNotFoundPrinter = DiscoveringPrinterNotFound,
        ErrorInstallation = InstallingError,
        ErrorOnInstallation = InstallingError,
        WrongParameters = ErrorInParameters,
        LaunchUninstallUnsuccessful = UninstallingError,
        ErrorManagingRegisters = UninstallingError,
        CancelByUser = 9,
        EmptySupportedSKUsList = 10
    }
}
