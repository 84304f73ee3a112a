using System;

using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for AdditionalInformation.
	/// </summary>
	public class AdditionalInformation
	{
		#region Member Variables
		private string				m_label;
		private string				m_url;
		#endregion Member Variables
		
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public AdditionalInformation()
		{
			// Url and Label default to empty. Variables are replaced on every get, so the raw
			// template is kept and the getter's result can change between calls.
			m_url					= String.Empty;
			m_label					= String.Empty;
		}
		#endregion Constructor
		#region Properties

		/// <summary>
		/// Returns the url information.
		/// </summary>
		/// <value>
		/// The additional information url.
		/// </value>
		public string Url
		{
			get
			{
			    return VariablesManager.Instance.Replace(m_url, VariableSources.All);
			}

			set
			{
				m_url = value;
			}
		}

		/// <summary>
		/// Gets/sets the label of the additional information.
		/// </summary>
		/// <value>
		/// The additional information references label.
		/// </value>
		public string Label
		{
			get
			{
                return VariablesManager.Instance.Replace(m_label, VariableSources.All);
			}

			set
			{
				m_label = value;
			}
		}
		#endregion Properties
	}
}
