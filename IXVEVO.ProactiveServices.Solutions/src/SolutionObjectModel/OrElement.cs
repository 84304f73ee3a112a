namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for OrElement.
	/// </summary>
	public class OrElement : RuleElement
	{
		/// <summary>
		/// These child elements are held as an OR group; the collection starts empty.
		/// </summary>
		private RuleElementsCollection		m_elements;

		/// <summary>
		/// Constructor
		/// </summary>
		public OrElement()
		{
			m_elements = new RuleElementsCollection();
		}

		/// <summary>
		/// Gets a collection of rule elements.
		/// </summary>
		public RuleElementsCollection Elements
		{
			get { return m_elements; }
		}
	}
}
