using System;
using System.Globalization;
using System.Reflection;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using Solution = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Solution;


namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler that disables a solution.
    /// </summary>
    public class SetDisable : ActionHandlerBaseImpl, IActionHandler
    {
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
        /// Thrown if the action is missing the mandatory SolutionID parameter.
        /// </exception>
        /// <exception cref="ActionExecutionFailedException">
        /// Thrown if the action could not be executed.
        /// </exception>
        /// <exception cref="ParameterInvalidException">
        /// Thrown if the action contains at least one invalid parameter.
        /// </exception>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // The base checks run first, so a null applicationName, action or solution is reported
            // before a null rha.
            base.Execute(rha, applicationName, device, action, solution);

            const int indexOfDefaultParameter = 0;
            ParameterInfo[] p = MethodBase.GetCurrentMethod().GetParameters();

            // The index names p[0], which is rha.
            if (rha == null)
            {
                throw new ArgumentNullException(p[indexOfDefaultParameter].Name);
            }

            // The solution is referred to by this id; an absent or empty value throws before any
            // manager is created.
            string guid = GetParameterValue(action, "SolutionID", true);


            SolutionsManager solutionsManager;


            try
            {
                solutionsManager = new SolutionsManager(applicationName);
                // rha was already checked above, so this test is always true here.
                if (rha != null) solutionsManager.SetAppVersion(rha.AppVersion);
            }
            catch (ApplicationNotRegisteredException e)
            {
                throw new ActionExecutionFailedException(e.Message, e);
            }

            try
            {
                // The lookup only confirms the id is known; an unknown id is reported as an
                // invalid SolutionID parameter rather than as a failed execution.
                solutionsManager.GetSolutionInCache(guid);
            }
            catch (SolutionNotFoundException e)
            {
                throw new ParameterInvalidException(e.Message, e, "SolutionID", guid);
            }

            DisableSolution(applicationName, guid);

        }

        /// <summary>
        /// Disables a solution in the scs.
        /// </summary>
        /// <param name="applicationName">Application name.</param>
        /// <param name="solutionId">Solution id.</param>
        /// <exception cref="ActionExecutionFailedException">
        /// If the session manager type cannot be loaded or the call fails.
        /// </exception>
        private void DisableSolution(string applicationName, string solutionId)
        {
            try
            {
                // The version, culture and public key token of this assembly are copied, so the
                // session manager is loaded from an assembly of the same version as this one.
                string asn = GetType().AssemblyQualifiedName;

                // Substring from "Version" keeps "Version=..., Culture=..., PublicKeyToken=...";
                // if "Version" is absent, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException, which is not caught here.
                int idx = asn.IndexOf("Version", StringComparison.InvariantCultureIgnoreCase);
                string sessionTypeString = string.Format(CultureInfo.InvariantCulture,
                                                         "IXVEVO.ProactiveServices.Session.AutomatedSupportManager, IXVEVO.ProactiveServices.Session, {0}",
                                                         asn.Substring(idx));
                // throwOnError is true, so a missing type throws instead of returning null;
                // ignoreCase is true as well.
                Type st = Type.GetType(sessionTypeString, true, true);
                // Non-public parameterless constructors are included; if there is no such
                // constructor, c is null and the Invoke call throws NullReferenceException.
                ConstructorInfo c = st.GetConstructor(
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
                object o = c.Invoke(null);
                // Arguments are passed in the order application name, then solution id.
                st.InvokeMember(
                    "DisableSolution",
                    //binding flags conform to the method signature 
                    BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, o,
                    //parameters array
                    new object[] {applicationName, solutionId});
            }
            catch (TypeLoadException e)
            {
                throw new ActionExecutionFailedException(e.Message, e);
            }
            catch (TargetInvocationException e)
            {
                throw new ActionExecutionFailedException(e.Message, e);
            }
        }

        #endregion
    }
}
