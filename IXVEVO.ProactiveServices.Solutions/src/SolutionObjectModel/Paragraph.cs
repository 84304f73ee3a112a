/*
 * Holds one paragraph of solution content: a head, a body, target strings and additional
 * information entries.
 */
using System;
using System.Collections.Specialized;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	public class Paragraph
	{
		#region Private member(s) :

		private AdditionalInformationsCollection		m_additionalInformations;
		private string							m_head;
		private StringCollection				m_targets;
		private string							m_body;
		#endregion

		/// <summary>
		/// Constructor : Initializes a paragraph instance.
		/// </summary>
		public Paragraph()
		{
			// These collections are created once and have no setters, so callers add to them in
			// place.
			m_additionalInformations   = new AdditionalInformationsCollection();
			m_targets                  = new StringCollection();
			m_body					   = "";
			m_head					   = "";
		}

		public StringCollection Targets
		{
			get
			{ 
				return m_targets;
			}
		}

		public string Head
		{
			get
			{ 
				// The raw text is stored exactly as set, and each read passes it through
				// VariablesManager.Instance.Replace with the HP and CCL sources. The returned text
				// can therefore differ from what was assigned and from one read to the next.
				return VariablesManager.Instance.Replace(m_head,VariableSources.HP | VariableSources.CCL);
			}
			set
			{ 
				m_head = value;
			}
		}

		public string Body
		{
			get
			{ 
				return VariablesManager.Instance.Replace(m_body,VariableSources.HP | VariableSources.CCL);
			}
			set
			{ 
				m_body = value;
			}
		}

		/// <summary>
		/// Gets a collection of additional informations into the paragraph.
		/// </summary>
		public AdditionalInformationsCollection AdditionalInformations
		{
			get 
			{ 
				return m_additionalInformations;
			}
		}
	}
}
