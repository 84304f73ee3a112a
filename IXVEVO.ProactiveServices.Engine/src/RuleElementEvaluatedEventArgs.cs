/*
 * Event data carrying one EvaluationResult, set once by the constructor and exposed only through a
 * read-only property.
 */
using System;

namespace IXVEVO.ProactiveServices.Engine
{
    public class RuleElementEvaluatedEventArgs : EventArgs
    {
        private EvaluationResult m_evaluationResult;

        public RuleElementEvaluatedEventArgs(EvaluationResult evaluationResult)
        {
            m_evaluationResult = evaluationResult;
        }

        public EvaluationResult EvaluationResult
        {
            get
            {
                return m_evaluationResult;
            }
        }
    }
}
