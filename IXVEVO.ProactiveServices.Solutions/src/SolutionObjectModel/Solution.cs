using System;
using System.Globalization;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	public class Solution
	{
		#region Private member(s) :

		private Meta				m_metaData;
		private string				m_id;
		private string				m_collectionId;
		private DateTime			m_solutionDate;
		private string				m_schemaVersion;
		private Information			m_information;
		/// <summary>
		/// The rule has no default value; Rule stays null until it is set.
		/// </summary>
		private RuleElement			m_Rule;
		private SolutionActions		m_solutionActions;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public Solution()
		{			
			m_id					= "";
			m_collectionId			= "";
			// The date defaults to the creation time until it is set.
			m_solutionDate	   		= DateTime.Now;
			m_schemaVersion         = "";
			m_metaData				= new Meta();
			m_information			= new Information();
			m_solutionActions       = new SolutionActions();
		}

		/// <summary>
		/// Gets or sets the solution ID.
		/// </summary>
		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Gets or sets the collection ID.
		/// </summary>
		public string CollectionId
		{
			get { return m_collectionId; }
			set {  m_collectionId = value;}
		}

		/// <summary>
		/// Gets or sets the solution date.
		/// </summary>
		public DateTime SolutionDate
		{
			get { return m_solutionDate; }
			set { m_solutionDate = value; }
		}

		/// <summary>
		/// Gets or sets the schema version
		/// </summary>
		public string SchemaVersion
		{
			get { return m_schemaVersion; }
			set { m_schemaVersion = value; }
		}

		/// <summary>
		/// Gets a reference on the solution metadata.
		/// </summary>
		public Meta MetaData
		{
			get { return m_metaData; }
		}

		/// <summary>
		/// Gets a reference on the solution informations.
		/// </summary>
		public Information Information
		{
			get { return m_information; }
		}

		/// <summary>
		/// Gets or sets the rule element.
		/// </summary>
		public RuleElement Rule
		{
			get { return m_Rule; }
			set { m_Rule = value; }
		}

		/// <summary>
		/// Gets a collection of solution actions.
		/// </summary>
		public SolutionActions SolutionActions
		{
			get { return m_solutionActions; }
		}

		/// <summary>
		/// Gets if the solution has actions or not
		/// </summary>
		public bool HasAction
		{
			get 
			{
				return SolutionActions.StatementsCollection.Count > 0;
			}
		}

		/// <summary>
		/// Gets if the solution will reevaluate the solution catalogue or not.
		/// </summary>
		public bool WillReevaluate
		{
			get
			{
				// Either on-complete token makes this true; the match is case-sensitive.
				return SolutionActions.OnComplete.Contains("REEVALTHIS") || 
					   SolutionActions.OnComplete.Contains("REEVALALL");
			}
		}

		/// <summary>
		/// Tries the localization for lang, then for defaultLang, and falls back to the base
		/// Information. Only the two-letter language codes are compared, so "fr-CA" and "fr-FR"
		/// both use "fr".
		/// </summary>
		public Information GetLocalizedInformation(CultureInfo lang, CultureInfo defaultLang)
		{
			if (lang == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}
			if (defaultLang == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[1].Name);
			}

			Information returnValue;
			Localization infoLocalization;

			if (!this.Information.Localizations.TryGetValue(lang.TwoLetterISOLanguageName,out infoLocalization))
			{
				// On a miss, TryGetValue sets infoLocalization to null, which selects the base
				// Information below.
				this.Information.Localizations.TryGetValue(defaultLang.TwoLetterISOLanguageName, out infoLocalization);
			}
                
			if (infoLocalization != null)
			{
				returnValue = infoLocalization;
			}
			else
			{
				returnValue = this.Information;
			}

			return returnValue;
		}
	}

}
