using System;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    public class SwapDriver : ActionHandlerBaseImpl, IActionHandler
    {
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
            base.Execute(rha, applicationName, device, action, solution);

            // The driver is not swapped when the print spooler is stopped, and this has its own
            // exception type.
            if (!AHDriversUtility.IsSpoolerRunning())
            {
                throw new SpoolerNotRunningException();
            }

            // The "Model" parameter is passed on as the new driver path.
            string newLocalPath = GetParameterValue(action, "Model", true);
            string printerName = GetParameterValue(action, "Printer", true);

            int ret = 0;
            bool success = true;
            try
            {
                AHDriversUtility util = new AHDriversUtility();
                ret = util.SwapPrinterDriver(printerName, newLocalPath);
                // Any non-zero return code counts as failure. The code itself is not reported.
                if (ret != 0)
                {
                    success = false;
                }
            }
            catch
            {
                success = false;
            }
           
            if (!success)
            {
                throw new ActionExecutionFailedException();
            }
        }
    }
}
