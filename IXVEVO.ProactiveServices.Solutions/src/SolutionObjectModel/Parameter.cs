using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for Parameter.
	/// </summary>
    public class Parameter
	{
		#region Member Variables
		private ReplaceableStringCollection		m_values;
		private string							m_name;
		private bool							m_isAscii;
		private bool							m_isPayLoad;
		#endregion Member Variables	

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public Parameter()
		{
			// Values are resolved against client settings, runtime variables, remote rule and
			// response settings and the coordinator. This is narrower than VariableSources.All.
			m_values	= new ReplaceableStringCollection(VariableSources.ClientSettings | VariableSources.RuntimeVariables | VariableSources.RemoteRuleSettings | VariableSources.RemoteResponseSettings | VariableSources.Coordinator);
		}
		#endregion Constructor
		
		#region Properties
        /// <summary>
        /// Gets/sets the name of the paramter.
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Gets the values of the parameter.
        /// </summary>
        public ReplaceableStringCollection Values
        {
            get
            {
                return m_values;
            }
        }

        /// <summary>
        /// Gets/sets the payload flag.
        /// </summary>
        public bool IsPayload
        {
            get
            {
                return m_isPayLoad;
            }

            set
            {
                m_isPayLoad = value;
            }
        }

        /// <summary>
        /// Gets/sets the ascii flag.
        /// </summary>
        public bool IsAscii
        {
            get
            {
                return m_isAscii;
            }

            set
            {
                m_isAscii = value;
            }
        }
        #endregion Properties		
	}
}
