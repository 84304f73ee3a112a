using System;

namespace IXVEVO.ProactiveServices.Solutions
{
    /// <summary>
    /// Arguments to pass with a SolutionRequestEvent.
    /// </summary>
	public class SolutionRequestEventArgs : EventArgs
	{
        #region Member Variables
		private string m_solutionId;
        private SolutionStatus m_solutionStatus;
        /// <summary>
        /// This is 0 when only a solution ID is given.
        /// </summary>
        private int m_currentSolutionNumber; // INDICATE WHICH SOLUTION IS CURRENTLY PROCESSED
        #endregion Member Variables

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="solutionId">Solution Id.</param>
        /// <param name="solutionStatus">Solution stage (pes request, pes response, execution).</param>
        /// <param name="currentSolutionNumber">Solution order in the execution queue.</param>
        internal SolutionRequestEventArgs(
            string solutionId,
            SolutionStatus solutionStatus,
            int currentSolutionNumber)
        {
            SetSolutionId(solutionId);
            SetSolutionStatus(solutionStatus);
            SetCurrentSolutionNumber(currentSolutionNumber);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="solutionId">Solution Id.</param>
        internal SolutionRequestEventArgs(
            string solutionId)
        {
            // The status defaults to None and the queue number to 0.
            SetSolutionId(solutionId);
            m_solutionStatus = SolutionStatus.None;
            m_currentSolutionNumber = 0;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets the Solution Id.
        /// </summary>
        public string SolutionId
        {
            get
            {
                return m_solutionId;
            }
        }

        /// <summary>
        /// Gets the solution current stage.
        /// </summary>
        public SolutionStatus SolutionStatus
        {
            get
            {
                return m_solutionStatus;
            }
        }

        /// <summary>
        /// Gets the Solution number in the current execution queue.
        /// </summary>
        public int CurrentSolutionNumber
        {
            get
            {
                return m_currentSolutionNumber;
            }
        }

        /// <summary>
        /// Sets the SolutionId.
        /// </summary>
        /// <param name="value">Solution Id name.</param>
        internal void SetSolutionId(string value)
        {
            m_solutionId = value;
        }

        /// <summary>
        /// Sets the Solution Status.
        /// </summary>
        /// <param name="value">Solution status.</param>
        internal void SetSolutionStatus(SolutionStatus value)
        {
            m_solutionStatus = value;
        }

        /// <summary>
        /// Sets the Solution Number in the execution queue.
        /// </summary>
        /// <param name="value">Solution queue.</param>
        internal void SetCurrentSolutionNumber(int value)
        {
            m_currentSolutionNumber = value;
        }
        #endregion Properties
	}
}
