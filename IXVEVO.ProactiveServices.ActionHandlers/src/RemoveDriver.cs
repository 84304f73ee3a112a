using System;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.ComponentModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
	/// <summary>
	/// Remove a driver from the printer driver cache
	/// </summary>
    [System.ComponentModel.Description("Remove a driver from the printer driver cache")]
    public class RemoveDriver : ActionHandlerBaseImpl, IActionHandler
    {
        #region IActionHandler members

		/// <summary>
		/// Execute the action.
		/// </summary>
		/// <param name="rha">The Radar hosting application.</param>
		/// <param name="applicationName">The name of the application.</param>
		/// <param name="device">The device on which the action will be performed.</param>
		/// <param name="action">The action being executed.</param>
		/// <param name="solution">The Solution object.</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Solutions.SolutionObjectModel.Action action, Solution solution)
        {
            base.Execute(rha, applicationName, device, action, solution);

            // Removing a driver also needs the print spooler running.
            if (!AHDriversUtility.IsSpoolerRunning())
            {
                throw new SpoolerNotRunningException();
            }

            string driverModelName = GetParameterValue(action, "Model", true);
            int result = 0;
            bool success = true;

            try
            {
                AHDriversUtility ahDriversUtility = new AHDriversUtility();
                result = ahDriversUtility.RemoveDriver(driverModelName);
                if (result != Win32ResultCode.Success)
                {
                    success = false;
                }
            }
            catch
            {
                // Every exception, like a non-zero result, collapses into one
                // ActionExecutionFailedException. Callers get no inner exception or result code.
                success = false;
            }
            if (!success)
            {
                throw new ActionExecutionFailedException();
            }            
        }
        #endregion

    }
}
