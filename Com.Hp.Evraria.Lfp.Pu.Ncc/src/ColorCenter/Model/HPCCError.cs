/*
 * Holds two enums: HPCCError, the status that every IPaperManagement and IRemoteManagement method
 * returns, and HPCCProfileType, the workflow kind passed to NewProfile. Members take implicit
 * values from zero in declaration order.
 */
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model
{
    /// <summary>
    /// Result codes of the color center operations.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HPCC",
        Justification = "HPCCError is the correct data type name.")]
    public enum HPCCError
    {
        /// <summary>
        /// Being first, Success has value 0, which is also the default of an unassigned HPCCError.
        /// </summary>
        Success,
        Error,
        NotConnected,
        NotImplemented,
        ErrorInParameters,
        ErrorInIOFile,
        MediumDoesNotExist,
        MediumAlreadyExist,
        ProfileDoesNotExist,
        ProfileIsNotValid,
        UnknownOperation,
        PrinterBusy,
        NoNeedToSynchronize,
        SynchronizationCanceled
    }

    /// <summary>
    /// Kind of profiling workflow.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HPCC",
        Justification = "HPCCProfileType is the correct data type name.")]
    public enum HPCCProfileType
    {
        PrintOnly,
        ScanOnly,
        PrintAndScan
    }
}
