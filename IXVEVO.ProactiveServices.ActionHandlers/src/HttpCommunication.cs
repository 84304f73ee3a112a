using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// This class provides support for Asynchronous downloading and upload
    /// </summary>
    internal class HttpCommunication
    {
        #region Members

        private ManualResetEvent allDone;
        private string applicationName;
        private string url;
        private string method;
        private string requestString;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        internal HttpCommunication(string appName)
        {
            allDone = new ManualResetEvent(false);
            applicationName = appName;
        }
        #endregion

        #region Properties

        /// <summary>
        /// A string set only.  The server specified in the URL cannot be inferred.
        /// </summary>
        internal string Url
        {
            set
            {
                url = value;
            }
        }

        /// <summary>
        /// The method of sending the data via the web
        /// </summary>
        internal string Method
        {
            set
            {
                // Upper-casing lets the "GET" and "POST" comparisons in Save ignore case; a null
                // value throws.
                method = value.ToUpper();
            }
        }

        /// <summary>
        /// The string to be sent as a request.
        /// </summary>
        internal string Request
        {
            set
            {
                requestString = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Downloads url into filePath and blocks until the asynchronous callbacks finish or fail.
        /// The instance is single-use, because allDone is never reset and a GET appends the query
        /// to url.
        /// </summary>
        internal void Save(string filePath)
        {
            RequestState state = new RequestState();
            
            // Open the file containing the downloaded info.
            try
            {
                // The output file is created before the request, so a failed download still leaves
                // an empty or partial file.
                Stream output = File.Create(filePath);
                state.SaveStream = output;
            }
            catch (UnauthorizedAccessException unAuthEx)
            {
                throw new ActionExecutionFailedException(unAuthEx.Message, unAuthEx);
            }
            catch (PathTooLongException pathTooLongEx)
            {
                throw new ActionExecutionFailedException(pathTooLongEx.Message, pathTooLongEx);
            }
            catch (IOException iOEx)
            {
                throw new ActionExecutionFailedException(iOEx.Message, iOEx);
            }
            catch (NotSupportedException notSupEx)
            {
                throw new ActionExecutionFailedException(notSupEx.Message, notSupEx);
            }
            
            // If GET, build the full url string
            if (method == "GET" &&
                !string.IsNullOrEmpty(requestString))
            {
                url = url + "?" + requestString;
            }
            
            try
            {
                // Create an HTTPWebrequest with the URL and retrieve the response.
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);

                state.Request = myRequest;

                myRequest.Method = method;

                if (method == "POST")
                {
                    // A POST body is written before the response is requested; for any other
                    // method, requestString is sent only as a GET query.
                    SendRequest(myRequest, requestString);
                }

                // Start the asynchronous request.
                myRequest.BeginGetResponse(ResponseCallback, state);
                
                // This wait is released only by the callbacks. An exception in the callbacks other
                // than WebException, or IOException while reading, never sets the event, and the
                // wait never returns.
                allDone.WaitOne();

                if (state.Response != null)
                {
                    state.Response.Close();
                }

                state.SaveStream.Close();

                if (state.Error != null)
                {
                    // An aborted request after a stop request surfaces as RequestCanceled and is
                    // reported as a stop rather than a failure.
                    if ((state.Error is WebException) && ((WebException)state.Error).Status == WebExceptionStatus.RequestCanceled)
                    {
                        throw new ExecutionStoppedException(state.Error.Message, state.Error);

                    }
                    throw new ActionExecutionFailedException(state.Error.Message, state.Error);
                }

            }
            // System.Security.SecurityException  Access was denied to one of the resources represented by the URI parameter.
            catch (System.Security.SecurityException secEx)
            {
                throw new ActionExecutionFailedException(secEx.Message, secEx);
            }
            catch (WebException webEx)
            {
                throw new ActionExecutionFailedException(webEx.Message, webEx);
            }
            finally
            {
                state.SaveStream.Close();
            }
        }

        /// <summary>
        /// After sending the request this class receives the 
        /// async respone via the following callback method.
        /// </summary>
        private void ResponseCallback(IAsyncResult asyncResult)
        {
            RequestState state = (RequestState)(asyncResult.AsyncState);
            try
            {
                // State of request is asynchronous.
                HttpWebRequest myHttpWebRequest = state.Request;

                // End the Asynchronous getResponse.
                HttpWebResponse httpWebResponse = (HttpWebResponse)(myHttpWebRequest.EndGetResponse(asyncResult));

                // Get the resource Stream containing the response.
                Stream ns = httpWebResponse.GetResponseStream();
                // The response is stored so Save can close it after the wait.
                state.Response = httpWebResponse;
                state.ResponseStream = ns;

                // Start the asynchronous read.                          
                ns.BeginRead(state.BufferRead, 0, state.BufferRead.Length, new AsyncCallback(ReadCallback), state);
            }
            catch (WebException webEx)
            {
                state.Error = webEx;
                if (state.ResponseStream != null)
                {
                    state.ResponseStream.Close();
                }
                allDone.Set();
            }
        }

        /// <summary>
        /// Writes the content to the request stream.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="content"></param>
        private void SendRequest(HttpWebRequest request, string content)
        {
            try
            {
                Stream stream = request.GetRequestStream();

                byte[] buffer = Encoding.UTF8.GetBytes(content);

                stream.Write(buffer, 0, buffer.Length);
                stream.Close();
            }
            catch (WebException webEx)
            {
                throw new ActionExecutionFailedException(webEx.Message, webEx);
            }
        }

        /// <summary>
        /// This method reads the data from the byte buffer.
        /// It will end when there is no more data to be read.
        /// </summary>
        private void ReadCallback(IAsyncResult asyncResult)
        {
            RequestState state = (RequestState)asyncResult.AsyncState;

            try
            {
                Stream responseStream = state.ResponseStream;
                Stream saveStream = state.SaveStream;

                // Read the data.
                int read = responseStream.EndRead(asyncResult);

                bool stopRequested = ActionHandlerBaseImpl.WasStopRequested(applicationName);

                if (stopRequested)
                {
                    // Aborting makes the next read or EndRead throw, which the catch below records
                    // as the error.
                    state.Request.Abort();
                }

                // Write to file
                if (read > 0)
                {
                    saveStream.Write(state.BufferRead, 0, read);
                    // Each chunk is written and the next asynchronous read chained until a
                    // zero-byte read marks the end.
                    responseStream.BeginRead(state.BufferRead, 0, state.BufferRead.Length, new AsyncCallback(ReadCallback), state);
                }
                else
                {
                    responseStream.Close();
                    allDone.Set();
                }
            }
            catch (WebException webEx)
            {
                state.Error = webEx;
                // ResponseStream is always set once reading has started, so it is not null here.
                state.ResponseStream.Close();
                allDone.Set();
            }
            catch (IOException ioEx)
            {
                state.Error = ioEx;
                state.ResponseStream.Close();
                allDone.Set();
            }
        }
        #endregion
    }
}
