using System;

using IXVEVO.ProactiveServices.Ccl.DataFile;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for Variable.
	/// </summary>
	public class Variable
	{
		#region Member Variables
		private string			m_xPath;
		private string			m_location;
		private string			m_source;
		private int				m_length;
		private int				m_startIndex;
		private DataFormat		m_format;
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		internal Variable()
		{
			m_format					= DataFormat.None;
            m_source                    = String.Empty;
            m_location                  = String.Empty;
            m_xPath                     = String.Empty;
			// -1 in StartIndex and Length marks an unset value. Source, Location and XPath start
			// empty, never null.
			m_startIndex				= -1;
			m_length					= -1;
		}
		#endregion Constructor

		#region Properties
        /// <summary>
		/// Gets/sets the data format of the variable value.
		/// </summary>
		/// <value>
		/// The format of the variavle value.
        /// </value>
		public DataFormat Format
		{
			get
			{
				return m_format;
			}

			set
			{
				m_format = value;
			}
		}

        /// <summary>
        /// Gets/sets the start index of the substring to use as the variable value.
        /// </summary>
        /// <value>
        /// The start value of the substring.
        /// </value>
		public int StartIndex
		{
			get
			{
				return m_startIndex;
			}

			set
			{
				m_startIndex = value;
			}
		}

        /// <summary>
        /// Gets/Sets the length of the string to use in the variable value.
        /// </summary>
        /// <value>
        /// The length of the substring.
        /// </value>
		public int Length
		{
			get
			{
				return m_length;
			}

			set
			{
				m_length = value;
			}
		}

        /// <summary>
        /// Gets/Sets the source of the variable.
        /// </summary>
        /// <value>
        /// The source of the variable.
        /// </value>
        public string Source
        {
            get
            {
                return m_source;
            }

            set
            {
                m_source = value;
            }
        }

        /// <summary>
        /// Gets/sets the file of the variavle.
        /// </summary>
        /// <value>
        /// The location of the variable.
        /// </value>
        public string Location
        {
            get
            {
                // Variables are replaced on each read, and the setter stores the raw template.
                return VariablesManager.Instance.Replace(m_location, VariableSources.All);
            }

            set
            {
                m_location = value;
            }
        }

        /// <summary>
        /// Gets/sets the xPath of the variavle.
        /// </summary>
        /// <value>
        /// The xPath of the variable.
        /// </value>
        public string XPath
        {
            get
            {
                return VariablesManager.Instance.Replace(m_xPath, VariableSources.All);
            }


            set
            {
                m_xPath = value;
            }
        }
		#endregion Properties
}
}
