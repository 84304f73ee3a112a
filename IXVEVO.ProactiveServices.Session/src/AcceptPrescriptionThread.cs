/*
 * Runs one Accept of a prescribed solution from start to finish inside ThreadProc. It sets the
 * data-adaptor variables, hooks its handlers to a new SolutionsEngine, marks the application as
 * accepting and executes the solution's actions. Depending on the returned flags, it then
 * re-evaluates the solution on one or all managed devices and disables the solution. Finally it
 * sets the application back to Idle and raises a completion event. While the engine runs, the
 * handlers turn engine events into progress notifications on the session manager.
 * IndividualActionExecuted keeps a running overall percentage, using the count from
 * GetActionsCount and the currentAction, currentCase and currentSwitch fields it shares with
 * CompareSequenceId.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Engine;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.Session
{
    /// <summary>
    /// Runs one Accept of a prescribed solution, reports per-action progress to the session
    /// manager, and finishes by raising a completion event.
    /// </summary>
    internal class AcceptPrescriptionThread
    {
        #region Private members
        /// <summary>
        /// Receives every progress and completion notification, and is also used to disable the
        /// solution and to set the application state.
        /// </summary>
        private AutomatedSupportManager sessionManager;
        /// <summary>
        /// Passed to every engine call, and supplies the managed devices that are walked during
        /// re-evaluation.
        /// </summary>
        private IRadarHostingApplicationFacade rha;
        /// <summary>
        /// Never null or empty after construction; it names the accepting wait handle and is
        /// carried in every notification.
        /// </summary>
        private string applicationName;
        private Solution solution;
        private Device device;
        private Prescriptions.Prescription prescription;
        /// <summary>
        /// Set only by IndividualActionExecuted, and read once when the completion arguments are
        /// built.
        /// </summary>
        private bool isStopped;

        // used for progress reporting.
        private int totalActions;
        /// <summary>
        /// Overall percentage for the whole Accept. It is reset in ThreadProc and advanced only in
        /// IndividualActionExecuted.
        /// </summary>
        private int currentProgress;
        /// <summary>
        /// The last executed action. CompareSequenceId matches statements against its SequenceId
        /// and matches nothing while it is null.
        /// </summary>
        private Action currentAction;
        /// <summary>
        /// These two are written only by CompareSequenceId when the current action is found inside
        /// a switch. Otherwise they keep the values from the last such match.
        /// </summary>
        private Case currentCase;
        private Switch currentSwitch;

        //used when we want to return an individual error, from one action executor
        private Exception individualError;
        #endregion

        #region Constructors
        /// <summary>
        /// Every argument except device is checked. Each name is looked up by parameter position (0
        /// sessionManager, 1 rha, 2 applicationName, 3 solution, 5 prescription), so reordering the
        /// parameters changes the reported names.
        /// </summary>
        internal AcceptPrescriptionThread(AutomatedSupportManager sessionManager, IRadarHostingApplicationFacade rha, string applicationName, Solution solution, Device device, Prescriptions.Prescription prescription)
        {
            if (sessionManager == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (rha == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }

            if (applicationName == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[2].Name);
            }
            
            if (solution == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[3].Name);
            }
            
            if (prescription == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[5].Name);
            }

            // The null check above runs first, so Length is only read on a non-null string; an
            // empty name raises ArgumentOutOfRangeException rather than ArgumentNullException.
            if (applicationName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[2].Name);
            }

            this.sessionManager = sessionManager;
            this.rha = rha;
            this.applicationName = applicationName;
            this.solution = solution;
            // A null device is allowed and selects the re-evaluation path in ThreadProc that does
            // not walk every device.
            this.device = device;
            this.prescription = prescription;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// The whole Accept runs synchronously in this method. Only the ExecuteActions call has a
        /// catch-all, so an exception from the variable setters, from creating the handle, or of an
        /// unlisted type during re-evaluation leaves the method before the state is set to Idle and
        /// completion is raised.
        /// </summary>
        internal void ThreadProc()
        {
            //set variables for dataadaptor's configurations
            AutomatedSupportVariablesSetter.SetFolderVariables();
            // Variables are set before the engine is created and run, because the data adaptors'
            // configurations read them. device may be null here.
            AutomatedSupportVariablesSetter.SetDeviceVariables(device);
            AutomatedSupportVariablesSetter.SetMetadataVariables(applicationName, device);
            AutomatedSupportVariablesSetter.SetSolutionVariables(solution);
            AutomatedSupportVariablesSetter.SetPrescriptionVariables(prescription);

            // prepare the engine
            SolutionsEngine solEngine = new SolutionsEngine();
            // All six handlers are attached before ExecuteActions so that every event from the run
            // reaches them. The engine is local, so the subscriptions end with this method.
            solEngine.ExecutingActions += new EventHandler<ActionsEventArgs>(ExecutingActions);
            solEngine.ActionsExecuted += new EventHandler<ActionsEventArgs>(ActionsExecuted);
            solEngine.ExecutingIndividualAction += new EventHandler<ActionEventArgs>(ExecutingIndividualAction);
            solEngine.IndividualActionProgress += new EventHandler<ActionProgressEventArgs>(IndividualActionProgress);
            solEngine.IndividualActionExecuted += new EventHandler<ActionEventArgs>(IndividualActionExecuted);
            solEngine.RuleElementEvaluated += new EventHandler<RuleElementEvaluatedEventArgs>(RuleElementEvaluated);
            
            // set the accepting state
            EventWaitHandle acceptState = new EventWaitHandle(true, EventResetMode.ManualReset, AutomatedSupportManager.EventName(applicationName, ApplicationState.Accepting));
            // For a named handle that already exists, the constructor's initial state is not
            // applied, so this explicit Set makes sure the accepting event is signalled either
            // way. The handle is neither reset nor closed here; leaving the Accepting state goes
            // through SetState below.
            acceptState.Set();

            // do the accept
            totalActions = this.GetActionsCount(solution);
            currentProgress = 0;
            ExecuteActionsResult executeActionsResult = ExecuteActionsResult.NoActionExecuted;
            // Stays null unless one of the catches below assigns it. Otherwise it is the error
            // carried in the completion arguments.
            Exception error = null;
            // The listed exceptions, and any other exception, are turned into ErrorsOccured so the
            // state is set back to Idle and completion is reported.
            try
            {
                // The returned value is a flag set; its bits decide below whether to re-evaluate,
                // whether to disable the solution and whether the Accept succeeded.
                executeActionsResult = solEngine.ExecuteActions(rha, applicationName, device, solution);
            }
            catch (ArgumentNullException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (NoInternetConnectionException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (NoAdminRightsException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (SpoolerRunningException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (SpoolerNotRunningException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (SourceNotFoundException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (NotEnoughHardDiskException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (PrinterBusyOrNotConnectedException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (WrongCountsOnCompleteException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (SolutionReevaluationFailedException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (InvalidValuesOnCompleteException ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                error = ex;
                executeActionsResult = ExecuteActionsResult.ErrorsOccured;
            }
            // ExecuteActionsResult is a flag set, so each bit is tested on its own. ErrorsOccured,
            // by contrast, is compared by equality further down.
            bool isStatusNone = ((executeActionsResult & ExecuteActionsResult.ActionsStatusNone) == ExecuteActionsResult.ActionsStatusNone);
            // Both flags can be set together; in that case re-evaluation runs first and the
            // solution is disabled afterwards.
            bool reevaluateSolution = ((executeActionsResult & ExecuteActionsResult.ReevaluateSolution) == ExecuteActionsResult.ReevaluateSolution);
            
            // reevaluate solution in all the devices.

            if (reevaluateSolution)
            {
                AcceptPrescriptionProgressChangedEventArgs evtArgs;
                // Starts as NotApplicable so that a caught evaluation failure is reported as not
                // applicable.
                EvaluationResult evaluationResult = EvaluationResult.NotApplicable;
                // With no device, a single evaluation runs against null and reports start and end,
                // each at 100 percent.
                if (device == null)
                {
                    // The first notification always carries false, because the evaluation has not
                    // run yet.
                    evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.Reevaluating, device, solution, null, 0, false, 100, null);
                    sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
                    try
                    {
                        // Only the exception types listed below are caught; any other type
                        // propagates out of ThreadProc.
                        evaluationResult = solEngine.EvaluateSolution(rha, applicationName, null, solution);
                    }
                    catch (ArgumentNullException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated. Solution cannot be null." + ex);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated. Solution, radarContext and metadataDoc should have Schema Version set." + ex);
                    }
                    catch (DataAdaptors.Exceptions.LanguageNotCompatibleException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                    }
                    catch (DataAdaptors.Exceptions.OperatingSystemNotCompatibleException ex)
                    {
                        //ignore exception. If operating system is not compatible, ignore it.
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                    }
                    catch (DataAdaptors.Exceptions.ModelNotCompatibleException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                    }
                    catch (DataAdaptors.Exceptions.ProductNumberNotCompatibleException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                    }
                    catch (DataAdaptors.Exceptions.WrongSchemaVersionException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated because of wrong schema version." + ex);
                    }
                    catch (DataAdaptors.Exceptions.HostApplicationNotTargettedException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated because host application is not targetted." + ex);
                    }
                    // The boolean reports whether the solution still applies; any caught failure
                    // leaves NotApplicable and reports false.
                    evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.Reevaluating, device, solution, null, 0, (evaluationResult == EvaluationResult.Evaluated) ? true : false, 100, null);
                    sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
                }
                else
                {
                    // Prescription variables are cleared before evaluating other devices so that
                    // this prescription's values do not influence them.
                    AutomatedSupportVariablesSetter.RemovePrescriptionVariables(prescription);
                    //device evaluation
                    DevicesCollection managedDevices = rha.ManagedDevices;
                    // Each managed device produces two Reevaluating notifications, one before and
                    // one after its evaluation, both with an overall progress of 100.
                    foreach (Device devCollection in managedDevices)
                    {
                        // Per-device variables must be set before EvaluateSolution, since the
                        // evaluation reads them. The events carry devCollection.
                        AutomatedSupportVariablesSetter.SetDeviceVariables(devCollection);
                        evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.Reevaluating, devCollection, solution, null, 0, false, 100, null);
                        sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
                        // Reset for each device so that an Evaluated result from an earlier device
                        // is not carried into a device whose evaluation throws.
                        evaluationResult = EvaluationResult.NotApplicable;
                        try
                        {
                            evaluationResult = solEngine.EvaluateSolution(rha, applicationName, devCollection, solution);
                        }
                        catch (ArgumentNullException ex)
                        {
                            //ignore exception.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated. Solution cannot be null." + ex);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            //ignore exception.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated. Solution, radarContext and metadataDoc should have Schema Version set." + ex);
                        }
                        catch (DataAdaptors.Exceptions.LanguageNotCompatibleException ex)
                        {
                            //ignore exception. If language is not compatible. Evaluation stops for this solution on current device.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                        }
                        catch (DataAdaptors.Exceptions.OperatingSystemNotCompatibleException ex)
                        {
                            //ignore exception. If operating system is not compatible, ignore it.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                        }
                        catch (DataAdaptors.Exceptions.ModelNotCompatibleException ex)
                        {
                            //ignore exception.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                        }
                        catch (DataAdaptors.Exceptions.ProductNumberNotCompatibleException ex)
                        {
                            //ignore exception.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated on the device." + ex);
                        }
                        catch (DataAdaptors.Exceptions.WrongSchemaVersionException ex)
                        {
                            //ignore exception.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated because of wrong schema version." + ex);
                        }
                        catch (DataAdaptors.Exceptions.HostApplicationNotTargettedException ex)
                        {
                            //ignore exception.
                            System.Diagnostics.Debug.WriteLine("The solution cannot be evaluated because host application is not targetted." + ex);
                        }

                        evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.Reevaluating, devCollection, solution, null, 0, (evaluationResult == EvaluationResult.Evaluated) ? true : false, 100, null);
                        sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
                    }
                }
            }

            // disable the solution
            if (isStatusNone)
            {
                // Runs after any re-evaluation and uses only the solution's Id.
                sessionManager.DisableSolution(applicationName, solution.Id);
            }

            // set the idle state
            sessionManager.SetState(applicationName, ApplicationState.Idle);

            // notify that Accept has finished
            bool result = (executeActionsResult != ExecuteActionsResult.ErrorsOccured);
            //get individual error
            if (result == false && error == null)
            {
                // When the engine reported errors without throwing, the error from the most
                // recently executed action is reported instead.
                error = individualError;
            }
            // Carries the constructor's device, which may be null, rather than any device used
            // during re-evaluation, together with the stop flag.
            AcceptPrescriptionCompletedEventArgs completedArgs = new AcceptPrescriptionCompletedEventArgs(applicationName, result, device, solution, error, isStopped, null);
            sessionManager.OnAcceptPrescriptionCompleted(completedArgs);
        }
        #endregion
        
        #region Private methods
        /// <summary>
        /// This handler and ActionsExecuted only validate their arguments; they send no
        /// notification.
        /// </summary>
        private void ExecutingActions(object sender, ActionsEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (e == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }
        }

        private void ActionsExecuted(object sender, ActionsEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (e == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }
        }

        private void ExecutingIndividualAction(object sender, ActionEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (e == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }
            
            // Reports the action as starting, with 0 for its own progress. The overall progress
            // does not change until the action finishes. The device comes from the event
            // arguments.
            AcceptPrescriptionProgressChangedEventArgs evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.ExecutingAction, e.Device, solution, e.Action, 0, false, currentProgress, null);
            sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
        }
        
        private void IndividualActionProgress(object sender, ActionProgressEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (e == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }
            
            // Passes the action's own percentage with the unchanged overall progress. Unlike the
            // other action handlers, it reports the thread's device rather than e.Device.
            AcceptPrescriptionProgressChangedEventArgs evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.ExecutingAction, device, solution, e.Action, e.ProgressPercentage, false, currentProgress, null);
            sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
        }

        private void IndividualActionExecuted(object sender, ActionEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (e == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }

            // Overwritten on every executed action, including with null, so ThreadProc sees only
            // the last action's error.
            individualError = e.Error;
            // Must be assigned before Find, because CompareSequenceId reads it.
            currentAction = e.Action; //for total progress

            // Find calls CompareSequenceId, which also sets currentCase and currentSwitch as a
            // side effect; those values are needed in the Switch branch below.
            Statement found = solution.SolutionActions.StatementsCollection.Find(new Predicate<Statement>(CompareSequenceId));
            // Find returns null when no statement matches; progress then stays the same, but the
            // ActionExecuted notification is still sent.
            if (found != null)
            {
                if (found is Action)
                {
                    // Integer division: with 3 actions each step adds 33, so the total reaches 99
                    // rather than 100.
                    currentProgress += (100 / totalActions);
                }
                else // it is a Switch
                {
                    // The largest case's count is the same value GetActionsCount added for this
                    // switch, so the switch's share of the total is the same in both places.
                    int actionCount = this.GetMaxActionsCountInSwitch(currentSwitch);
                    // This is the action's position within its case, taken from the last two
                    // digits of its sequence id plus one. For example, sequence id 205 gives 5 + 1
                    // = 6.
                    int actionIndexInCase = (currentAction.SequenceId - (currentAction.SequenceId / 100) * 100) + 1;
                    // The last two digits of the sequence id are treated as the action's
                    // zero-based position in its case. For example, in a case of 2 actions with
                    // max 4 and total 8, ids x00 and x01 each add 25, so together they add 50,
                    // which is 4/8 of 100.
                    currentProgress = ComputeProgressForSwitchAction(currentProgress, actionIndexInCase, currentCase.Actions.Count, actionCount, totalActions);
                }
            }

            // Per-action progress is 100 here, and the boolean is true only for Success; any other
            // result reports false.
            AcceptPrescriptionProgressChangedEventArgs evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.ActionExecuted, e.Device, solution, e.Action, 100, (e.Result == ExecuteActionResult.Success), currentProgress, null);
            sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);

            // if the client side stops accepting we need to stop too.
            if (e.Result == ExecuteActionResult.StopProcessing)
            {
                // The flag only travels in the completion arguments; this handler does not stop
                // the engine itself.
                isStopped = true;
            }

        }

        /// <summary>
        /// Sends a Reevaluating notification at overall 100 for each evaluated rule element. It
        /// always carries the thread's device, not the device currently being evaluated in the
        /// re-evaluation loop.
        /// </summary>
        private void RuleElementEvaluated(object sender, RuleElementEvaluatedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (e == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }

            AcceptPrescriptionProgressChangedEventArgs evtArgs = new AcceptPrescriptionProgressChangedEventArgs(applicationName, AcceptPrescriptionState.Reevaluating, device, solution, null, 0, false, 100, null);
            sessionManager.OnAcceptPrescriptionProgressChanged(evtArgs);
        }
        #endregion

        #region Progress reporting methods
        /// <summary>
        /// Gets the number of actions in a solution. A Switch counts as the number of actions in its largest case.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <returns>Then number of actions</returns>
        private int GetActionsCount(Solution solution)
        {
            int actionsCount = 0;
            StatementsCollection statementCollection = solution.SolutionActions.StatementsCollection;
            // An empty statement collection gives 0. Any statement that is not an Action is
            // handled as a Switch.
            foreach (Statement statement in statementCollection)
            {
                if (statement is Action)
                {
                    actionsCount++;
                }
                else
                {
                    // For example, the statements Action, Switch {A: 2, B: 3}, Action give 1 + 3 +
                    // 1 = 5.
                    actionsCount += this.GetMaxActionsCountInSwitch(statement as Switch);
                }
            }

            return actionsCount;
        }

        /// <summary>
        /// Returns the action count of the largest case, or 0 if the switch has no cases.
        /// </summary>
        private int GetMaxActionsCountInSwitch(Switch s)
        {
            int maxActionsCount = 0;

            foreach (KeyValuePair<string, Case> kvp in s.Cases)
            {
                maxActionsCount = Math.Max(maxActionsCount, kvp.Value.Actions.Count);
            }

            return maxActionsCount;
        }

        /// <summary>
        /// Because each division truncates separately, the steps of a case still add up to exactly
        /// 100 before scaling. For example, with 3 actions, 100*1/3 = 33, 100*2/3 = 66 and 100*3/3
        /// = 100, giving steps of 33, 33 and 34.
        /// </summary>
        private int ComputeProgressForSwitchAction(int currentProgress, int actionIndexInCase, int actionsCountInCase, int maxActionsCountInSwtich, int totalActionsCount)
        {
            // This adds the switch's share of 100, scaled by how far through its case the action
            // is. For example, at step 1 of 2, with max 4 and total 8: 100*1/2=50, then 50*4/8=25.
            // Only the increment over the previous step is added, so repeated calls within the
            // same switch do not compound.
            return currentProgress + ((100 * actionIndexInCase / actionsCountInCase) - (100 * (actionIndexInCase - 1) / actionsCountInCase)) * maxActionsCountInSwtich / totalActionsCount;
        }

        /// <summary>
        /// Used as the predicate for Find. It returns true for an Action with the current sequence
        /// id, or for a Switch that holds that action in any of its cases; in the Switch case it
        /// also records the matching case and switch.
        /// </summary>
        private bool CompareSequenceId(Statement s)
        {
            bool result = false;
            // While no action has finished yet, every statement is rejected, so Find returns null.
            if (currentAction != null)
            {

                // Statements are assumed to be either an Action or a Switch; any other type makes
                // swtch null, and the loop would throw.
                if (s is Action)
                {
                    result = s.SequenceId == currentAction.SequenceId;
                }
                else
                {
                    Switch swtch = s as Switch;
                    foreach (KeyValuePair<string, Case> kvp in swtch.Cases)
                    {
                        foreach (Action action in kvp.Value.Actions)
                        {
                            // No break is taken on a match, so if a sequence id is duplicated the
                            // last matching case wins.
                            if (action.SequenceId == currentAction.SequenceId)
                            {
                                currentCase = kvp.Value;
                                currentSwitch = swtch;
                                result = true;
                            }
                        }
                    }
                }
            }
            
            return result;
        }

        #endregion
    }
}
