/*
 * Installs a printer driver under the Model name from a local .inf file named by the INFFile
 * parameter. Execute requires the spooler to be running and accepts only a file URI written with
 * the file scheme. It then checks that the file exists and treats any result from
 * AHDriversUtility.InstallInfDriver other than Success as a failure.
 */
using System;
using System.IO;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.ComponentModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
	/// <summary>
	/// Install a driver using a .inf file.
	/// </summary>
    [System.ComponentModel.Description("Install a driver using a .inf file.")]
    public class InstallDriver : ActionHandlerBaseImpl, IActionHandler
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

            if (!AHDriversUtility.IsSpoolerRunning())
            {
                throw new SpoolerNotRunningException();
            }

            string driverModelName = GetParameterValue(action, "Model", true);
            string driverFile = GetParameterValue(action, "INFFile", true);
            int result = 0;

            try
            {
                Uri filePathURI = new Uri(driverFile);

                if ((filePathURI.Scheme != Uri.UriSchemeFile) ||
                    !driverFile.StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ParameterInvalidException(null, null, "INFFile", driverFile);
                }

                AHDriversUtility ahDriversUtility = new AHDriversUtility();
                FileInfo fileInfo = new FileInfo(filePathURI.LocalPath);

                if (!fileInfo.Exists)
                {
                    throw new SourceNotFoundException(null, null, driverFile);
                }
                result = ahDriversUtility.InstallInfDriver(driverModelName, filePathURI.LocalPath);
                if (result != Win32ResultCode.Success)
                {
                    throw new ActionExecutionFailedException();
                }
            }
            catch (IOException ex)
            {
                // An IOException from the file check or the install is reported as a missing
                // source rather than as a general failure.
                throw new SourceNotFoundException(ex.Message, ex, driverFile);
            }
            catch (UriFormatException ex)
            {
                throw new ParameterInvalidException(ex.Message, ex, "INFFile", driverFile);
            }
        }
        #endregion
    }
}
