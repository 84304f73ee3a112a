namespace IXVEVO.ProactiveServices.Solutions
{
	/// <summary>
	/// Carries the solution Id together with the error code and message, so a handler knows which
	/// request failed.
	/// </summary>
	public class SolutionRequestErrorEventArgs : RequestErrorEventArgs
	{
		// Member(s) :
		private string	m_solutionId;		// Solution ID

		/// <summary>
		/// Initializes the instance of class SolutionRequestErrorEventArgs with the error code and the error message.
		/// </summary>
		/// <param name="solutionId">The solution Id to use with this event.</param>
		/// <param name="errorCode">The error code to use with this event.</param>
		/// <param name="errorMessage">The error message to use with this event.</param>
		internal SolutionRequestErrorEventArgs(string solutionId, string errorCode, string errorMessage)
			: base(errorCode, errorMessage)
		{
			// Operations :
			SetSolutionId(solutionId);
		}

		/// <summary>
		/// Returns the solution Id.
		/// </summary>
		public string SolutionId
		{
			// Operation(s) :
			get
			{
				return m_solutionId;
			}
		}

		/// <summary>
		/// Sets the new value to the solution Id.
		/// </summary>
		/// <param name="value">The Id to set.</param>
		internal void SetSolutionId(string value)
		{
			// Operation(s) :
			m_solutionId = value;
		}
	}
}
