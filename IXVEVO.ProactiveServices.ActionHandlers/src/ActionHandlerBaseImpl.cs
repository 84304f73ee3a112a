using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Threading;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;


namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Implementation of common functionality needed by most action handlers.
    /// </summary>
    public class ActionHandlerBaseImpl : IActionHandler
    {
        /// <summary>
        /// This constant is only used by the <see cref="EventStopName"/> member.
        /// </summary>
        private const string StopEventNameFormatConstant = "RadarInfrastructure_StopAction_{0}";
        #region Public Methods
        /// <summary>
        /// Base implementation of the Execute method which validates the parameters.
        /// </summary>
        /// <param name="rha">The instance of the RHA interface</param>
        /// <param name="applicationName">The name of the hosting application calling this method</param>
        /// <param name="device">The device to which this action is targeted or null</param>
        /// <param name="action">The action to execute</param>
        /// <param name="solution">The solution that includes this action</param>
        /// <exception cref="ArgumentNullException">
        /// applicationName, action or solution is null 
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// applicationName is an empty string 
        /// </exception>
        public virtual void Execute(IRadarHostingApplicationFacade rha, string applicationName,
                                    Device device, Action action, Solution solution)
        {
            // The parameter names are read by reflection so the thrown exceptions name the real
            // parameters; p[1] is applicationName, p[3] action and p[4] solution, so reordering
            // the signature changes which name each exception reports.
            System.Reflection.ParameterInfo[] p = System.Reflection.MethodBase.GetCurrentMethod().GetParameters();

            // The null checks come before the length check because applicationName.Length would
            // throw a NullReferenceException on null.
            if (applicationName == null)
            {
                throw new ArgumentNullException(p[1].Name);
            }
            if (action == null)
            {
                throw new ArgumentNullException(p[3].Name);
            }
            if (solution == null)
            {
                throw new ArgumentNullException(p[4].Name);
            }

            // An empty application name would produce a stop event name with nothing after the
            // trailing underscore, so it is rejected here rather than later.
            if (applicationName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(p[1].Name);
            }
        }

        /// <summary>
        /// Event that is raised to inform subscribers of action progress 
        /// </summary>
        public event EventHandler<ActionProgressEventArgs> ActionProgress;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Invokes the ActionProgress event
        /// 
        /// <remarks>
        /// 
        /// A report on the action progress helps prevent the time-out of the action in case the
        /// action takes more time than it has been configured.
        /// 
        /// Progress reporting should be done regularly in the action so that each report stands for
        /// successfully completing a constant portion of the total action. The progress percentage is
        /// calculated as follows: 
        /// 
        /// progress percentage = current outstanding progress units of the execution / total progress units of the execution * 100
        /// 
        /// If the execution cannot predict total progress units, progress could be estimated.
        /// </remarks>
        /// 
        /// </summary>
        /// <param name="action">The updated action</param>
        /// <param name="progressPercentage">Estimated percentage of progress of the action</param>
        internal void OnActionProgress(Action action, int progressPercentage)
        {
            // ReSharper disable UseNullPropagation
            if (ActionProgress != null)
            {
                // The event is read twice, once for the test and once for the call, so a
                // subscriber removed on another thread between the two could leave it null at the
                // call.
                ActionProgressEventArgs e = new ActionProgressEventArgs(action, progressPercentage);
                ActionProgress(this, e);
            }
            // ReSharper restore UseNullPropagation
        }

        /// <summary>
        /// Returns true if a stop was requested by the radar infrastructure.
        /// </summary>
        /// <returns>true if a stop was requested; otherwise, false</returns>
        internal static bool WasStopRequested(string applicationName)
        {
            // Stays false unless the named event exists and is already signaled, so a missing
            // event means "keep running".
            bool wasStopRequested = false;
            // OpenExisting asks only for Synchronize and ReadPermissions, which is all WaitOne
            // needs; a handle opened with fewer rights could not be waited on.
            try
            {
                // Try to open the event that signals a stop request   
                EventWaitHandle stopAction = EventWaitHandle.OpenExisting(EventStopName(applicationName), EventWaitHandleRights.Synchronize | EventWaitHandleRights.ReadPermissions);
                // Check if the event is signaled without waiting
                wasStopRequested = stopAction.WaitOne(0, false);
                // Close the handle
                stopAction.Close();
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Not expected. If it has been thrown, it means that stop was not requested.
            }
            catch (DirectoryNotFoundException)
            {
                // Not expected. If it has been thrown, it means that stop was not requested.
            }

            // Only the two caught exceptions are swallowed; others, such as an
            // UnauthorizedAccessException from OpenExisting, reach the caller.
            return wasStopRequested;
        }

        /// <summary>
        /// Creates the name of the event that must be set to request a stop for this action
        /// </summary>
        /// <param name="applicationName">Name of the host application.</param>
        /// <returns>
        /// Name of the event
        /// </returns>
        internal static string EventStopName(string applicationName)
        {
            // The application name fills the {0} slot, so "MyApp" gives
            // "RadarInfrastructure_StopAction_MyApp"; the infrastructure must set an event with
            // exactly this name for a stop to be seen.
            return string.Format(CultureInfo.InvariantCulture, StopEventNameFormatConstant, applicationName);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Get a parameter's value. 
        /// </summary>
        /// <param name="action">The action that has the parameter</param>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="isMandatoryParameter">true if the parameter is mandatory</param>
        /// <returns>The value of the parameter. Null if it is not a mandatory parameter and it has not been supplied</returns>
        /// <exception cref="ParameterMissingException">
        /// Thrown if the parameter has no value or does not exist and it is a mandatory parameter
        /// </exception>
        /// <exception cref="ParameterInvalidException">
        /// If there is more than one value
        /// </exception>
        protected static string GetParameterValue(Action action, string parameterName, bool isMandatoryParameter)
        {
            Parameter parameter;
            string parameterValue = null;

            // A parameter that is absent and optional yields null, not an empty string.
            if (action.Parameters.TryGetValue(parameterName, out parameter))
            {
                // This count check runs even for optional parameters, so an optional parameter
                // present with zero or several values still throws.
                if (parameter.Values.Count != 1)
                {
                    throw new ParameterInvalidException(null, null, parameterName, null);
                }

                parameterValue = parameter.Values[0];
                // For an optional parameter a null or empty single value is returned as is.
                if (isMandatoryParameter)
                {
                    if (parameterValue == null)
                    {
                        throw new ParameterMissingException(null, null,
                                                                   parameterName);
                    }
                    if (parameterValue.Length == 0)
                    {
                        throw new ParameterInvalidException(null, null,
                                                           parameterName, parameterValue);
                    }
                }
            }
            else if (isMandatoryParameter)
            {
                throw new ParameterMissingException(null, null, parameterName);
            }

            return parameterValue;
        }

        /// <summary>
        /// Gets a parameter's values.
        /// </summary>
        /// <param name="action">The action that has the parameter</param>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="isMandatoryParameter">true if the parameter is mandatory</param>
        /// <returns>The values of the parameter. Null if it is not a mandatory parameter and it has not been supplied.</returns>
        /// <exception cref="ParameterMissingException">
        /// Thrown if the parameter has no value and it is a mandatory parameter
        /// </exception>
        protected static ReplaceableStringCollection GetParameterValues(Action action, string parameterName, bool isMandatoryParameter)
        {
            Parameter parameter;
            ReplaceableStringCollection parameterValues = null;

            // An optional parameter that is absent yields null, while one that is present may
            // return an empty collection.
            if (action.Parameters.TryGetValue(parameterName, out parameter))
            {
                parameterValues = parameter.Values;
                if (isMandatoryParameter)
                {
                    if (parameter.Values.Count == 0)
                    {
                        throw new ParameterMissingException(null, null,
                                                                                     parameterName);
                    }

                    // Each value's Length is read directly, so a null entry in a mandatory
                    // collection would throw a NullReferenceException instead of a parameter
                    // exception.
                    foreach (string parameterValue in parameter.Values)
                    {
                        if (parameterValue.Length == 0)
                        {
                            throw new ParameterInvalidException(null, null,
                                                              parameterName, parameterValue);
                        }
                    }
                }
            }
            else if (isMandatoryParameter)
            {
                throw new ParameterMissingException(null, null, parameterName);
            }

            return parameterValues;
        }

        /// <summary>
        /// Gets a parameter's value as an int.
        /// </summary>
        /// <param name="action">The action that has the parameter</param>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="isMandatoryParameter">true if the parameter is mandatory</param>
        /// <returns>The value of the parameter. </returns>
        /// <exception cref="ParameterMissingException">
        /// Missing parameter 
        /// </exception>
        /// <exception cref="ParameterInvalidException">
        /// Invalid parameter format
        /// </exception>
        protected static int GetParameterValueAsInt(Action action, string parameterName, bool isMandatoryParameter)
        {
            // The variable holds any integer, not only a percentage; Int32.Parse accepts values
            // from -2147483648 to 2147483647.
            int reasonablePercentageValue;
            string parameterValue = null;

            try
            {
                // For an absent optional parameter this returns null, and Int32.Parse then throws
                // ArgumentNullException, which is reported below as an invalid parameter.
                parameterValue = GetParameterValue(action, parameterName, isMandatoryParameter);

                reasonablePercentageValue = Int32.Parse(parameterValue, CultureInfo.InvariantCulture);
            }
            catch (ParameterMissingException)
            {
                throw;
            }
            catch (ParameterInvalidException)
            {
                throw;
            }
            catch (ArgumentNullException ane)
            {
                throw new ParameterInvalidException(ane.Message, ane, parameterName, parameterValue);
            }
            catch (ArgumentException ae)
            {
                throw new ParameterInvalidException(ae.Message, ae, parameterName, parameterValue);
            }
            catch (OverflowException oe)
            {
                throw new ParameterInvalidException(oe.Message, oe, parameterName, parameterValue);
            }
            catch (FormatException fe)
            {
                throw new ParameterInvalidException(fe.Message, fe, parameterName, parameterValue);
            }

            return reasonablePercentageValue;
        }

        /// <summary>
        /// Gets a parameter's value as an bool.
        /// </summary>
        /// <param name="action">The action that has the parameter</param>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="isMandatoryParameter">true if the parameter is mandatory</param>
        /// <returns>The value of the parameter. </returns>
        /// <exception cref="ParameterMissingException">
        /// Missing parameter 
        /// </exception>
        /// <exception cref="ParameterInvalidException">
        /// Invalid parameter format
        /// </exception>
        protected static bool GetParameterValueAsBoolean(Action action, string parameterName, bool isMandatoryParameter)
        {
            // Starts as true, so an absent optional parameter yields true, not false.
            bool reasonableBoolValue = true;
            string parameterValue = null;

            try
            {
                // A mandatory parameter never reaches bool.Parse as null because GetParameterValue
                // has already thrown for it.
                parameterValue = GetParameterValue(action, parameterName, isMandatoryParameter);

                // bool.Parse ignores case and surrounding white space, so " TRUE " and "false" are
                // accepted, while "1" or "yes" throw FormatException.
                reasonableBoolValue = bool.Parse(parameterValue);
            }
            catch (ParameterMissingException)
            {
                throw;
            }
            catch (ParameterInvalidException)
            {
                throw;
            }
            catch (ArgumentNullException)
            {
                // Bool.Parse can throw only ArgumentNullException and FormatException
             }
            catch (FormatException fe)
            {
                throw new ParameterInvalidException(fe.Message, fe, parameterName, parameterValue);
            }

            return reasonableBoolValue;
        }
        #endregion
    }
}
