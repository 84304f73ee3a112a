/*
 * A binary comparison atom with a left variable, a right variable, a right constant and a relation
 * operator. The operand objects are created once in the constructor and exposed without setters,
 * so callers fill them in place. Rel starts as None.
 */
namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public class AtomBinaryElement: AtomElement
    {
        private Variable m_leftVar;
        private Variable m_rightVar;
        private BinaryOperator m_rel;
        private IndConstant m_rightConst;

        public AtomBinaryElement()
        {
            m_leftVar = new Variable();
            m_rightVar = new Variable();
            m_rightConst = new IndConstant();
            m_rel = BinaryOperator.None;
        }

        public Variable LeftVar
        {
            get
            {
                return m_leftVar;
            }
        }

        public Variable RightVar
        {
            get
            {
                return m_rightVar;
            }
        }

        public BinaryOperator Rel
        {
            set
            {
                m_rel = value;
            }
            get
            {
                return m_rel;
            }
        }

        public IndConstant RightInd
        {
            get
            {
                return m_rightConst;
            }
        }
    }
}
