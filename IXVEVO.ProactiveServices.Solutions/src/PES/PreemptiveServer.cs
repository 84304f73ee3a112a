/*
 * Sends requests to the preemptive server and returns its parsed reply. Each public method
 * validates its arguments, builds a request object and hands it to Request. Request renders the
 * message, reads the server URL from SolutionsCache, and posts the text through WebCommunicate.
 * The reply text then goes to ResponseReader; error replies and unparsable replies become
 * PreemptiveServerException, as do transport failures. Reads from SolutionsCache are done while
 * holding the named mutex "Cache Written Protection", which every holder of that name on the
 * machine shares. A catalogue request also carries metric events, which are cleared once the reply
 * says they were processed.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;

using IXVEVO.ProactiveServices.Metrics;
using IXVEVO.ProactiveServices.Solutions.Cache;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
    /// <summary>
    /// Class to manage PES http requests
    /// This class is the server representation
    /// </summary>
    internal class PreemptiveServer
    {
        /// <summary>
        /// Codes are passed on as enum names through ToString, so XmlError is reported as the text
        /// "XmlError", not "-1".
        /// </summary>
        internal enum ErrorCodes
        {
            XmlError = -1,
            BadSignature = -2,
            MissingPublicKey = -3,
            BadSolution = -4,
            SignatureNotFound = -5,
            NullResponse = -6,
            WebError = -7,
            ProtocolViolation = -8,
            InvalidOperation = -9,
            NotSupported = -10,
            OutOfMemory = -11
        }
	    /// <summary>
	    /// Texts that describe the conditions named by the matching ErrorCodes members.
	    /// </summary>
	    internal struct ErrorReasons
	    {
		    internal const string XmlErrorMessage = "The solution xml is not a valid xml file.";
		    internal const string BadSignatureMessage = "The digital signature of an xml solution is either wrong (the content has been tampered) or the public key does not match the one from the preemptive server.";
		    internal const string MissingPublicKeyMessage = "The public key or the preemptive server, which is used to validate the signature of an xml solution, is not available.";
		    internal const string BadSolutionMessage = "The exception the content of a xml solution does not follow the solution syntax schema properly or even if it does has some problems: status pointing to a non-existing message, operator used for wrong data type, etc.";
		    internal const string SignatureNotFoundMessage = "Signature is not found when verifying the solution!";
		    internal const string NullResponseMessage = "The response from preemptive server is null!";
	    }

        private const string Http_ContentType = "text/html";
        private const string Http_CharsetKey = "Charset";
        /// <summary>
        /// Sent as a separate header named Charset, in addition to the Content-Type header.
        /// </summary>
        private const string Http_CharsetValue = "UTF-8";
        private const string Http_Method = "POST";

        /// <summary>
        /// Applied to every HttpWebRequest this instance creates; a null value makes the request go
        /// out without a proxy.
        /// </summary>
        private IWebProxy proxy;

        internal PreemptiveServer(IWebProxy proxy)
        {
            this.proxy = proxy;
        }

        /// <summary>
        /// printerModel may be null but not empty, while the other arguments must be non-null and
        /// non-empty. Each exception names the failing parameter by reading it through reflection
        /// at its index.
        /// </summary>
        internal Response RequestCatalogue(string operatingSystem, string locale, string printerModel, string applicationName)
        {
            if (operatingSystem == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            if (locale == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            if (applicationName == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[3].Name);

            if (operatingSystem.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            if (locale.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
            if (printerModel != null && printerModel.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[2].Name);
            if (applicationName.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[3].Name);
            
            // The update date is read while holding the named mutex so that the read does not
            // overlap other holders of the same mutex.
            Mutex mtx = new Mutex(false, "Cache Written Protection");
            mtx.WaitOne();

            string fromDate = SolutionsCache.GetUpdateDate(applicationName, printerModel);
            mtx.ReleaseMutex();

            Response response = null;
            using (MetricsManager mm = new MetricsManager())
            {
                // The events obtained here travel with the request, and ClearEvents runs only when
                // the reply reports that the event log was processed.
                MetricEventsCollection coll = mm.Events(null);
                RequestCatalogue request = new RequestCatalogue(operatingSystem, locale, printerModel, applicationName, fromDate, coll);
                response = Request(request);

                if((response as ResponseReplyCatalogue).WasEventLogProcessed)
                    mm.ClearEvents(null);
            }

            return response;
        }

        /// <summary>
        /// The id must be non-null and non-empty; otherwise ArgumentNullException or
        /// ArgumentOutOfRangeException is thrown before anything is sent.
        /// </summary>
        internal Response RequestSolution(string solutionID)
        {
            if (solutionID == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);

            if (solutionID.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);

            Response response = null;
            RequestSolution request = new RequestSolution(solutionID);
            response = Request(request);

            return response;
        }

        internal Response RequestPublicKey()
        {
            Response response = null;
            RequestPublicKey request = new RequestPublicKey();
            response = Request(request);

            return response;
        }

        /// <summary>
        /// The result is never null: a missing, empty or unparsable reply and any server error
        /// reply all end in PreemptiveServerException.
        /// </summary>
        private Response Request(Request request)
        {
            if (request == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);

            Response response = null;
            String strResponse = String.Empty;
            string requestMsg = String.Empty;
            string pesUrl = string.Empty;

            Mutex mtx = new Mutex(false, "Cache Written Protection");
            mtx.WaitOne();
            pesUrl = SolutionsCache.PesUrl;
            mtx.ReleaseMutex();

            // Falls back to a fixed server address when the cache holds no URL or an empty one.
            if (string.IsNullOrEmpty(pesUrl))
                pesUrl = "https://preemptive-server.example/pes/PesRequestListener";

            // When Render returns false, nothing is sent and response stays null, so the
            // NullResponse exception below is thrown.
            if (request.Render())
            {
                requestMsg = request.RenderedRequest;

                strResponse = WebCommunicate(pesUrl, requestMsg);

                if (!String.IsNullOrEmpty(strResponse))
                {
                    ResponseReader reader = new ResponseReader(strResponse);
                    response = reader.ServiceResponse;

                    /* Test whether response is an error message.
                     * If the response is an error message it is raised
                     *  as an exception. */
                    if (response != null && response.Parse())
                    {
                        // An error reply that parsed correctly is raised with the server's own
                        // code and message.
                        if (response is ResponseError)
                        {
                            ResponseError responseError = response as ResponseError;
                            throw new PreemptiveServerException(null, null, responseError.ErrorCode, responseError.ErrorMessage);
                        }
                    }
                    else
                    {
                        // Reached when the reader yields no response object or when its Parse
                        // returns false.
                        throw new PreemptiveServerException(null, null, PreemptiveServer.ErrorCodes.XmlError.ToString(), "The solution xml is not a valid xml file.");
                    }
                }
            }

            // Also covers an empty reply body, for which no response object is built.
            if (response == null)
                throw new PreemptiveServerException(null, null, PreemptiveServer.ErrorCodes.NullResponse.ToString(), "The response from preemptive server is null!");

            return response;
        }

        /// <summary>
        /// Posts requestMsg as UTF-8 and returns the whole reply body as a string. Both arguments
        /// must be non-null and non-empty.
        /// </summary>
        private string WebCommunicate(string uri, string requestMsg)
        {
            if (uri == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            if (requestMsg == null)
                throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);

            if (uri.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
            if (requestMsg.Length == 0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);

            string responseStr = String.Empty;

            HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(uri);
            httpRequest.Proxy = proxy;
            httpRequest.ContentType = Http_ContentType;
            httpRequest.Headers.Add(Http_CharsetKey, Http_CharsetValue);
            httpRequest.Method = Http_Method;

            UTF8Encoding encoding = new UTF8Encoding();
            byte[] arrayByteSend = encoding.GetBytes(requestMsg);

            // ContentLength counts encoded bytes, not characters: "é" is one character but two
            // UTF-8 bytes.
            httpRequest.ContentLength = arrayByteSend.Length;

            try
            {
                Stream requestStream = httpRequest.GetRequestStream();
                requestStream.Write(arrayByteSend, 0, arrayByteSend.Length);

                HttpWebResponse webResponse = (HttpWebResponse)httpRequest.GetResponse();
                // StreamReader decodes the body as UTF-8 unless a byte order mark says otherwise.
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    responseStr = reader.ReadToEnd();
                }
            }
            catch (WebException webEx)
            {
                throw new PreemptiveServerException("Bad communication with server.", webEx, ErrorCodes.WebError.ToString(), webEx.Message);
            }
            catch (ProtocolViolationException exp)
            {
                throw new PreemptiveServerException("Bad communication with server.", exp, ErrorCodes.ProtocolViolation.ToString(), exp.Message);
            }
            catch (InvalidOperationException invOperExp)
            {
                throw new PreemptiveServerException("Bad communication with server.", invOperExp, ErrorCodes.InvalidOperation.ToString(), invOperExp.Message);
            }
            catch (NotSupportedException notSuppExp)
            {
                throw new PreemptiveServerException("Bad communication with server.", notSuppExp, ErrorCodes.NotSupported.ToString(), notSuppExp.Message);
            }
            catch (OutOfMemoryException outOfMemExp)
            {
                throw new PreemptiveServerException("Bad communication with server.", outOfMemExp, ErrorCodes.OutOfMemory.ToString(), outOfMemExp.Message);
            }
            return responseStr;
        }
    }                    
}                        
