using System;

namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// Progress of a job sent to a device; a handler may ask to cancel it.
    /// </summary>
    public class SendJobToDeviceEventArgs : EventArgs
    {
        /// <summary>Creates the arguments for the given progress.</summary>
        public SendJobToDeviceEventArgs(int progressPercentage)
        {
            ProgressPercentage = progressPercentage;
        }

        /// <summary>Percentage of the job sent.</summary>
        public int ProgressPercentage { get; private set; }

        /// <summary>Set by a handler to ask the hosting application to cancel the job.</summary>
        public bool Cancel { get; set; }

        /// <summary>Set by the hosting application when the job ended because it was cancelled.</summary>
        public bool FinishedByCancel { get; set; }
    }
}
