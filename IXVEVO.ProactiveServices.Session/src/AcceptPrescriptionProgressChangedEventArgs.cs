using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Management;
using System.Security;
using System.Collections.ObjectModel;


using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.DataFile;
using IXVEVO.ProactiveServices.DataAdaptors;
using Rha = IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Engine;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.Session
{
    /// <summary>
    /// Specifies the condition that caused the Completed event.
    /// </summary>
    public enum AcceptPrescriptionState
    {
        /// <summary>
        /// An Action is being executed.
        /// Get more details in <c>AcceptPrescriptionCompletedEventArgs.Action</c>.
        /// </summary>
        ExecutingAction,

        /// <summary>
        /// An Action has just been executed.
        /// Get more details in <c>AcceptPrescriptionCompletedEventArgs.Action</c>.
        /// </summary>
        ActionExecuted,

        /// <summary>
        /// The solution evaluation is in progress.
        /// Specific for each device
        /// </summary>
        Reevaluating
    }

    /// <summary>
    /// Provides data for the <see cref="AutomatedSupportManager.OnAcceptPrescriptionProgressChanged"/>
    /// event.
    /// </summary>
    /// <remarks>
    /// During the Accept process each solution action goes through the following stages:
    /// <ol>
    ///   <li>AcceptPrescriptionState.ExecutingAction</li>
    ///   <li>AcceptPrescriptionState.ActionExecuted</li>
    /// </ol>
    /// </remarks>
    public class AcceptPrescriptionProgressChangedEventArgs : ProgressChangedEventArgs
    {
        #region Members
        private string applicationName;
        private AcceptPrescriptionState state;
        private Rha.Device device;
        private Solution solution;
        private Action action;
        private int actionProgressPercentage;
        private bool actionResult;
        #endregion

        #region Constructors
        /// <summary>
        /// The action may be null only for the Reevaluating state; both action states require it.
        /// </summary>
        internal AcceptPrescriptionProgressChangedEventArgs(string applicationName, AcceptPrescriptionState state, Rha.Device device, Solution solution, Action action, int actionProgressPercentage, bool actionResult, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            if (applicationName == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (solution == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[3].Name);
            }

            if (state == AcceptPrescriptionState.ExecutingAction
                || state == AcceptPrescriptionState.ActionExecuted)
            {
                // Progress reports for ExecutingAction and ActionExecuted must name the action
                // they describe.
                if (action == null)
                {
                    throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[4].Name);
                }
            }
            

            // The null check comes first, so that an empty name is reported as out of range rather
            // than as null.
            if (applicationName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }

            this.applicationName = applicationName;
            this.state = state;
            this.device = device;
            this.solution = solution;
            this.action = action;
            this.actionProgressPercentage = actionProgressPercentage;
            this.actionResult = actionResult;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the application name.
        /// </summary>
        /// <value>The application name.</value>
        public string ApplicationName
        {
            get
            {
                return applicationName;
            }
        }

        /// <summary>
        /// Gets the state of the Accept process.
        /// </summary>
        /// <value>The state.</value>
        public AcceptPrescriptionState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// Gets the device on which to perform the Accept command.
        /// </summary>
        public IXVEVO.ProactiveServices.Rha.Device Device
        {
            get
            {
                return device;
            }
        }

        /// <summary>
        /// Gets the solution object encompassing the execution.
        /// </summary>
        public Solution Solution
        {
            get
            {
                return solution;
            }
        }

        /// <summary>
        /// Gets the action that triggers solution execution. May affects the services on all
        /// devices managed by the application, depending on how the agent was implemented.
        /// </summary>
        public Action Action
        {
            get
            {
                return action;
            }
        }

        /// <summary>
        /// Gets the progress percentage of the action being executed
        /// </summary>
        /// <value>The action progress percentage.</value>
        public int ActionProgressPercentage
        {
            get
            {
                return actionProgressPercentage;
            }
        }

        /// <summary>
        /// Returns the localized action status message. 
        /// </summary>
        /// <param name="lang">Desired language (culture).</param>
        /// <param name="defaultLang">Default language (culture).</param>
        /// <returns>If a localized <see cref="Message"/> is found, the method returns it, otherwise it returns the value of the action status.</returns>
        /// <remarks>If the Information section contains a localized message for the desired culture it will be returned, otherwise
        /// the method will search within the default culture Message Collection. If the culture that matches the requested 
        /// language is not found, the method returns the action status value. This may be the case for 
        /// all unlocalized analysis documents, since they have opaque analysis result.</remarks>
        public string GetLocalizedActionStatusMessage(CultureInfo lang, CultureInfo defaultLang)
        {
            if (lang == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            }
            
            if (defaultLang == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            }

            string actionStatusMessage = null;
            // Returns null when the action or its status is missing or empty. A status with no
            // entry in the localized Messages collection returns the action status value.
            if(this.action != null && this.action.Status != null && this.action.Status.Length != 0)
            {
                Information info = this.solution.GetLocalizedInformation(lang, defaultLang);
                Message message;
                actionStatusMessage = info.Messages.TryGetValue(action.Status, out message) ? message.Value : action.Status;
            }

            return actionStatusMessage;
        }

        /// <summary>
        /// Gets a value indicating whether the action was executed with success. This is used only when the <c>State</c>
        /// is ActionExecuted, otherwise the value of this flag is undefined.
        /// </summary>
        public bool ActionResult
        {
            get
            {
                return actionResult;
            }
        }
        #endregion
    }

}
