/*
 * Single-choice enums for a printer's connection state and transport, for discovery outcomes, and
 * for the color-center paper operations that INorsaVelManager.StartColorCenterService takes. Each
 * member after the first is numbered implicitly upward from zero.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Printer connection status.
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Ready is 0, so an unset ConnectionStatus reads as Ready.
        /// </summary>
        Ready = 0,
        SleepMode,
        NotReady,
        NotInitialized
    }

    /// <summary>
    /// Printer CommunicationType.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Pv, reviewed. It is OK")]
    public enum ConnectionType
    {
        Any,
        IP,
        HostName,
        USB
    }

    /// <summary>
    /// For Fibonacci discovery exceptions and incidents.
    /// </summary>
    public enum HPDiscoveryError
    {
        /// <summary>
        /// Only Success is 0. Repeated, Found and the by-net results are nonzero, just like Error.
        /// </summary>
        Success = 0,
        Error,
        Repeated,
        Found,
        FoundPrintersByNet,
        NotFoundPrintersByNet,
        NotFound,
        UnknownOperation
    } 

    /// <summary>
    /// HPCCPaperServiceType.
    /// </summary>
    public enum HPCCPaperServiceType
    {
        /// <summary>
        /// Counting from UpdatePapersList = 0, CancelCurrentProcess is 5 and
        /// SynchronizePaperPresets is 12.
        /// </summary>
        UpdatePapersList = 0,
        SaveInfoPaperProperties,
        RestorePaperProperties,
        LaunchCalibratePaper,
        LaunchProfilePaper,
        CancelCurrentProcess,
        RemoveSelectedPaper,
        ExportIccProfileProperties,
        ImportIccProfileProperties,
        RestoreGlossEnhancerOnProfileProperties,
        RestoreGlossEnhancerOffProfileProperties,
        CreateNewPaperPreset,
        SynchronizePaperPresets
    }
}
