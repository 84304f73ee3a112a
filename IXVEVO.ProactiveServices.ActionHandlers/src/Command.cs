/*
 * Runs the action's "Command" parameter through cmd.exe as a hidden process. Execute reads the
 * parameters and checks for a stop request before RunCommand starts the process. RunCommand then
 * polls the stop flag every 50 ms while it waits, kills the process on a stop, and turns a stop, a
 * non-zero exit code or a start failure into the handler exceptions. NormalizeCommandLine adjusts
 * the quoting before the text is appended to the arguments.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.ComponentModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
	/// <summary>
	/// Launches a program.
	/// </summary>
    [System.ComponentModel.Description("Launches a program.")]
    public class Command : ActionHandlerBaseImpl, IActionHandler
    {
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

            // Command is required. Async defaults to false, and when it is true the handler
            // returns as soon as the process has started.
            string command = GetParameterValue(action, "Command", true);
            bool async = ActionHandlerBaseImpl.GetParameterValueAsBoolean(action, "Async", false);
            bool stopRequested = WasStopRequested(applicationName);
            if (!stopRequested)
            {
                RunCommand(applicationName, command, async);
            }
            else
            {
                throw new ExecutionStoppedException();
            }
        }

        #region Normal Logic
		/// <summary>
		/// Runs the command.
		/// </summary>
		/// <param name="applicationName">The application name.</param>
		/// <param name="command">The command.</param>
		/// <param name="async">if set to <c>true</c> [async].</param>
        private void RunCommand(string applicationName, string command, bool async)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.Verb = "open";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.Arguments = "cmd /c " + NormalizeCommandLine(command);
                process.Start();
				// A stop that arrives while the process is starting kills it at once;
				// stopRequested then stays true, so the wait loop is skipped and
				// ExecutionStoppedException follows.
				bool stopRequested = WasStopRequested(applicationName);
				if (stopRequested)
				{
					process.Kill();
				}
                // The loop ends when the process exits or a stop is seen, and it never runs at all
                // for an asynchronous run.
                while (!(process.HasExited || stopRequested || async))
                {
                    stopRequested = WasStopRequested(applicationName);
                    if (stopRequested)
                    {
                        process.Kill();
                    }
                    Thread.Sleep(50);
                }
                if (stopRequested)
                {
                    throw new ExecutionStoppedException();
                }
                // The exit code is read only for synchronous runs, because an async process may
                // still be running; any non-zero code, such as 1, counts as failure.
                if (!async && (process.ExitCode != 0))
                {
                    throw (new ActionExecutionFailedException());
                }
            }
            catch (Win32Exception ex)
            {
                throw (new ActionExecutionFailedException(ex.Message, ex));
            }
            catch (InvalidOperationException ex)
            {
                throw (new ActionExecutionFailedException(ex.Message, ex));
            }
        }

		/// <summary>
		/// Normalizes the command line.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <returns></returns>
        private string NormalizeCommandLine(string command)
        {
            string normalized = command;
            // Splitting on the quote character gives one more part than there are quotes, so more
            // than three parts means three or more quotes: "C:\My App\a.exe" "x" has four quotes
            // and five parts, and gets an extra outer pair so cmd's removal of the first and last
            // quote leaves the inner ones intact.
            string[] commandParts = Regex.Split(command, "\"");
            if (commandParts.Length > 3)
            {
                normalized = "\"" + command + "\"";
            }
            return normalized;
        }
        #endregion

    }
}
