namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    using System.Collections.Generic;

    /// <summary>
    /// The result for a Prescription execution.
    /// </summary>
    public enum BELNERELAcceptPrescriptionStatus
    {
        /// <summary>
        /// Instant Support started.
        /// </summary>
        Start = 0,

        /// <summary>
        /// Instant Support is in progress. Not final.
        /// </summary>
        InProgress = 1,

        /// <summary>
        /// Instant Support is Executing actions. Not final.
        /// </summary>
        ExecutingAction = 2,

        /// <summary>
        /// Instant Support has executed all actions. Not final.
        /// </summary>
        ActionExecuted = 3,

        /// <summary>
        /// Instant Support is checking prescriptions. Not final.
        /// </summary>
        Reevaluating = 4,

        /// <summary>
        /// Instant Support has completed the process. Final.
        /// </summary>
        Completed = 5
    }

    /// <summary>
    /// Instant Support Scanning Results.
    /// </summary>
    public enum BELNERELCheckStatus
    {
        /// <summary>
        /// Scanning.
        /// </summary>
        Scanning = 0,

        /// <summary>
        /// DeviceCompleted.
        /// </summary>
        DeviceCompleted = 1,

        /// <summary>
        /// CheckCompleted.
        /// </summary>
        CheckCompleted = 2
    }

    /// <summary>
    /// Instant Support Device result type.
    /// </summary>
    public enum BELNERELDeviceQueryType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// XDM.
        /// </summary>
        XDM = 1,

        /// <summary>
        /// SNMP.
        /// </summary>
        SNMP = 2,

        /// <summary>
        /// LEDM.
        /// </summary>
        LEDM = 3
    }

    /// <summary>
    /// Instant Support Error Types.
    /// </summary>
    public enum BELNERELError
    {
        /// <summary>
        /// Succes .
        /// </summary>
        Success = 0,

        /// <summary>
        /// Error.
        /// </summary>
        Error = 1,

        /// <summary>
        /// Invalid Parameters.
        /// </summary>
        InvalidParameters = 2,

        /// <summary>
        /// NotRegistered.
        /// </summary>
        NotRegistered = 3,

        /// <summary>
        /// NotIdle.
        /// </summary>
        NotIdle = 4,

        /// <summary>
        /// InvalidEngineStatus.
        /// </summary>
        InvalidEngineStatus = 5,

        /// <summary>
        /// NotImplemented.
        /// </summary>
        NotImplemented = 6
    }
    
    /// <summary>
    /// Importance level of the resolution.
    /// </summary>
    public enum BELNERELSeverity
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Optimization.
        /// </summary>
        Optimization = 1,

        /// <summary>
        /// Information.
        /// </summary>
        Information = 2,

        /// <summary>
        /// Noncritical.
        /// </summary>
        Noncritical = 3,

        /// <summary>
        /// Critical.
        /// </summary>
        Critical = 4
    }

    /// <summary>
    /// Instant Support Update Status.
    /// </summary>
    public enum BELNERELUpdateStatus
    {
        /// <summary>
        /// Initiating Connection. Establishing communication.
        /// </summary>
        Connecting = 0,

        /// <summary>
        /// Downloading.
        /// </summary>
        Downloading = 1,

        /// <summary>
        /// CheckCompleted.
        /// </summary>
        Completed = 2
    }

    /// <summary>
    /// Instant Support Accept Prescription callback
    /// </summary>
    public interface IHPPSAcceptPrescriptionCallback
    {
        /// <summary>
        /// To notify about the progress of a solution that get approved to run.
        /// </summary>
        /// <param name="eventData">Event details including the BELNERELAcceptPrescriptionStatus.</param>
        void OnAcceptEvent(BELNERELAcceptPrescriptionEvent eventData);

        /// <summary>
        /// To be notified when a prompt is shown and requirees an input from the user.
        /// </summary>
        /// <param name="messages">The localized messages to be presesnted to the user.</param>
        /// <param name="options">The available prompt options of a different consumable type.</param>
        /// <returns>The User selection Id.</returns>
        string OnPromptEvent(Dictionary<string, string> messages, Dictionary<string, BELNERELPromptOptionCollection> options);

        /// <summary>
        /// To be notified when Radar specific alert is shown.
        /// </summary>
        /// <param name="messages">The localized messages to be presesnted to the user.</param>
        void OnAlertEvent(Dictionary<string, string> messages);
    }

    /// <summary>
    /// Instant Support Check callback
    /// </summary>
    public interface IHPPSCheckCallback
    {
        /// <summary>
        /// To notify the execution progress.
        /// </summary>
        /// <param name="eventData">progress status.</param>
        void OnCheckEvent(BELNERELCheckEvent eventData);

        /// <summary>
        /// Query a specific device based on user input. Checks are complete bases on information gathered from the queried device.
        /// </summary>
        /// <param name="type">Communication type used.</param>
        /// <param name="location">Location for the device (example IP addresses).</param>
        /// <param name="device">Device being queried.</param>
        /// <returns>Success query.</returns>
        string OnDeviceQuery(BELNERELDeviceQueryType type, string location, BELNERELDevice device);
    }

    /// <summary>
    /// Instant Support Update callback.
    /// </summary>
    public interface IHPPSUpdateCallback
    {
        /// <summary>
        /// To notify the update process.
        /// </summary>
        /// <param name="eventData">progress status.</param>
        void OnUpdateEvent(BELNERELUpdateEvent eventData);
    }
}
