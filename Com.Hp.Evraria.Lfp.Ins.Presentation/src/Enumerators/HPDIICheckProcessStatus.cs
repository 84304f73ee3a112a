namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators
{
    /// <summary>
    /// The state of one component's install, uninstall or upgrade. The components report the end
    /// as success/error and the manager reads it as ready/failed: those names share a value.
    /// </summary>
    public enum HPDIICheckProcessStatus
    {
        ProcessInProgress,
        ProcessReadyCompleted,
        ProcessFailedCompleted,
        ProcessCancelled,
        ProcessSuccessful = ProcessReadyCompleted,
        Complete = ProcessReadyCompleted,
        ProcessWithErrors = ProcessFailedCompleted,
        Error = ProcessFailedCompleted
    }
}
