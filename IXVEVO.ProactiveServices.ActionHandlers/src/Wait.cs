using System;
using System.Threading;


using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;



/// <summary>        
/// The Wait Action had not been fully specified in Solution DL V2.0. From
/// section 15.1 (page 48) of the Solution Documentation 2.0 document:
/// "This action causes the Solution to wait for the given number of milliseconds
/// before executing the next Action."
/// </summary>     
namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler for executing the Wait action.
    /// </summary>
    public class Wait: ActionHandlerBaseImpl, IActionHandler
    {
        const string WaitLengthParameterNameConstant = "WaitLength";
        /// <summary>
        /// Sleeping in steps of one second means a stop request is noticed within about a second.
        /// </summary>
        const int WaitStepConstant = 1000; // step size in milliseconds for processing interruption logic in between

        /// <summary>
        /// Executes the Wait action
        /// </summary>
        /// <param name="rha">The RadarHostingApplication object from radarHostingApplicationManagementProvider.</param>
        /// <param name="applicationName">The name of the application the action handler is invoked from.</param>
        /// <param name="device">The device facade to perform actions on.</param>
        /// <param name="action">The Action object from the solution that contains the parameters of the action.</param>
        /// <param name="solution">The Solution object for the current solution the action is part of. Can be used to read the values of 
        /// solution variables in the case of the action item requiring knowledge of values set in earlier execution attempts</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // Logging and parameter validity checks are implemented in the base class:
            base.Execute(rha, applicationName, device, action, solution);

            // check param and convert to int number
            int WaitLength = ActionHandlerBaseImpl.GetParameterValueAsInt(action, WaitLengthParameterNameConstant, true);
            // actionTimeLeft counts down from WaitLength in milliseconds.
            int actionTimeLeft = WaitLength;

            bool requestedStop = ActionHandlerBaseImpl.WasStopRequested(applicationName);


            // Zero or negative lengths are rejected, which also keeps WaitLength from being 0 in
            // the progress division.
            if (0 >= WaitLength)
            {
                throw new ParameterInvalidException(null, null, WaitLengthParameterNameConstant, WaitLength.ToString());
            }
            
            while (!requestedStop  //interruption to check
                && (actionTimeLeft >  0)) //interval to process
            {
                int nowTime, afterMs;
                // The sign bit is masked off so that a TickCount wrap cannot make the elapsed time
                // negative.
                nowTime = Environment.TickCount & int.MaxValue; //start the clock
                
                //forward 1000ms
                System.Threading.Thread.Sleep(Math.Min(WaitStepConstant, actionTimeLeft));
                // The stop flag is checked right after each sleep so that the loop ends before the
                // next step.
                requestedStop = ActionHandlerBaseImpl.WasStopRequested(applicationName);

                afterMs = Environment.TickCount & int.MaxValue;
                // Each step removes at least 1000 ms; example: WaitLength 2500 sleeps 1000, 1000
                // and 500 ms, and is done after 3 steps.
                actionTimeLeft -= Math.Max(WaitStepConstant, afterMs - nowTime);//adjust for work


                //progess only for execution
                #region Progress
                if (actionTimeLeft > 0                 // Do not call OnActionProgress when finishing.
                    && StatusType.Execution_Action == action.StatusType) 
                {
                    // Example: WaitLength 4000 with 3000 left reports 25.
                    int newProgress = (100 * (WaitLength - actionTimeLeft)) / WaitLength;
                    
                    base.OnActionProgress(action, newProgress);
                }
                #endregion
            }


            #region Progress
            // Progress step 1 - "Finish":
            if (StatusType.Execution_Action == action.StatusType)
            {
                // Unlike the file actions, 100 is reported even when the wait was stopped, and the
                // stop is thrown afterwards.
                base.OnActionProgress(action, 100);
            }
            #endregion

            #region ExceptionBehavior
            // Execution stopped if asked:
            if (requestedStop)
            {
                throw new ExecutionStoppedException();
            }
            #endregion
        }
    }
}
