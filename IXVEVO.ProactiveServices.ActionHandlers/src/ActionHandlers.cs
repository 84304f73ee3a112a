using System;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary> 
    /// Interface for Action Handler that should be included in each Radar Handling Application (RHA). 
    /// All action handlers should inherit from this interface. 
    /// </summary>
    public interface IActionHandler
    {
        /// <summary>
        /// Receives send file to device events.
        /// </summary>
        event EventHandler<ActionProgressEventArgs> ActionProgress;

        /// <summary>
        /// Runs a solution action.
        /// </summary>
        /// <param name="rha">Radar hosting application.</param>
        /// <param name="applicationName">An application name.</param>
        /// <param name="device">A device to run the action on.</param>
        /// <param name="action">An action to execute on the device.</param>
        /// <param name="solution">Solution to which action belongs.</param>
        void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Solutions.SolutionObjectModel.Action action, Solution solution);
    }
    
    /// <summary>
    /// Members after None take implicit values in order, so String is 1 and QWord is 11, matching
    /// the Win32 REG_* type codes. Inserting or reordering a member would shift every later value
    /// and break that correspondence.
    /// </summary>
    internal enum RegistryValueType {
        /// <summary>
        /// No defined value type.
        /// </summary>
        None = 0,

        /// <summary>
        /// A null-terminated string.
        /// </summary>
        String,

        /// <summary>
        /// A null-terminated string that contains unexpanded references to environment variables (for example, "%PATH%"). 
        /// </summary>
        ExpandString,

        /// <summary>
        /// Binary data in any form.
        /// </summary>
        Binary,

        /// <summary>
        /// A 32-bit number.
        /// </summary>
        DWord,

        /// <summary>
        /// A 32-bit number in big-endian format. 
        /// </summary>
        DwordBigEndian,

        /// <summary>
        /// Symbolic Link (unicode).
        /// </summary>
        Link,

        /// <summary>
        /// Multiple null-terminated strings.
        /// </summary>
        MultiString,

        /// <summary>
        /// Resource list in the resource map.
        /// </summary>
        ResourceList,

        /// <summary>
        /// Resource list in the hardware description. 
        /// </summary>
        FullResourceDescriptor,

        /// <summary>
        /// Resource list containing both a hardware and a software part.
        /// </summary>
        ResourceRequirementsList,

        /// <summary>
        /// A 64-bit number.
        /// </summary>
        QWord
    }

    /// <summary>
    /// Holds only constants. Results from native calls are compared against them, for example the
    /// driver install result against Success. Each value must stay equal to the Win32 error code
    /// named beside it, because any other number is treated as a different failure.
    /// </summary>
    internal struct Win32ResultCode {

        /// <summary>
        /// The operation completed successfully.
        /// </summary>
        public const int Success         = 0;     // NO_ERROR;

        /// <summary>
        /// The system cannot find the file specified.
        /// </summary>
        public const int FileNotFound    = 2;     // ERROR_FILE_NOT_FOUND

        /// <summary>
        /// Access is denied.
        /// </summary>
        public const int AccessDenied    = 5;     // ERROR_ACCESS_DENIED

        /// <summary>
        /// The parameter is incorrect.
        /// </summary>
        public const int InvalidParameter = 87;      // ERROR_INVALID_PARAMETER

        /// <summary>
        /// More data is available.
        /// </summary>
        public const int MoreData         = 234;     // ERROR_MORE_DATA

        /// <summary>
        /// No more data is available.
        /// </summary>
        public const int NoMoreEntries    = 259;     // ERROR_NO_MORE_ITEMS

        /// <summary>
        /// Illegal operation attempted on a registry key that has been marked for deletion.
        /// </summary>
        public const int MarkedForDeletion = 1018;    // ERROR_KEY_DELETED
    }

}
