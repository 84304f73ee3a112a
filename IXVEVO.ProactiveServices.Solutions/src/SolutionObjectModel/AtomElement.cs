/*
 * Base for atom rule elements, holding an atom data type that starts as None. The unary atom adds
 * one variable, created in its constructor and filled in place, and a unary operator that starts
 * as None. The internal constructor limits subclasses to this assembly.
 */
using System;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public abstract class AtomElement : RuleElement
    {
        private AtomDataType m_type;

        internal AtomElement()
            : base()
        {
            m_type = AtomDataType.None;
        }

        public AtomDataType Type
        {
            set
            {
                m_type = value;
            }
            get
            {
                return m_type;
            }
        }
    }

    public class AtomUnaryElement : AtomElement
    {
        private Variable m_variable;
        private UnaryOperator m_rel;

        public AtomUnaryElement()
        {
            m_variable = new Variable();
            m_rel = UnaryOperator.None;
        }

        public Variable Var
        {
            get
            {
                return m_variable;
            }
        }

        public UnaryOperator Rel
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
    }
}
