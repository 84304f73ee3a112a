namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	/// <summary>
	/// Summary description for NotElement.
	/// </summary>
    public class NotElement : RuleElement
    {
        #region Member variables
        private RuleElement m_element;
        #endregion Member variables

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotElement()
        {
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets/sets the rule element contained in the Not Element.
        /// </summary>
        /// <value>
        /// The rule element in the Not Element.
        /// </value>
        public RuleElement Element
        {
            get
            {
                return m_element;
            }

            set
            {
                m_element = value;
            }
        }
        #endregion Properties
    }
}
