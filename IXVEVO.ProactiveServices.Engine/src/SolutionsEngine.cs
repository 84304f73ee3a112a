/*
 * Decides whether a solution applies and then carries out its actions. EvaluateSolution checks the
 * solution's metadata against the caller's settings, then walks the rule tree recursively in
 * Evaluate. Leaf elements read text values through a data adaptor found by reflection from the
 * variable's source, convert each value with SolutionDataFactory and compare it, while set
 * elements copy read data into prescription variables; a rule that holds adds a prescription to
 * the application's inbox. ExecuteActions checks the completion value and prerequisites, then runs
 * each action through RunAction with a handler chosen by action type, folding the outcomes into
 * flags. The only instance state is the events, raised through Raise.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Xml;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;
using IXVEVO.ProactiveServices.DataAdaptors;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// Evaluates the rule of a solution against the data its variables read through the data
    /// adaptors, prescribing the solution when the rule holds; and runs the actions of a
    /// solution through the action handlers.
    /// </summary>
    /// <remarks>
    /// The variables (folders, device, metadata, solution messages, prescription) are those the
    /// caller has set on this thread through the <see cref="VariablesManager"/>.
    /// </remarks>
    public class SolutionsEngine
    {
        #region Constants

        /// <summary>
        /// The completion values a solution may give, compared case-sensitively in ExecuteActions,
        /// where REEVALTHIS and REEVALALL both yield ReevaluateSolution.
        /// </summary>
        private const string ReevaluateThisConstant = "REEVALTHIS";
        private const string ReevaluateAllConstant = "REEVALALL";
        private const string NoneConstant = "NONE";

        #endregion

        #region Events

        /// <summary>Raised before the actions of a solution run.</summary>
        public event EventHandler<ActionsEventArgs> ExecutingActions;

        /// <summary>Raised once the actions of a solution have run; Result tells whether all succeeded.</summary>
        public event EventHandler<ActionsEventArgs> ActionsExecuted;

        /// <summary>Raised before each action runs.</summary>
        public event EventHandler<ActionEventArgs> ExecutingIndividualAction;

        /// <summary>Forwards the progress that an action handler reports.</summary>
        public event EventHandler<ActionProgressEventArgs> IndividualActionProgress;

        /// <summary>Raised after each action, with its result and the error that ended it, if any.</summary>
        public event EventHandler<ActionEventArgs> IndividualActionExecuted;

        /// <summary>Raised after each element of a rule is evaluated.</summary>
        public event EventHandler<RuleElementEvaluatedEventArgs> RuleElementEvaluated;

        #endregion

        #region Evaluation

        /// <summary>
        /// Evaluates the rule of a solution for a device (or for no device); when it holds, the
        /// solution is prescribed in the application's inbox, with the variables its rule set.
        /// </summary>
        /// <returns>Evaluated when the solution was prescribed, NotApplicable otherwise.</returns>
        /// <exception cref="ArgumentNullException">applicationName or solution is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">applicationName is empty or the solution has no schema version.</exception>
        /// <exception cref="WrongSchemaVersionException">The schema version of the solution is not supported.</exception>
        /// <exception cref="HostApplicationNotTargettedException">The solution does not target this application.</exception>
        /// <exception cref="ModelNotCompatibleException">The solution is not for the model of the device.</exception>
        /// <exception cref="LanguageNotCompatibleException">The solution is not for the language of the system.</exception>
        /// <exception cref="OperatingSystemNotCompatibleException">The solution is not for this operating system.</exception>
        /// <exception cref="ProductNumberNotCompatibleException">The solution is not for this product.</exception>
        public EvaluationResult EvaluateSolution(IRadarHostingApplicationFacade rha, string applicationName, Device device, Solution solution)
        {
            // Parameter names are read by position for the exception messages: p[1] is
            // applicationName and p[3] is solution, so reordering the parameters would name the
            // wrong one.
            ParameterInfo[] p = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null)
            {
                throw new ArgumentNullException(p[1].Name);
            }
            if (solution == null)
            {
                throw new ArgumentNullException(p[3].Name);
            }
            if (applicationName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(p[1].Name);
            }
            // Checked here so that a missing version raises ArgumentOutOfRangeException before
            // CheckMetadata would report it as a wrong schema version.
            if (string.IsNullOrEmpty(solution.SchemaVersion))
            {
                throw new ArgumentOutOfRangeException(p[3].Name);
            }

            // Any mismatch throws, so the rule is never evaluated for a solution that does not fit
            // this application, device or system.
            CheckMetadata(applicationName, device, solution);

            // Set elements fill this dictionary as they are reached, even in branches that end up
            // failing; it is handed to the inbox only when the whole rule holds.
            PrescriptionVariablesDictionary variables = new PrescriptionVariablesDictionary();
            // A solution with no rule counts as failed and is never prescribed.
            EvaluationResult ruleResult = solution.Rule == null
                ? EvaluationResult.Failure
                : Evaluate(rha, device, solution.Rule, variables);

            EvaluationResult result = EvaluationResult.NotApplicable;
            // Only Success prescribes; a rule ending in Error yields NotApplicable just like
            // Failure.
            if (ruleResult == EvaluationResult.Success)
            {
                PrescriptionsInbox inbox = new PrescriptionsInbox(applicationName);
                // Null instead of an empty dictionary when no set element ran.
                inbox.AddPrescription(solution.Id, device, variables.Count > 0 ? variables : null);
                result = EvaluationResult.Evaluated;
            }
            return result;
        }

        private static void CheckMetadata(string applicationName, Device device, Solution solution)
        {
            // Exact string match: only these three versions pass, and "1.00" or " 1.0" would be
            // refused.
            if (solution.SchemaVersion != "1.0" && solution.SchemaVersion != "1.1" && solution.SchemaVersion != "2.0")
            {
                throw new WrongSchemaVersionException(null, null, solution.SchemaVersion);
            }

            Meta meta = solution.MetaData;
            // An empty target list accepts every application; names match ignoring case.
            if (meta.Targets.Count > 0 && !Contains(meta.Targets, applicationName))
            {
                throw new HostApplicationNotTargettedException(null, null, applicationName);
            }

            // "NONE" (no device) and a missing device both normalize to the general model.
            string model = new NormalizedDeviceModel(device, false).DeviceModel;
            bool modelFound = false;
            // An empty model list leaves modelFound false, so a solution must list at least one
            // model to pass.
            foreach (string solutionModel in meta.Models)
            {
                modelFound |= new NormalizedDeviceModel(solutionModel).DeviceModel == model;
            }
            if (!modelFound)
            {
                throw new ModelNotCompatibleException(model);
            }

            // The other lists are checked against the metadata variables the caller set; one that
            // is not set (for example an operating system of unknown version) is not checked.
            // Languages are named by their two-letter or three-letter ISO code.
            if (meta.Languages.Count > 0 && VariablesManager.Instance.IsSet(VariablesManager.LanguagesConstant))
            {
                string language = VariablesManager.Instance.VariableValue(VariablesManager.LanguagesConstant);
                string threeLetterLanguage = language;
                try
                {
                    // Maps a culture name to its three-letter code, so a language of "en" also
                    // matches a solution listing "eng"; an unknown name throws ArgumentException
                    // and the raw value is compared alone.
                    threeLetterLanguage = new CultureInfo(language).ThreeLetterISOLanguageName;
                }
                catch (ArgumentException)
                {
                }
                if (!Contains(meta.Languages, language) && !Contains(meta.Languages, threeLetterLanguage))
                {
                    throw new LanguageNotCompatibleException(null, null, language);
                }
            }
            // The delegates let the shared check throw the exception type that belongs to each
            // list.
            CheckList(meta.OperatingSystems, VariablesManager.OperatingSystemsConstant, delegate(string value) { return new OperatingSystemNotCompatibleException(null, null, value); });
            CheckList(meta.Products, VariablesManager.ProductsConstant, delegate(string value) { return new ProductNumberNotCompatibleException(null, null, value); });
        }

        /// <summary>
        /// Does nothing when the list is empty or the variable is unset, so either condition
        /// accepts the solution.
        /// </summary>
        private static void CheckList(StringCollection list, string variableName, Func<string, Exception> notCompatible)
        {
            if (list.Count > 0 && VariablesManager.Instance.IsSet(variableName))
            {
                string value = VariablesManager.Instance.VariableValue(variableName);
                if (!Contains(list, value))
                {
                    throw notCompatible(value);
                }
            }
        }

        /// <summary>
        /// Ordinal, case-insensitive match: "EN" equals "en", and no culture rules apply.
        /// </summary>
        private static bool Contains(StringCollection list, string value)
        {
            foreach (string item in list)
            {
                if (string.Equals(item, value, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recursively evaluates one rule element; an element of a type not handled below stays
        /// Error. The variables dictionary is shared through the whole walk, so set elements
        /// anywhere in the tree add to it.
        /// </summary>
        private EvaluationResult Evaluate(IRadarHostingApplicationFacade rha, Device device, RuleElement element, PrescriptionVariablesDictionary variables)
        {
            EvaluationResult result = EvaluationResult.Error;

            if (element is AndElement)
            {
                // An empty And holds. Evaluation stops at the first child that is not Success, so
                // later children, including their set elements, are not evaluated, and that
                // child's Failure or Error becomes the result.
                result = EvaluationResult.Success;
                foreach (RuleElement child in ((AndElement)element).Elements)
                {
                    result = Evaluate(rha, device, child, variables);
                    if (result != EvaluationResult.Success)
                    {
                        break;
                    }
                }
            }
            else if (element is OrElement)
            {
                // An empty Or fails. The first Success wins at once; an Error is kept and a later
                // Failure does not replace it, so children giving Failure, Error, Failure yield
                // Error.
                result = EvaluationResult.Failure;
                foreach (RuleElement child in ((OrElement)element).Elements)
                {
                    EvaluationResult childResult = Evaluate(rha, device, child, variables);
                    if (childResult == EvaluationResult.Success)
                    {
                        result = childResult;
                        break;
                    }
                    if (childResult == EvaluationResult.Error)
                    {
                        result = childResult;
                    }
                }
            }
            else if (element is NotElement)
            {
                // Error passes through unchanged; only Success and Failure are swapped.
                result = Evaluate(rha, device, ((NotElement)element).Element, variables);
                if (result == EvaluationResult.Success)
                {
                    result = EvaluationResult.Failure;
                }
                else if (result == EvaluationResult.Failure)
                {
                    result = EvaluationResult.Success;
                }
            }
            else if (element is ListElement)
            {
                // The list holds when its variable reads some data and its element holds.
                ListElement list = (ListElement)element;
                // The values are only tested for presence and are not passed to the inner element,
                // which reads its own data; an unreadable variable gives Error, an empty read
                // gives Failure.
                string[] values = ReadValues(rha, device, list.Var, AtomDataType.None);
                result = values == null ? EvaluationResult.Error
                    : values.Length == 0 ? EvaluationResult.Failure
                    : Evaluate(rha, device, list.Element, variables);
            }
            else if (element is AtomUnaryElement)
            {
                result = EvaluateUnary(rha, device, (AtomUnaryElement)element);
            }
            else if (element is AtomBinaryElement)
            {
                result = EvaluateBinary(rha, device, (AtomBinaryElement)element, variables);
            }

            // Raised after the children, so their events come before their parent's, and raised
            // for every element, composite or atom.
            Raise(RuleElementEvaluated, new RuleElementEvaluatedEventArgs(result));
            return result;
        }

        private static EvaluationResult EvaluateUnary(IRadarHostingApplicationFacade rha, Device device, AtomUnaryElement atom)
        {
            string[] values = ReadValues(rha, device, atom.Var, atom.Type);
            switch (atom.Rel)
            {
                // These three treat an unreadable variable (null) like one that read nothing, so
                // they never yield Error.
                case UnaryOperator.exists:
                case UnaryOperator.isNotNULL:
                    return values != null && values.Length > 0 ? EvaluationResult.Success : EvaluationResult.Failure;
                case UnaryOperator.isNULL:
                    return values != null && values.Length > 0 ? EvaluationResult.Failure : EvaluationResult.Success;
                case UnaryOperator.isEmpty:
                case UnaryOperator.isNotEmpty:
                    if (values == null || values.Length == 0)
                    {
                        return EvaluationResult.Error;
                    }
                    // isEmpty holds when every value is the empty string, isNotEmpty when at least
                    // one is not: values "" and "x" make isEmpty fail and isNotEmpty hold.
                    bool isEmpty = Array.TrueForAll(values, delegate(string value) { return value.Length == 0; });
                    return isEmpty == (atom.Rel == UnaryOperator.isEmpty) ? EvaluationResult.Success : EvaluationResult.Failure;
            }

            // The remaining operators need data; each value is converted and compared by
            // UnaryCompare.
            if (values == null || values.Length == 0)
            {
                return EvaluationResult.Error;
            }
            EvaluationResult result = EvaluationResult.Error;
            foreach (string value in values)
            {
                SolutionData data = GetSolutionData(atom.Type, atom.Var.Format, atom.Var.StartIndex, atom.Var.Length, value);
                EvaluationResult valueResult = data == null ? EvaluationResult.Error : data.UnaryCompare(atom.Rel);
                // Any value that holds decides at once; a Failure replaces the default Error, so
                // Error remains only when no value could be compared.
                if (valueResult == EvaluationResult.Success)
                {
                    return valueResult;
                }
                if (valueResult == EvaluationResult.Failure)
                {
                    result = valueResult;
                }
            }
            return result;
        }

        private static EvaluationResult EvaluateBinary(IRadarHostingApplicationFacade rha, Device device, AtomBinaryElement atom, PrescriptionVariablesDictionary variables)
        {
            // Both sides may yield several values; the comparison holds if any left value compares
            // successfully with any right value.
            string[] leftValues = ReadValues(rha, device, atom.LeftVar, atom.Type);
            if (leftValues == null || leftValues.Length == 0)
            {
                return EvaluationResult.Error;
            }

            string[] rightValues;
            DataFormat rightFormat;
            // Constant values in RightInd take precedence; RightVar is read only when there are
            // none.
            if (atom.RightInd.Values.Count > 0)
            {
                rightValues = new string[atom.RightInd.Values.Count];
                for (int i = 0; i < rightValues.Length; i++)
                {
                    rightValues[i] = atom.RightInd.Values[i];
                }
                rightFormat = atom.RightInd.Format;
            }
            else
            {
                rightValues = ReadValues(rha, device, atom.RightVar, atom.Type);
                rightFormat = atom.RightVar.Format;
                if (rightValues == null || rightValues.Length == 0)
                {
                    return EvaluationResult.Error;
                }
            }

            if (atom.Rel == BinaryOperator.set)
            {
                // The data read is kept under the name the constant gives, for the actions of the
                // prescription.
                foreach (string name in rightValues)
                {
                    PrescriptionVariable variable = new PrescriptionVariable();
                    variable.Name = name;
                    // Only the first left value is stored, under each name: with names A and B and
                    // left values 5 and 6, both A and B become 5. A repeated name replaces the
                    // earlier dictionary entry.
                    variable.Value = leftValues[0];
                    variables[name] = variable;
                    // Also set in VariablesManager as a Prescription variable, whether or not the
                    // rest of the rule holds.
                    VariablesManager.Instance.SetVariable(name, leftValues[0], VariableSource.Prescription);
                }
                // set holds whenever the left variable read something.
                return EvaluationResult.Success;
            }

            // inList holds when the data equals one of the values.
            BinaryOperator rel = atom.Rel == BinaryOperator.inList ? BinaryOperator.equal : atom.Rel;
            // Stays Error only when no pair could be converted and compared.
            EvaluationResult result = EvaluationResult.Error;
            foreach (string leftValue in leftValues)
            {
                SolutionData left = GetSolutionData(atom.Type, atom.LeftVar.Format, atom.LeftVar.StartIndex, atom.LeftVar.Length, leftValue);
                foreach (string rightValue in rightValues)
                {
                    // Converted again for every left value; the right side passes -1 for start and
                    // length instead of the variable's own settings.
                    SolutionData right = GetSolutionData(atom.Type, rightFormat, -1, -1, rightValue);
                    // A value that cannot be converted makes only that pair Error; other pairs may
                    // still hold.
                    EvaluationResult valueResult = (left == null || right == null)
                        ? EvaluationResult.Error
                        : left.BinaryCompare(rel, right);
                    if (valueResult == EvaluationResult.Success)
                    {
                        return valueResult;
                    }
                    if (valueResult == EvaluationResult.Failure)
                    {
                        result = valueResult;
                    }
                }
            }
            return result;
        }

        private static SolutionData GetSolutionData(AtomDataType type, DataFormat format, int startIndex, int length, string value)
        {
            try
            {
                // Only FormatException, which DateData's parsing throws for bad text, becomes
                // null; any other exception from the factory propagates to the caller.
                return SolutionDataFactory.GetSolutionData(type, format, startIndex, length, value);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the values a variable designates through the data adaptor its source names; null
        /// when the data cannot be read.
        /// </summary>
        private static string[] ReadValues(IRadarHostingApplicationFacade rha, Device device, Variable variable, AtomDataType type)
        {
            try
            {
                // A fresh adaptor per read, so a Location set here does not carry into later
                // reads.
                IDataAdaptor adaptor = CreateAdaptor(variable.Source);
                if (adaptor == null)
                {
                    return null;
                }
                string location = variable.Location;
                if (!string.IsNullOrEmpty(location))
                {
                    // An empty location leaves the adaptor's own Location untouched.
                    adaptor.Location = location;
                }
                XmlNodeList nodes = adaptor.GetData(rha, variable.XPath, type, device);
                // A null node list gives an empty array, which callers treat as nothing found
                // rather than as a failed read (null); a list element then fails instead of giving
                // Error.
                string[] values = new string[nodes == null ? 0 : nodes.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    // Only the text content of each node is kept.
                    values[i] = nodes[i].InnerText;
                }
                return values;
            }
            catch (ErrorGettingDataException)
            {
            }
            catch (InvalidXPathException)
            {
            }
            catch (UnsupportedXPathException)
            {
            }
            catch (LocationNotSetException)
            {
            }
            catch (LocationMeaningLessException)
            {
            }
            catch (UnsupportedPlatformException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (NotImplementedException)
            {
            }
            // Each exception caught above means the data cannot be read and yields null; any other
            // exception type propagates.
            return null;
        }

        private static IDataAdaptor CreateAdaptor(string source)
        {
            // Searches only the assembly that defines IDataAdaptor for a concrete class whose name
            // equals the source ignoring case; the first match in GetTypes order wins.
            foreach (Type type in typeof(IDataAdaptor).Assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(IDataAdaptor).IsAssignableFrom(type)
                    && string.Equals(type.Name, source, StringComparison.OrdinalIgnoreCase))
                {
                    // An adaptor class needs a public parameterless constructor for this call.
                    return (IDataAdaptor)Activator.CreateInstance(type);
                }
            }
            // An unknown source gives null, which ReadValues reports as an unreadable variable.
            return null;
        }

        #endregion

        #region Execution

        /// <summary>
        /// Runs the actions of a solution, in order, the actions of a switch being those of the case
        /// its control variable selects. An action that fails is reported through
        /// <see cref="IndividualActionExecuted"/>; a critical one stops the actions that follow.
        /// </summary>
        /// <returns>
        /// ErrorsOccured when an action failed; otherwise ActionsExecuted (or NoActionExecuted),
        /// with ReevaluateSolution when the solution asks to be evaluated again on completion and
        /// ActionsStatusNone when it asks for nothing more (NONE), after which it is disabled.
        /// </returns>
        /// <exception cref="WrongCountsOnCompleteException">The solution does not give exactly one completion value.</exception>
        /// <exception cref="InvalidValuesOnCompleteException">The completion value is not REEVALTHIS, REEVALALL or NONE.</exception>
        /// <exception cref="NoInternetConnectionException">The solution needs an Internet connection and there is none.</exception>
        /// <exception cref="NoAdminRightsException">The solution needs administrator rights and the user has none.</exception>
        public ExecuteActionsResult ExecuteActions(IRadarHostingApplicationFacade rha, string applicationName, Device device, Solution solution)
        {
            // As in EvaluateSolution, p[1] and p[3] name applicationName and solution by position.
            ParameterInfo[] p = MethodBase.GetCurrentMethod().GetParameters();
            if (applicationName == null)
            {
                throw new ArgumentNullException(p[1].Name);
            }
            if (solution == null)
            {
                throw new ArgumentNullException(p[3].Name);
            }
            if (applicationName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(p[1].Name);
            }

            SolutionActions solutionActions = solution.SolutionActions;
            // These checks all run before ExecutingActions is raised, so a refused solution raises
            // no event and runs no action.
            if (solutionActions.OnComplete.Count != 1)
            {
                throw new WrongCountsOnCompleteException(solution.Id);
            }
            string onComplete = solutionActions.OnComplete[0];
            // Case-sensitive: "none" or "ReevalThis" is refused.
            if (onComplete != ReevaluateThisConstant && onComplete != ReevaluateAllConstant && onComplete != NoneConstant)
            {
                throw new InvalidValuesOnCompleteException(onComplete);
            }
            if (solutionActions.IsConnectedToInternetFlagSet && !NetworkInterface.GetIsNetworkAvailable())
            {
                throw new NoInternetConnectionException(solution.Id);
            }
            if (solutionActions.IsAdminFlagSet && !new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                throw new NoAdminRightsException(solution.Id);
            }

            ActionsEventArgs actionsArgs = new ActionsEventArgs();
            actionsArgs.Device = device;
            actionsArgs.Solution = solution;
            Raise(ExecutingActions, actionsArgs);

            bool errorsOccured = false;
            bool stopped = false;
            int executed = 0;
            // stopped ends both the inner loop over a switch case and this loop, so no later
            // statement runs.
            foreach (Statement statement in solutionActions.StatementsCollection)
            {
                if (statement is Switch)
                {
                    // A switch with no case to execute runs nothing.
                    Case caseToExecute = ((Switch)statement).CaseToExecute;
                    if (caseToExecute != null)
                    {
                        foreach (Action action in caseToExecute.Actions)
                        {
                            if (!RunAction(rha, applicationName, device, action, solution, ref errorsOccured, ref executed))
                            {
                                stopped = true;
                                break;
                            }
                        }
                    }
                }
                else if (!RunAction(rha, applicationName, device, (Action)statement, solution, ref errorsOccured, ref executed))
                {
                    stopped = true;
                }
                if (stopped)
                {
                    break;
                }
            }

            // A new args object for the completion event; its Result is true only when no action
            // failed, and a stop does not count as a failure.
            actionsArgs = new ActionsEventArgs();
            actionsArgs.Device = device;
            actionsArgs.Solution = solution;
            actionsArgs.Result = !errorsOccured;
            Raise(ActionsExecuted, actionsArgs);

            ExecuteActionsResult result;
            if (errorsOccured)
            {
                // Errors outweigh all else: ErrorsOccured is returned alone, even if other actions
                // succeeded, and no completion flag is added.
                result = ExecuteActionsResult.ErrorsOccured;
            }
            else
            {
                // Without errors, three successful actions under NONE give ActionsExecuted |
                // ActionsStatusNone (0x09); a stop after one success gives ActionsExecuted (0x01)
                // alone, since a stopped run asks for neither completion flag.
                result = executed > 0 ? ExecuteActionsResult.ActionsExecuted : ExecuteActionsResult.NoActionExecuted;
                if (!stopped && onComplete == NoneConstant)
                {
                    result |= ExecuteActionsResult.ActionsStatusNone;
                }
                else if (!stopped)
                {
                    result |= ExecuteActionsResult.ReevaluateSolution;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs one action; false when no further action is to run (it was stopped, or a critical
        /// action failed).
        /// </summary>
        private bool RunAction(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution,
            ref bool errorsOccured, ref int executed)
        {
            // This args object serves only the before-event; the outcome goes into a fresh one, so
            // subscribers to ExecutingIndividualAction never see a result.
            ActionEventArgs args = new ActionEventArgs();
            args.Device = device;
            args.Action = action;
            Raise(ExecutingIndividualAction, args);

            args = new ActionEventArgs();
            args.Device = device;
            args.Action = action;
            args.StatusMessage = action.Status;
            bool goOn = true;
            IActionHandler handler = CreateHandler(action.Type);
            // Forwards the handler's progress events while the action runs, with this engine as
            // sender.
            EventHandler<ActionProgressEventArgs> progress = delegate(object sender, ActionProgressEventArgs e) { Raise(IndividualActionProgress, e); };
            try
            {
                if (handler == null)
                {
                    // An action type without a handler is thrown into the general catch below, so
                    // it is reported as an ordinary failure.
                    throw new ActionExecutionFailedException(action.Type.ToString());
                }
                handler.ActionProgress += progress;
                handler.Execute(rha, applicationName, device, action, solution);
                args.Result = ExecuteActionResult.Success;
                // executed counts only actions that finished without an exception.
                executed++;
            }
            catch (ExecutionStoppedException e)
            {
                // A stop is not an error: errorsOccured stays unchanged, but no further action
                // runs.
                args.Result = ExecuteActionResult.StopProcessing;
                args.Error = e;
                goOn = false;
            }
            catch (Exception e)
            {
                args.Result = ExecuteActionResult.Failure;
                args.Error = e;
                errorsOccured = true;
                // A failed action lets the run continue unless it is critical.
                goOn = !action.IsCritical;
            }
            finally
            {
                // Detaches the forwarder whether Execute returned or threw.
                if (handler != null)
                {
                    handler.ActionProgress -= progress;
                }
            }
            // Raised for every action, whether it succeeded, failed or stopped, after the progress
            // forwarder is detached.
            Raise(IndividualActionExecuted, args);
            return goOn;
        }

        private static IActionHandler CreateHandler(ActionType type)
        {
            // A new handler per action; a type not listed gives null, which RunAction turns into a
            // failure.
            switch (type)
            {
                case ActionType.ShowURL: return new ShowUrl();
                case ActionType.HTTP: return new Http();
                case ActionType.CopyFile: return new CopyFile();
                case ActionType.DeleteFile: return new DeleteFile();
                case ActionType.MoveFile: return new MoveFile();
                case ActionType.Command: return new Command();
                case ActionType.SendFile: return new SendFile();
                case ActionType.MakeRegKey: return new MakeRegKey();
                case ActionType.SetRegValue: return new SetRegValue();
                case ActionType.RemoveRegEntry: return new RemoveRegEntry();
                case ActionType.RemoveDriver: return new RemoveDriver();
                case ActionType.InstallDriver: return new InstallDriver();
                case ActionType.SwapDriver: return new SwapDriver();
                case ActionType.SetFalse: return new SetFalse();
                case ActionType.SetTrue: return new SetTrue();
                case ActionType.SetDisable: return new SetDisable();
                case ActionType.UnCompress: return new Uncompress();
                case ActionType.Prompt: return new Prompt();
                case ActionType.Wait: return new Wait();
            }
            return null;
        }

        #endregion

        #region Event raisers

        /// <summary>
        /// The event's delegate is passed in as a value, so the null check and the call use the
        /// same snapshot even if subscribers change meanwhile; the sender is always this engine.
        /// </summary>
        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
