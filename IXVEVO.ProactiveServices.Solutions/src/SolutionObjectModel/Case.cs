namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for Case.
	/// </summary>
	public class Case
	{
		#region Member Variables
		private bool			m_isDefault;
		private string			m_caseValue;
		private ActionsCollection	m_actions;
		#endregion Member Variables
		
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		internal Case(int sequenceBase)
		{
			m_actions = new ActionsCollection(sequenceBase);
		}
		#endregion Constructor
		
		#region Properties
		/// <summary>
		/// Gets the collection of actions.
		/// </summary>
		/// <value>
		/// The actions collection.
		/// </value>
		public ActionsCollection Actions
		{
			get
			{
				return m_actions;
			}
		}

		/// <summary>
		/// Gets/Set the case value.
		/// </summary>
		/// <value>
		/// The case value.
		/// </value>
		public string CaseValue
		{
			get
			{
				return m_caseValue;
			}

			set
			{
				m_caseValue = value;
			}
		}
		
		/// <summary>
		/// Gets/sets parameter , whether the element is default or not.
		/// </summary>
		/// <value>
		/// The parameter to indicate if the rule element is a default state.
		/// </value>
		public bool IsDefault
		{
			get
			{
				return m_isDefault;
			}

			set
			{
				m_isDefault = value;
			}
		}
		#endregion Properties
	}
}
