namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Names of the action parameters the file system actions read.
    /// </summary>
    internal static class ActionParameterInternalName
    {
        internal const string Source = "Source";
        internal const string Destination = "Destination";
        internal const string ToTrash = "ToTrash";
    }
}
