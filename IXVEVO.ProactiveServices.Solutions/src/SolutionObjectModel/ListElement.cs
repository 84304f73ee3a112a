/*
 * A rule element that pairs a Variable with an optional inner RuleElement. The Variable is created
 * in the constructor and cannot be replaced; the inner element stays null until it is set.
 */
namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public class ListElement : RuleElement
    {
        #region Members

        private RuleElement m_element;
        private Variable m_variabe;

        #endregion

        #region Init

        public ListElement()
        {
            m_variabe = new Variable();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Variable element
        /// </summary>
        public Variable Var
        {
            get { return m_variabe; }
        }

        /// <summary>
        /// Gets or sets Element
        /// </summary>
        public RuleElement Element
        {
            get { return m_element; }
            // Any RuleElement is accepted here, including null.
            set { m_element = value; }
        }

        #endregion
    }
}
