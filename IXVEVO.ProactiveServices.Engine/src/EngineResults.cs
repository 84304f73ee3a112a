using System;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// Outcome of an evaluation: Success, Failure and Error for a rule element (its comparison
    /// held, did not hold, or could not be made); Evaluated and NotApplicable for a solution (its
    /// rule held and the solution was prescribed, or not).
    /// </summary>
    public enum EvaluationResult
    {
        NotApplicable,
        Evaluated,
        Success,
        Failure,
        Error
    }

    /// <summary>
    /// Outcome of one action.
    /// </summary>
    public enum ExecuteActionResult
    {
        Success,
        Failure,
        /// <summary>The action was stopped on request; no further action runs.</summary>
        StopProcessing
    }

    /// <summary>
    /// Outcome of the actions of a solution. ReevaluateSolution and ActionsStatusNone may come
    /// with either ActionsExecuted or ErrorsOccured.
    /// </summary>
    [Flags]
    public enum ExecuteActionsResult
    {
        NoActionExecuted = 0,
        ActionsExecuted = 0x01,
        ErrorsOccured = 0x02,
        /// <summary>The solution asks to be evaluated again after its actions.</summary>
        ReevaluateSolution = 0x04,
        /// <summary>The solution asks to be disabled after its actions.</summary>
        ActionsStatusNone = 0x08
    }
}
