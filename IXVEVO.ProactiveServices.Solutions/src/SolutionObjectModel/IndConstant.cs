using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for IndConstant.
	/// </summary>
    public class IndConstant
	{
       #region Member Variables
		private ReplaceableStringCollection  m_values;
		private DataFormat					 m_format;
		#endregion Member Variables
		
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		internal IndConstant()
		{
			// Values resolve against every variable source. The format starts as None.
			m_values						= new ReplaceableStringCollection(VariableSources.All);
			m_format						= DataFormat.None;
		}
		#endregion Constructor
		
		#region Properties
		/// <summary>
		/// Gets/Sets the format of the value.
		/// </summary>
		/// <value>
		/// The format of the value.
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
		/// Gets the value.
		/// </summary>
		/// <value>
		/// The value.
		/// </value>
		public ReplaceableStringCollection Values
		{
			get
			{
				return m_values;
			}
		}
		#endregion Properties
    }
}
