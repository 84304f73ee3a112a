using System.Collections.Specialized;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for Localization.
	/// </summary>
	public class Localization : Information
	{
		/// <summary>
		/// This starts empty; callers fill it through the getter.
		/// </summary>
		private StringCollection		m_languages;
        
		/// <summary>
		/// Constructor
		/// </summary>
		public Localization()
		{
			m_languages = new StringCollection();
		}

		/// <summary>
		/// Gets a collection of localized languages
		/// </summary>
		public StringCollection Languages
		{
			get { return m_languages; }
		}
	}
}
