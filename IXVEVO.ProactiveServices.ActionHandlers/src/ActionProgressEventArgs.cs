using System;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;


namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Arguments for the event raised by an Action when it wants to
    /// report some progress.
    /// </summary>
    public class ActionProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given; the 0 to 100 range is not checked here.
        /// </summary>
        private int progressPercentage;
        private Action action;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="action">The action that reports its progress</param>
        /// <param name="progressPercentage">The action progress as a percentage value between 0 and 100</param>
        public ActionProgressEventArgs(Action action, int progressPercentage)
        {
            this.action = action;
            this.progressPercentage = progressPercentage;
        }

        /// <summary>
        /// Gets the progress information
        /// </summary>
        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }

        /// <summary>
        /// Gets the reporting action
        /// </summary>
        public Action Action
        {
            get { return action; }
        }
    }
}
