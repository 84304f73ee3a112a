namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// The kind of status an action reports
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// message is the default value of a new action's status type.
        /// </summary>
        message,
        activity,
        progress,
        // The names below are the ones the action handlers and the validation use.
        /// <summary>Same as message: the status type an action has when the solution names none.</summary>
        dataSetAbsent = message,
        /// <summary>Same as progress</summary>
        Execution_Action = progress,
        /// <summary>Same as progress</summary>
        Get = progress,
        /// <summary>Same as progress</summary>
        inprogress = progress,
        /// <summary>Same as progress</summary>
        Manuallyexecution = progress
    }
}
