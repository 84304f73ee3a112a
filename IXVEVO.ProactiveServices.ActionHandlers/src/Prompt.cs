using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Threading;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using Solution = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler to prompt the user certain input.
    /// </summary>
    public class Prompt : ActionHandlerBaseImpl, IActionHandler
    {
        #region Constants
        /// <remarks>
        /// Names of parameters that this Action can handle
        /// </remarks>
        private const string PromptMessageConstant = "PromptMessage";

        /// <summary>
        /// Name of the variable into which the user response must be placed.
        /// </summary>
        private const string StoreAsConstant = "StoreAs";

        /// <summary>
        /// Names of messages that match the options from which the user will be able 
        /// to pick an answer.
        /// </summary>
        private const string OptionsConstant = "Options";
        /// <summary>
        /// Used when a critical action gets no answer from the user.
        /// </summary>
        private const string NoInputMessageConstant = "The user did not provide any input";
        #endregion

        #region Public Methods
        /// <summary>
        /// Execute the Action Handler.
        /// </summary>
        /// <param name="rha">The instance of the RHA interface</param>
        /// <param name="applicationName">The name of the calling hosting application</param>
        /// <param name="device">The device that is target of this action</param>
        /// <param name="action">The action to execute</param>
        /// <param name="solution">The solution hosting the action to be executed</param>
        /// <exception cref="ArgumentNullException">
        /// RadarHostingApplicationFacade rha is null 
        /// </exception>
        /// <exception cref="ParameterMissingException">
        /// Thrown if the action is missing message name parameter
        /// </exception>
        /// <exception cref="ActionExecutionFailedException">
        /// Thrown if the action could not be executed.
        /// </exception>
        /// <exception cref="ParameterInvalidException">
        /// Thrown if the action contains at least one invalid parameter.
        /// </exception>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName,
                                     Device device, Action action, Solution solution)
        {

            // p[0] is rha; it is checked before the base checks, unlike in SetDisable.
            System.Reflection.ParameterInfo[] p = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();

            if (rha == null)
            {
                throw new ArgumentNullException(p[0].Name);
            }
            // The base checks run before any parameter is read, because the parameter getters
            // dereference action.
            base.Execute(rha, applicationName, device, action, solution);
            // Collect Parameters
            string promptMessageName = GetParameterValue(action, PromptMessageConstant, true);
            // Null means no StoreAs parameter, and then the user is shown a notice instead of a
            // question.
            string userResponseVariableName = GetParameterValue(action, StoreAsConstant, false);
            StringCollection optionsNames = GetParameterValues(action, OptionsConstant, false);

            // Parameter validation
            ValidateParameters(solution, promptMessageName, userResponseVariableName, optionsNames);
            // Build messages dictionary
            Dictionary<string, string> messages = BuildMessageDictionary(solution, promptMessageName);

            // Make prompt library call according the number of parameters
            bool isOptionsProvided = String.IsNullOrEmpty(userResponseVariableName);
            if (isOptionsProvided)
            {
                // Alert only shows the message and has no answer to store.
                rha.Alert(messages);
            }
            else
            {
                Dictionary<string, PromptOptionsCollection> options = null;
                // With no option names, options stays null, so the user is presumably asked for
                // free input; with names, the choices are offered per language.
                if (ValueOptionsAvailable(optionsNames))
                {
                    options = BuildOptionsOptions(solution, optionsNames);
                }

                PromptReplyData replyData = rha.Prompt(messages, options);
                // An empty answer is treated like no answer, so the variable is left unchanged.
                if (replyData.WasInputProvided && !String.IsNullOrEmpty(replyData.InputProvided))
                {
                    try
                    {
                        // The value is stored with a USER source; hard-coded variables refuse the
                        // write and this becomes an execution failure.
                        VariablesManager.Instance.SetVariable(userResponseVariableName, replyData.InputProvided,
                                                              VariableSource.USER);
                    }
                    catch (CannotSetHardcodedVariableException e)
                    {
                        throw new ActionExecutionFailedException(e.Message, e);
                    }
                }
                else if (action.IsCritical)
                {
                    throw new ActionExecutionFailedException(NoInputMessageConstant, null);
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Validation of action parameters
        /// </summary>
        /// <param name="solution">Parent solution reference</param>
        /// <param name="messageName">Name of 'Prompt message'</param>
        /// <param name="variableName">Name of variable for the user response</param>
        /// <param name="valueOptions">Collection of option names</param>
        private static void ValidateParameters(Solution solution, string messageName, string variableName, StringCollection valueOptions)
        {
            // This test only means the collection is non-empty; entries may still be empty
            // strings.
            bool isOptionsProvided = ValueOptionsAvailable(valueOptions);
            bool isVariableProvided = (null != variableName);

            // Options only make sense with a variable to store the choice, so StoreAs becomes
            // required once Options is given.
            if (isOptionsProvided && !isVariableProvided)
            {
                throw new ParameterMissingException(null, null, StoreAsConstant);
            }

            // StoreAs specified, but no name
            if (isVariableProvided && String.Empty == variableName)
            {
                throw new ParameterInvalidException(null, null, StoreAsConstant, variableName);
            }
            
            // Options list not empty, but all values are
            if (valueOptions != null)
            {
                bool isOptionsCollectionValid = false;

                // Empty entries are skipped, not rejected; at least one non-empty entry must name
                // an existing message.
                foreach (string option in valueOptions)
                {
                    if (String.Empty != option)
                    {
                        ValidateMessage(solution, option);
                        isOptionsCollectionValid = true;
                    }
                }
                if (!isOptionsCollectionValid)
                {
                    throw new ParameterInvalidException(null, null, OptionsConstant, String.Empty);
                }
            }

            // Message existence
            ValidateMessage(solution, messageName);
        }

        /// <summary>
        /// Test if given collection contains value options.
        /// </summary>
        /// <param name="valueOptions">Collection of value options</param>
        /// <returns>True if target collection exists and is not empty</returns>
        private static bool ValueOptionsAvailable(StringCollection valueOptions)
        {
            bool valueOptionsAvailable = false;
            if (valueOptions != null)
            {
                valueOptionsAvailable = (valueOptions.Count > 0);
            }

            return valueOptionsAvailable;
        }

        /// <summary>
        /// Build message dictionary by given name according to defined language.
        /// </summary>
        /// <param name="solution">Parent solution reference</param>
        /// <param name="messageName">Name of 'Prompt message'</param>
        /// <returns>Dictionary of message by given language</returns>
        private static Dictionary<string, string> BuildMessageDictionary(Solution solution, string messageName)
        {
            Dictionary<string, string> messages = new Dictionary<string, string>();
            Message solutionMessage;

            // A name not found gives an empty dictionary; ValidateParameters has already made sure
            // the name exists.
            if (solution.Information.Messages.TryGetValue(messageName, out solutionMessage))
            {
                // Add default as current
                messages.Add("(default)", solutionMessage.Value);

                if (solution.MetaData.Languages.Count > 0)
                {
                    // Every declared language starts with the untranslated text and is overwritten
                    // below if a localization exists; the indexer is used because a language may
                    // appear twice.
                    foreach (string language in solution.MetaData.Languages)
                    {
                        messages[language] = solutionMessage.Value;
                    }
                }
                else
                {
                    // Without declared languages the current UI culture's three-letter code is
                    // used, for example "eng" for English.
                    messages.Add(Thread.CurrentThread.CurrentUICulture.ThreeLetterISOLanguageName, solutionMessage.Value);
                }

                foreach (KeyValuePair<string, Localization> localizationSet in solution.Information.Localizations)
                {
                    if (localizationSet.Value.Messages.TryGetValue(messageName, out solutionMessage))
                    {
                        // A localization whose key is a declared language replaces the
                        // untranslated text set above.
                        messages[localizationSet.Key] = solutionMessage.Value;
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Build options dictionary by given option names according to defined language.
        /// </summary>
        /// <param name="solution">Parent solution reference</param>
        /// <param name="optionsNames">Names of the option messages</param>
        /// <returns>Dictionary of replies by given language</returns>
        private static Dictionary<string, PromptOptionsCollection> BuildOptionsOptions(Solution solution, StringCollection optionsNames)
        {
            Dictionary<string, PromptOptionsCollection> options = new Dictionary<string, PromptOptionsCollection>();
            StringCollection languages;
            Message solutionMessage;

            if (solution.MetaData.Languages.Count > 0)
            {
                // A copy of the solution's collection is used, so the "(default)" added below
                // stays out of the solution's language list.
                languages = new StringCollection();
                foreach (string declaredLanguage in solution.MetaData.Languages)
                {
                    languages.Add(declaredLanguage);
                }
            }
            else
            {
                languages = new StringCollection();
                languages.Add(Thread.CurrentThread.CurrentUICulture.ThreeLetterISOLanguageName);
            }
            // Add default
            languages.Add("(default)");

            // Build dictionary for main language
            foreach (string language in languages)
            {
                PromptOptionsCollection optionsCollection = new PromptOptionsCollection();

                foreach (string optionName in optionsNames)
                {
                    // Option names with no matching message are left out quietly, so a language's
                    // collection may be shorter than the list of names.
                    if (solution.Information.Messages.TryGetValue(optionName, out solutionMessage))
                    {
                        PromptOption option = new PromptOption(optionName, solutionMessage.Value);
                        optionsCollection.Add(option);
                    }
                }

                options[language] = optionsCollection;
            }
            // Build dictionary for variation:

            foreach (KeyValuePair<string, Localization> localizationSet in solution.Information.Localizations)
            {
                PromptOptionsCollection optionsCollection = new PromptOptionsCollection();

                foreach (string optionName in optionsNames)
                {
                    if (localizationSet.Value.Messages.TryGetValue(optionName, out solutionMessage))
                    {
                        PromptOption option = new PromptOption(optionName, solutionMessage.Value);
                        optionsCollection.Add(option);
                    }
                }
                // Localized options replace the untranslated ones for the same language, and only
                // options that have a localized message are kept.
                options[localizationSet.Key] = optionsCollection;
            }

            return options;
        }

        /// <summary>
        /// Validate message by name in context of parent solution object.
        /// </summary>
        /// <param name="solution">Parent solution reference</param>
        /// <param name="messageName">Name of testing message</param>
        /// <remarks>
        /// Method implements no localization tests.
        /// </remarks>
        private static void ValidateMessage(Solution solution, string messageName)
        {
            // Check for message existance
            if (!solution.Information.Messages.ContainsKey(messageName))
            {
                throw new MessageMissingException(null, null, messageName);
            }
        }
        #endregion
    }
}
