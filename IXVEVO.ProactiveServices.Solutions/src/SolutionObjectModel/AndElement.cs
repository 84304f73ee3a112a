namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Represents a rule element composed of a 'And' operator .
	/// </summary>
	public class AndElement : RuleElement
	{
		/// <summary>
		/// These child elements are held as an AND group; the collection starts empty.
		/// </summary>
		private RuleElementsCollection		m_elements;

		/// <summary>
		/// Constructor
		/// </summary>
		public AndElement()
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
