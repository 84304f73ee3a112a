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
        progress
    }
}
