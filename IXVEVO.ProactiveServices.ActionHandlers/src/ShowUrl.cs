using System;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;

/// <summary>        
/// "Using the ShowUrl action, a URL can be shown in a browser window.
/// Optionally, the window in which the URL is shown can have a specific
/// target." (section 12.  ShowURL on page 46 of the Solution document)
/// </summary>     
namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler for executing the ShowURL action.
    /// </summary>
    public class ShowUrl: ActionHandlerBaseImpl, IActionHandler
    {
        /// <summary>
        /// Executes the ShowURL action. Activates the specified URL in form of shell command and create the temp hta file if there's a specified target.
        /// </summary>
        /// <param name="rha">The RadarHostingApplication object from radarHostingApplicationManagementProvider.</param>
        /// <param name="applicationName">The name of the application the action handler is invoked from.</param>
        /// <param name="device">The device facade to perform actions on.</param>
        /// <param name="action">The Action object from the solution that contains the parameters of the action.</param>
        /// <param name="solution">The Solution object for the current solution the action is part of. Can be used to read the values of 
        /// solution variables in the case of the action item requiring knowledge of values set in earlier execution attempts</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // Logging and parameter validity checks are implemented in the base class:
            base.Execute(rha, applicationName, device, action, solution);

            // URL is resolved with embedded variables; Target is used exactly as given.
            string resolvedUrlValue = ActionHandlerBaseImpl.GetParameterValue(action, "URL", true);
            string resolvedTargetValue = ActionHandlerBaseImpl.GetParameterValue(action, "Target", false);

            try
            {
                Uri src = new Uri(resolvedUrlValue);
                // Only ftp, http and https are accepted, so any other scheme makes the URL
                // invalid.
                if (Uri.UriSchemeFtp != src.Scheme && Uri.UriSchemeHttp != src.Scheme
                    && (Uri.UriSchemeHttps != src.Scheme))
                {
                    throw new ParameterInvalidException(null, null, "URL", resolvedUrlValue);
                }

                // Because file URLs are rejected by the check above, this test never holds.
                if (Uri.UriSchemeFile == src.Scheme
                    && //resolvedUrlValue not start with "file:"  file case-sensitive
                    (false == resolvedUrlValue.StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new ParameterInvalidException(null, null, "URL", resolvedUrlValue);
                }
            }
            catch (UriFormatException e)
            {
                throw new ParameterInvalidException(e.Message, e, "URL", resolvedUrlValue);
            }


            // Only the exact, case-sensitive value "defaultBrowser" opens the URL directly; every
            // other target goes through a temporary HTA file.
            if (0 == string.Compare(resolvedTargetValue, "defaultBrowser"))
            {
                ShowUrlInBrowser(resolvedUrlValue);
            }
            else
            {
                ShowUrlInBrowser(CreateTempHTAFile(resolvedUrlValue, resolvedTargetValue));
            }
        }

        /// <summary>
        /// Start the specified URL by a shell command.
        /// </summary>
        /// <param name="url">URL to shown.</param>
        private void ShowUrlInBrowser(string url)
        {
            try
            {
                Process process = new Process();
                // The URL or the HTA path is handed to the shell, which opens it with the
                // application registered for it.
                process.StartInfo.FileName = url;
                process.StartInfo.Verb = "open";
                process.StartInfo.CreateNoWindow = true;

                process.Start();
            }
            catch (Win32Exception e)
            {
                // Failures to start the process are all reported as failed executions.
                throw new ActionExecutionFailedException(e.Message, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ActionExecutionFailedException(e.Message, e);
            }

        }

        /// <summary>
        /// Write the Content of the temp hta file. The file contains the specified URL and target.
        /// </summary>
        /// <param name="url">URL to shown.</param>
        /// <param name="target">Window in which to show the URL.</param>
        /// <returns>Temp hta file path.</returns>
        private string CreateTempHTAFile(string url, string target)
        {
            string tempHTAFilePath = String.Empty;
            try
            {
                // GetTempFileName creates an empty file, and it stays behind; the HTA is written
                // to that name with .hta appended.
                tempHTAFilePath = Path.GetTempFileName();


            }
            catch (IOException)
            {
            }

            string htaFilePath;
            // If no temp name could be made, a fixed path is used instead.
            if (0 == tempHTAFilePath.Length)
            {
                htaFilePath = "c:/tempHTAFile.hta";
            }
            else
            {
                htaFilePath = tempHTAFilePath + ".hta";
            }

            // The writer is closed before the using block ends, and disposing the StreamWriter
            // afterwards is harmless.
            using (StreamWriter f = new StreamWriter(htaFilePath))
            {
                XmlTextWriter writer = new XmlTextWriter(f);
                
                writer.WriteStartElement("html");
                // The minimized HTA window runs the link and closes itself, so the user only sees
                // the target window.
                writer.WriteStartElement("hta:application");
                writer.WriteAttributeString("windowstate", "minimize");
                writer.WriteEndElement(); // hta:application
                writer.WriteStartElement("body");
                // When the page loads it clicks the link to open the URL in the named target, then
                // closes the HTA.
                writer.WriteAttributeString("onload", "tempLink.click();close();");
                writer.WriteStartElement("form");
                writer.WriteStartElement("a");
                writer.WriteAttributeString("name", "tempLink");
                writer.WriteAttributeString("target", target);
                // The value of the Href attribute is determined by the
                // "Destination Location" ("strLoc" or "Text2") value:
                writer.WriteAttributeString("href", url);
                writer.WriteEndElement(); // a

                // Close flushes the XML, and the elements still open are ended by the writer.
                writer.Close();
            }
            return htaFilePath;
        }
    }
}
