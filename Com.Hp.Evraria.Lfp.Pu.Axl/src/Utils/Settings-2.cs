namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Type of TimeSpan allows to select TimeSpan of a job.
    /// </summary>
    public enum TimeSpanType
    {
        /// <summary>
        /// Unknown is 0, the value of a TimeSpanType that was never set. The other members number
        /// on from 1.
        /// </summary>
        Unknown = 0,
        Daily,
        /// <summary>
        /// Values are implicit: Daily 1, Weekly 2, TwiceMonthly 3, Monthly 4. Adding a member
        /// before Monthly shifts its number.
        /// </summary>
        Weekly,
        TwiceMonthly,
        Monthly,
        /// <summary>
        /// No period chosen.
        /// </summary>
        NotRestricted
    }

    /// <summary>
    /// Type of configuration windows to show into view controller when it is managed by radar UX.
    /// </summary>
    public enum HPCCViewType
    {
        /// <summary>
        /// Change paper properties.
        /// </summary>
        ChangePaperProperties,

        /// <summary>
        /// Paper preset management step.
        /// </summary>
        PaperPresetManagement,

        /// <summary>
        /// Profile management.
        /// </summary>
        ProfileManagement,

        /// <summary>
        /// Profile paper.
        /// </summary>
        ProfilePaper,

        /// <summary>
        /// Create a new paper.
        /// </summary>
        CreatePaper,

        /// <summary>
        /// Shows SynchronizePaperProcess - Step 1.
        /// </summary>
        SynchronizePaperPresetsStep1,

        /// <summary>
        /// Shows SynchronizePaperProcess - Step 2.
        /// </summary>
        SynchronizePaperPresetsStep2,

        /// <summary>
        /// Synchronize Papers process finished.
        /// </summary>
        SynchronizePaperPresetsFinishedOk,

        /// <summary>
        /// Synchronize papers Ok. The papers need not to be updated.
        /// </summary>
        SynchronizePaperPresetsNoNeedUpdate,

        /// <summary>
        /// Synchronize papers process finished with error.
        /// </summary>
        SynchronizePaperPresetsFinishedWithError,

        /// <summary>
        /// Synchronize papers process canceled.
        /// </summary>
        SynchronizePaperPresetsCanceled,
        GlobalView,
        PaperCalibration,
        StandAlone
    }
}
