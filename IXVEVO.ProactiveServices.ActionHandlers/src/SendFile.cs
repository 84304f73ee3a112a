/*
 * Sends a file to a printer through the hosting application, taking the file from an embedded
 * payload, a file URI or a web download. Execute validates the host and device, copies payload or
 * web content into a temporary file, opens the chosen file, and calls SendJobToDevice while
 * OnSendFileProgress listens to the host's progress event. The action, application name, cancel
 * flag and web-source flag live in fields so the handler can reach them, which means concurrent
 * sends on one instance would share them. The temporary file is deleted in every outcome, and a
 * cancel reported by the host becomes ExecutionStoppedException after cleanup.
 */
using System;
using System.IO;
using System.Reflection;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.ComponentModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
	/// <summary>
	/// Sends a file to a printer.
	/// </summary>
    [System.ComponentModel.Description("Sends a file to a printer.")]
    public class SendFile : ActionHandlerBaseImpl, IActionHandler
    {
        #region IActionHandler members

		private Solutions.SolutionObjectModel.Action action;
		private string applicationName;
		private bool finishedByCancel;
		private bool isWebSource;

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

            // Parameter names are read by reflection so the exception messages use the method's
            // own parameter names.
            ParameterInfo[] parametersInfo = MethodInfo.GetCurrentMethod().GetParameters();
            if (rha == null)
            {
                throw new ArgumentNullException(parametersInfo[0].Name);
            }
            if (device == null)
            {
                throw new ArgumentNullException(parametersInfo[2].Name);
            }
            // A device must have an Id, a known IdType, a DeviceModel and a FriendlyName before
            // anything is downloaded or sent.
            if (String.IsNullOrEmpty(device.Id) ||
                (device.IdType == DeviceIdType.Unknown) ||
                String.IsNullOrEmpty(device.DeviceModel) ||
                String.IsNullOrEmpty(device.FriendlyName))
            {
                throw new ArgumentOutOfRangeException(parametersInfo[3].Name);
            }
            // check parameter
            string fileToPrint = GetParameterValue(action, "File", true);
            IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Parameter parameter = ((action.Parameters)["File"]);
            bool isPayload = parameter.IsPayload;

            // GetTempFileName creates the file at once; the finally below deletes it even when a
            // local file URI is sent and the temporary file is never used.
            string tempFile = Path.GetTempFileName();
            Uri uri = null;
            string uriFilePath = null;

            // For payloads, the extension will change.
            if (isPayload)
            {
                PayLoad.Save(parameter, tempFile);
                uriFilePath = tempFile;
            }
            else
            {
                try
                {
                    uri = new Uri(fileToPrint);
                }
                catch (UriFormatException ex)
                {
                    throw new ParameterInvalidException(ex.Message, ex, "File", fileToPrint);
                }
                // File URIs are sent in place, but the text must itself begin with "file", so a
                // bare path such as C:\a.prn is refused; any other scheme is downloaded into the
                // temporary file.
                if (uri.Scheme == Uri.UriSchemeFile)
                {
                    if (fileToPrint.StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        uriFilePath = uri.LocalPath;
                    }
                    else
                    {
                        throw new ParameterInvalidException(null, null, "File", fileToPrint);
                    }
                }
                else
                {
                    WebSourceHandler webSource = new WebSourceHandler(action, "File", applicationName, this);
                    try
                    {
                        webSource.DownloadFileFromServer(fileToPrint, tempFile, 50);
                    }
                    catch
                    {
                        // A failed download deletes the temporary file here, because the later
                        // finally block is never reached on this path.
                        File.Delete(tempFile);
                        throw;
                    }
                    uriFilePath = tempFile;
                    isWebSource = true;
                }
            }

            try
            {
                bool stopRequested = WasStopRequested(applicationName);
                if (stopRequested)
                {
                    throw new ExecutionStoppedException();
                }
                using (FileStream fileStream = File.OpenRead(uriFilePath))
                {
					// The fields are set just before subscribing, so the handler sees this call's
					// action and name, and finishedByCancel starts as false.
					this.action = action;
					this.applicationName = applicationName;
					finishedByCancel = false;
					rha.SendJobToDeviceProgress += new EventHandler<SendJobToDeviceEventArgs>(OnSendFileProgress);
					try
					{
						rha.SendJobToDevice(device, fileStream, false);
					}
					catch (RhaErrorSendingDataException ex)
					{
						fileStream.Close();
						throw new ActionExecutionFailedException(ex.Message, ex);
					}
					finally
					{
						// A new delegate for the same instance and method compares equal, so this
						// removes the handler added above whether the send succeeded or threw.
						rha.SendJobToDeviceProgress -= new EventHandler<SendJobToDeviceEventArgs>(OnSendFileProgress);
					}
				}
            }
            catch (UnauthorizedAccessException ex)
            {
                throw (new ActionExecutionFailedException(ex.Message, ex));
            }
            catch (FileNotFoundException ex)
            {
                throw (new SourceNotFoundException(ex.Message, ex, uriFilePath));
            }
            catch (DirectoryNotFoundException ex)
            {
				throw (new SourceNotFoundException(ex.Message, ex, uriFilePath));
            }
            finally
            {
                File.Delete(tempFile);
            }
            // The flag is checked only after the temporary file is deleted, so a cancel from the
            // host still cleans up before the stop is reported.
            if (finishedByCancel)
            {
                throw new ExecutionStoppedException();
            }
        }
        #endregion

		#region Local Events

		/// <summary>
		/// Reports progress only for actions whose StatusType is Get. For web sources the download
		/// counts as the first half, so send progress p maps to 50 + p / 2 with integer division:
		/// 45 gives 72 and 100 gives 100. A stop request sets e.Cancel for the host to act on, and
		/// e.FinishedByCancel is recorded for Execute.
		/// </summary>
		void OnSendFileProgress(object sender, SendJobToDeviceEventArgs e)
		{
			int progress;
			if (action.StatusType == StatusType.Get)
			{
				progress = e.ProgressPercentage;
				if (isWebSource)
				{
					progress = 50 + e.ProgressPercentage / 2;
				}
				OnActionProgress(action, progress);
			}
			bool stopRequested = WasStopRequested(applicationName);
			if (stopRequested)
			{
				e.Cancel = true;
			}
			if (e.FinishedByCancel)
			{
				finishedByCancel = true;
			}
		}

		#endregion
	}
}
