using System.Collections.Specialized;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for Meta.
	/// </summary>
	public class Meta
	{
		#region Member variables
		private StringCollection	m_languages; 
		private StringCollection	m_models;
		private StringCollection	m_products;
		private StringCollection	m_operatingSystems;
		private StringCollection	m_targets;
		private AttributesDictionary	m_attributes;
		private Severity			m_severity;
		#endregion Member variables
 
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		internal Meta()
		{
			// Every collection is created empty and never null, and callers fill them through the
			// getters. Severity defaults to None.
			m_languages			= new StringCollection();
			m_models			= new StringCollection();
			m_products			= new StringCollection();
			m_operatingSystems	= new StringCollection();
			m_targets			= new StringCollection();
			m_attributes		= new AttributesDictionary();
			m_severity			= Severity.None;
		}
		#endregion Constructor

		#region Properties
        /// <summary>
        /// Gets/sets the Severity of the solution;
        /// </summary>
        /// <value>
        /// The severity of the solution.
        /// </value>
        public Severity Severity
        {
            get
            {
                return m_severity;
            }

            set
            {
                m_severity = value;
            }
        }
        
		/// <summary>
		/// Gets the string collection representing the supported languages.
		/// </summary>
		/// <value>
		/// The collection representing the supported languages.
		/// </value>
		public StringCollection Languages
		{
			get
			{
				return m_languages;
			}
		}

		/// <summary>
		/// Gets the string collection representing the supported models.
		/// </summary>
		/// <value>
		/// The collection representing the supported models.
		/// </value>
		public StringCollection Models
		{
			get
			{
				return m_models;
            }
        }

        /// <summary>
        /// Gets the string collection representing the supported products.
        /// </summary>
        /// <value>
        /// The collection representing the supported products.
        /// </value>
        public StringCollection Products
        {
            get
            {
                return m_products;
            }
        }

        /// <summary>
        /// Gets the string collection representing the supported operating system.
        /// </summary>
        /// <value>
        /// The collection representing the supported operating system.
        /// </value>
        public StringCollection OperatingSystems
        {
            get
            {
                return m_operatingSystems;
            }
        }

        /// <summary>
        /// Gets the string collection representing the supported targets.
        /// </summary>
        /// <value>
        /// The collection representing the supported targets.
        /// </value>
        public StringCollection Targets
        {
            get
            {
                return m_targets;
            }
        }

        /// <summary>
        /// Gets the collection representing the attributes.
        /// </summary>
        /// <value>
        /// The dictionary representing the attributes.
        /// </value>
        public AttributesDictionary Attributes
        {
            get
            {
                return m_attributes;
            }
        }
        #endregion Properties
	}
}
