/*
 * Sends an action's remaining parameters to an HTTP or HTTPS URL, either by opening the URL in a
 * browser or by saving the server's response to a local file. Execute validates Protocol, Target,
 * URL and, for file output, Destination, then builds a URL-encoded query from every other
 * parameter. For browser output, GET appends that query to the URL, while POST has GetTempHTML
 * write an .hta page whose form submits itself on load; ShowUrlInBrowser then opens the result.
 * For file output, Execute checks for a stop request and hands URL, method and query to
 * HttpCommunication to save.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Communicates with or show an URL to laucnh a HTML form.
    /// </summary>
    [Description("Communicates with or shows an URL to launch a HTML form")]
    public class Http : ActionHandlerBaseImpl, IActionHandler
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

            ParametersDictionary parameters = action.Parameters;
            string protocol = GetParameterValue(action, "Protocol", true);
            string url = GetParameterValue(action, "URL", true);
            string target = GetParameterValue(action, "Target", true);
            string destination = GetParameterValue(action, "Destination", true);

            // String.Compare is called with ignoreCase true, so "get" or "Post" pass; any other
            // value is rejected before the URL is examined.
            if ((0 != String.Compare(protocol, "GET", true)) && (0 != String.Compare(protocol, "POST", true)))
            {
                throw new ParameterInvalidException(null, null, "Protocol", protocol);
            }

            if ((0 != String.Compare(target, "File", true)) && (0 != String.Compare(target, "Browser", true)))
            {
                throw new ParameterInvalidException(null, null, "Target", target);
            }

            // A relative or malformed URL makes the Uri constructor throw UriFormatException,
            // which is reported as an invalid URL; schemes other than http and https, such as ftp,
            // are rejected as well.
            Uri uriURL = null;
            try
            {
                uriURL = new Uri(url);
                if ((Uri.UriSchemeHttp != uriURL.Scheme) && (Uri.UriSchemeHttps != uriURL.Scheme))
                {
                    throw new ParameterInvalidException(null, null, "URL", url);
                }
            }
            catch (UriFormatException ex)
            {
                throw new ParameterInvalidException(ex.Message, ex, "URL", url);
            }

            // Validate destination when output target is File
            string localPath = null;
            Uri uriDestination = null;
            if (0 == String.Compare(target, "File", true))
            {   // Validate destination is a file uri
                try
                {
                    uriDestination = new Uri(destination);
                    // Both tests are needed: the parsed scheme must be file and the raw text must
                    // itself begin with "file". A plain path such as C:\out\a.txt, which Uri also
                    // parses with the file scheme, is therefore refused.
                    if ((Uri.UriSchemeFile != uriDestination.Scheme) ||
                        !destination.StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new ParameterInvalidException(null, null, "Destination", destination);

                    }
                    localPath = uriDestination.LocalPath;
                    try
                    {
                        // Missing parent folders are created before the download. A root path such
                        // as C:\ gives a null directory name, which CreateDirectory rejects with
                        // ArgumentNullException; that and the other folder errors are reported as
                        // execution failures, not as invalid parameters.
                        string path = Path.GetDirectoryName(localPath);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                    catch (ArgumentNullException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (IOException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (NotSupportedException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                    catch (ArgumentException ex)
                    {
                        throw new ActionExecutionFailedException(ex.Message, ex);
                    }
                }
                catch (UriFormatException ex)
                {
                    throw new ParameterInvalidException(ex.Message, ex, "Destination", destination);
                }
            }

            // Reserved names are compared case-sensitively, so only the exact names Protocol, URL,
            // Target and Destination are skipped. Each other parameter adds name=value from its
            // first value, with the value escaped by EscapeDataString and the name left as is.
            // condition stays true only until the first pair, so "&" goes only between pairs: a =
            // "x y" and b = "1" give "a=x%20y&b=1". A null first value becomes an empty value, and
            // the order follows the dictionary's enumerator.
            StringBuilder request = new StringBuilder();
            IDictionaryEnumerator enumerator = parameters.GetEnumerator();
            bool condition = true;
            while (enumerator.MoveNext())
            {
                string parameterName = enumerator.Key as string;
                if (("Protocol" != parameterName) &&
                    ("URL" != parameterName) &&
                    ("Target" != parameterName) &&
                    ("Destination" != parameterName))
                {
                    if (!condition)
                    {
                        request.Append("&");
                    }
                    request.Append(String.Format("{0}={1}", parameterName, Uri.EscapeDataString((enumerator.Value as IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Parameter).Values[0] ?? String.Empty)));
                    condition = false;
                }
            }

            if (0 == String.Compare(target, "Browser", true))
            {
                string urlToShow = null;
                if (0 == String.Compare(protocol, "POST", true))
                {
                    // For POST the parameters travel as hidden fields of the generated page, so
                    // the query built above is not used on this path.
                    urlToShow = GetTempHTML(protocol, url, destination, parameters);
                }
                else
                {
                    urlToShow = url;
                    if (request.Length > 0)
                    {
                        urlToShow = urlToShow + "?" + request.ToString();
                    }
                }
                ShowUrlInBrowser(urlToShow);
            }
            else
            {   //  Ask for sequence aborted here instead of HttpCommunication.Save to avoid downloading the file locally
                bool aborted = ActionHandlerBaseImpl.WasStopRequested(applicationName);
                if (aborted)
                {
                    throw new ExecutionStoppedException();
                }
                // Do not allow to update destination with the http response. Target action is responsible for the response.
                HttpCommunication httpCommunication = new HttpCommunication(applicationName);
                httpCommunication.Url = url;
                httpCommunication.Method = protocol;
                httpCommunication.Request = request.ToString();
                // Method carries the Protocol text exactly as the solution supplied it, and Save
                // writes to the local path taken from the validated file Destination.
                httpCommunication.Save(localPath);
            }
        }
        #region Helper methods

		/// <summary>
		/// Gets the temp html.
		/// </summary>
		/// <param name="protocol">The protocol.</param>
		/// <param name="url">The URL.</param>
		/// <param name="destination">The destination.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
        private string GetTempHTML(string protocol, string url, string destination, ParametersDictionary parameters)
        {
            string tempHTMLFile = null;
            try
            {
                // Appending .hta to the name from GetTempFileName gives a new path in the temp
                // folder, with an extension the shell runs as an HTML Application; the minimized
                // window state and onload script below depend on that.
                tempHTMLFile = Path.GetTempFileName() + ".hta";
                XmlTextWriter xmlTextWriter = new XmlTextWriter(tempHTMLFile, System.Text.Encoding.UTF8);
                xmlTextWriter.WriteStartDocument();
                // <html><hta:application windowstate="minimize"/>
                xmlTextWriter.WriteStartElement("html");
                xmlTextWriter.WriteStartElement("hta:application");
                xmlTextWriter.WriteAttributeString("windowstate", "minimize");
                xmlTextWriter.WriteEndElement();
                // <body onload="tempForm.submit();close();">
                xmlTextWriter.WriteStartElement("body");
                xmlTextWriter.WriteAttributeString("onload", "tempForm.submit();close();");
                // <form name="tempForm" method="" action="url" target="""
                xmlTextWriter.WriteStartElement("form");
                xmlTextWriter.WriteAttributeString("name", "tempForm");
                // Any protocol other than post produces a get form, though Execute calls this
                // method only for POST.
                if (0 == String.Compare(protocol, "post", true))
                {
                    xmlTextWriter.WriteAttributeString("method", "post");
                }
                else
                {
                    // <form name="tempForm" method="" action="url" target="""
                    xmlTextWriter.WriteAttributeString("method", "get");
                }
                xmlTextWriter.WriteAttributeString("action", url);

                // In browser mode Destination names the form's target window or frame; the value
                // defaultBrowser, in any letter case, leaves the target attribute out.
                if (0 != String.Compare(destination, "defaultBrowser", true))
                {
                    xmlTextWriter.WriteAttributeString("target", destination);
                }
                IDictionaryEnumerator enumerator = parameters.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string parameterName = enumerator.Key as string;
                    // Only the first value of each parameter is written, and the same reserved
                    // names as in the query builder are skipped.
                    string parameterValue = (enumerator.Value as IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Parameter).Values[0];
                    if (("Protocol" != parameterName) &&
                        ("URL" != parameterName) &&
                        ("Target" != parameterName) &&
                        ("Destination" != parameterName))
                    {
                        // <input type="hidden" name="name" value="value">
                        xmlTextWriter.WriteStartElement("input");
                        xmlTextWriter.WriteAttributeString("type", "hidden");
                        xmlTextWriter.WriteAttributeString("name", parameterName);
                        xmlTextWriter.WriteAttributeString("value", parameterValue);
                        xmlTextWriter.WriteEndElement();
                    }
                }
                // </form>
                // </body>
                // </html>
                xmlTextWriter.WriteEndDocument();
                xmlTextWriter.Close();
            }
            catch (IOException ex)
            {
                throw (new ActionExecutionFailedException(ex.Message, ex));
            }
            // The returned path is what ShowUrlInBrowser opens, so the page starts and its form
            // posts straight away.
            return tempHTMLFile;
        }

		/// <summary>
		/// Shows the URL in browser.
		/// </summary>
		/// <param name="url">The URL.</param>
        private void ShowUrlInBrowser(string url)
        {
            try
            {
                Process process = new Process();
                // The URL or .hta path is passed as the file name with the open verb, so the
                // handler registered for that scheme or extension opens it; a start failure raises
                // Win32Exception, which becomes an execution failure.
                process.StartInfo.FileName = url;
                process.StartInfo.Verb = "open";
                process.StartInfo.CreateNoWindow = true;
                process.Start();
            }
            catch (Win32Exception ex)
            {
                throw (new ActionExecutionFailedException(ex.Message, ex));
            }
        }
        #endregion

    }
}
