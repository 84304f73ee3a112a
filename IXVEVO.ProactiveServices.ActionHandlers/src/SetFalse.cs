using System;
using System.Reflection;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using ApplicationNotRegisteredException = IXVEVO.ProactiveServices.Solutions.ApplicationNotRegisteredException;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Implements the IActionHandler interface.
    /// </summary>
    public class SetFalse : ActionHandlerBaseImpl, IActionHandler
    {
        #region Public Methods

        /// <summary>
        /// Invoked by RhA to handle an action invocation from the action service.
        /// </summary>
        /// <param name="rha">The RHA object.</param>
        /// <param name="applicationName">Application name. Is the name of the application as registered with RHA.</param>
        /// <param name="device">The device on which this action was applied. Can be null.</param>
        /// <param name="action">The action object to be executed.</param>
        /// <param name="solution">Solution object that contains this action. Can be null.</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // first let base process any container configuration tasks
            base.Execute(rha, applicationName, device , action, solution);
                       
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

            // This check comes after base.Execute, which already received rha. parameters[0] is
            // rha.
            if (null == rha)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            string solutionID = GetParameterValue(action, "SolutionID", true);
            string printer = GetParameterValue(action, "ForPrinter", false);
            SolutionsManager manager;

            try
            {
                manager = new SolutionsManager(applicationName);
                // rha is already known to be non-null here.
                if (rha != null)
                {
                    manager.SetAppVersion(rha.AppVersion);
                }
            }
            catch (ApplicationNotRegisteredException appRegEx)
            {
                throw new ActionExecutionFailedException(appRegEx.Message, appRegEx);
            }

            // Just in case
            try
            {
                // This only confirms the solution exists in the cache; the result is unused, and a
                // missing solution is reported as an invalid SolutionID.
                manager.GetSolutionInCache(solutionID);
            }
            catch (SolutionNotFoundException notFndEx)
            {
                throw new ParameterInvalidException(notFndEx.Message, notFndEx, "SolutionID", solutionID);
            }

            bool allPrinters = false;
            string printerName = string.Empty;

            // An absent or empty ForPrinter, or "%THISPRINTER%", targets only the current device.
            if (!string.IsNullOrEmpty(printer))
            {
                // "ALL" must match exactly, in upper case.
                if ("ALL" == printer)
                {
                    allPrinters = true;
                }
                else if ("%THISPRINTER%" == printer)
                {
                    allPrinters = false;
                }
                else
                {
                    try
                    {
                        // A null device surfaces as NullReferenceException and is reported as an
                        // invalid ForPrinter value.
                        printerName = device.FriendlyName;
                    }
                    catch (NullReferenceException nullEx)
                    {
                        throw new ParameterInvalidException(nullEx.Message, nullEx, "ForPrinter", printer);
                    }

                    // Any other ForPrinter value must equal the current device's friendly name,
                    // compared case-sensitively; otherwise it is rejected.
                    if (!string.IsNullOrEmpty(printerName) && printerName == printer)
                    {
                        allPrinters = false;
                    }
                    else
                    {
                        throw new ParameterInvalidException(null, null, "ForPrinter", printer);
                    }
                }
            }

            if (allPrinters)
            {
                // The prescription is removed for each managed device's id; a null managed device
                // removes the empty device id.
                foreach (Device dev in rha.ManagedDevices)
                {
                    if (null == dev)
                    {
                        RemovePrescription(applicationName, solutionID, string.Empty);
                    }
                    else
                    {
                        RemovePrescription(applicationName, solutionID, dev.Id);
                    }
                }
            }
            else
            {
                if (null == device)
                {
                    // A null device removes the prescription with an empty device id.
                    RemovePrescription(applicationName, solutionID, string.Empty);
                }
                else
                {
                    RemovePrescription(applicationName, solutionID, device.Id);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Remove the solution from the prescriptions inbox.
        /// </summary>
        /// <param name="applicationName">The name of the application used for lock the inbox file.</param>
        /// <param name="solutionID">The id of the solution to remove from the inbox.</param>
        /// <param name="deviceId">The id of the device from which the solution must be removed.</param>
        private void RemovePrescription(string applicationName, string solutionID, string deviceId)
        {
            // A new inbox is opened for each removal, so each call handles its own locking of the
            // inbox file.
            PrescriptionsInbox inbox = new PrescriptionsInbox(applicationName);
            inbox.RemovePrescription(solutionID, deviceId);
        }

        #endregion
    }
}
