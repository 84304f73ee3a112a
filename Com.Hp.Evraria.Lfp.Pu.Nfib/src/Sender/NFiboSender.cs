/*
 * Sends collected data to a server in two ways. SendWCF posts a string body through a WCF channel,
 * adding per-request headers taken from the business and UUID configuration. Send posts a prepared
 * byte packet through HttpWebRequest, or writes it to a timestamped local file when the sender
 * configuration's Active setting is off. MakeFiboPacket builds that packet by prefixing the data,
 * and CreateSenderRequest with ConfigureDefaultRequest build the HttpWebRequest from sender
 * configuration values plus the same business and UUID headers. SendWCF keeps the server's reply
 * in JsonDataResponseInfo, and both send methods report a failed network send by throwing
 * WebException.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Sender
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Text;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Business;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Data;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.PrinterUtilityUUID;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Services;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

    using log4net;
    using System.Net.Security;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Web;
    using System.Net.Configuration;
    using System.Net.NetworkInformation;
    using System.ServiceModel.Description;

    public class NFiboSender
    {
        private static ILog logger = NFiboLogger.Log4NetLogger;

        /// <summary>
        /// Sender settings, loaded once in the constructor. Its Active value chooses between
        /// network and file output in Send, and its other values and its Headers collection fill
        /// each HttpWebRequest.
        /// </summary>
        private NFiboSenderConfigurator configurator = new NFiboSenderConfigurator();

        /// <summary>
        /// Supplies the PrinterUtilityUUID header. It is reloaded right before that header is read
        /// in SendWCF and ConfigureDefaultRequest.
        /// </summary>
        private NFiboUUIDConfigurator configuratorUUID = new NFiboUUIDConfigurator();

        /// <summary>
        /// Reply from SendWCF, which its finally block writes to the log.
        /// </summary>
        private FibDataResponse jsonDataResponseInfo;

        /// <summary>
        /// Passed to every LoadConfiguration call in this class; it is null when the parameterless
        /// constructor is used.
        /// </summary>
        private string applicationName;

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboSender" /> class.
        /// </summary>
        public NFiboSender(string applicationName)
        {
            logger.Info("NFiboSender instance created with application name string");
            this.applicationName = applicationName;
            // Both configurators are keyed by the application name and read as XML with the XDM
            // configuration type.
            this.configurator.LoadConfiguration(applicationName,FiboFormatFile.Xml,FiboHelperConfigurationType.XDM);
            this.configuratorUUID.LoadConfiguration(applicationName, FiboFormatFile.Xml, FiboHelperConfigurationType.XDM);
        }

        public NFiboSender()
        {
            // This constructor loads only the sender configuration. The UUID configuration gets
            // loaded later, by the send paths that read it.
            logger.Info("NFiboSender instance created without application name string");
            this.applicationName = null;
            this.configurator.LoadConfiguration(null, FiboFormatFile.Xml, FiboHelperConfigurationType.XDM);
        }

        public FibDataResponse JsonDataResponseInfo
        {
            get
            {
                return this.jsonDataResponseInfo;
            }

            set
            {
                this.jsonDataResponseInfo = value;
            }
        }

        /// <summary>
        /// Read the string and convert it in a byte packet
        /// </summary>
        /// <param name="data">The string "XML_String= + complete XML request data</param>
        /// <returns>The byte array that represent the entire packet send to the server</returns>
        public static byte[] MakeFiboPacket(string data)
        {
            byte[] packet = null;

            // whole packet, [len + data]
            if ((data != null) && (data.Length > 0))
            {
                // Prefixes the field name to the data. For data "abc" the string becomes
                // "XML_String=abc", which encodes to 14 UTF-8 bytes.
                data = "XML_String=" + data.ToString();

                // convert data string into bytes
                packet = Encoding.UTF8.GetBytes(data);
                // The complete payload is written to the info log on every call.
                string logMessage = "Fibo packet created: \n" + data;
                logger.Info(logMessage);                
            }
            else
            {
                // An empty string is rejected with the same ArgumentNullException as null, so no
                // empty packet can be built.
                throw new ArgumentNullException("data");
            }

            return packet;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "The Dispose is called in the finally.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is required because we don't know the type of the exception.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "All namespace are needed.")]
        public bool SendWCF(string data, string addressName,string httpDestination)
        {
            // ok is set true only after a 200 status. Every other outcome ends in the WebException
            // thrown below, so this method never returns false.
            bool ok = false;
            // Stays Unknown when any argument is null or empty. The whole send is then skipped and
            // the method goes straight to the WebException.
            HPFiboError hpFiboError = HPFiboError.Unknown;
            
            if (!string.IsNullOrEmpty(data) &&
                !string.IsNullOrEmpty(addressName) &&
                !string.IsNullOrEmpty(httpDestination)
                )
            {
                // Starts as NotFound and is overwritten only after SendFiboInfo returns.
                HttpStatusCode httpStatusCode = HttpStatusCode.NotFound;
                // Declared outside the try so that the finally block can dispose whatever was
                // created before a failure.
                FibonacciServiceClient fibonacciServiceClient = null;
                IFiboService channelFiboService = null;
                // The Content-MD5 value is computed from the whole data string, which is the same
                // text later sent as the UTF-8 body. The 409 branch logs the case where the server
                // finds them different.
                string md5WholeDocument = NFiboSecureAlgorithms.ConvertStringToMD5Hash(data);               
                
                NFiboBusinessConfigurator nFiboBusinessConfigurator = new NFiboBusinessConfigurator();

                // A new business configurator is created and loaded within each call, and the
                // three business headers below are read from it.
                nFiboBusinessConfigurator.LoadConfiguration(this.applicationName,FiboFormatFile.Xml,FiboHelperConfigurationType.XDM);
                this.configuratorUUID.LoadConfiguration(applicationName, FiboFormatFile.Xml, FiboHelperConfigurationType.XDM);

                logger.Info("NFiboSender:SendWCF() - Starting packet sent");
                try
                {
                    logger.Info("NFiboSender:SendWCF() - CIP config file: " + NFiboConfigurator.ConfigurationServiceClientFileName);
                    logger.Info("NFiboSender:SendWCF() - Address name: " + NFiboConfigurator.AddressName);
                    logger.Info("NFiboSender:SendWCF() - Http destination: " + httpDestination);
                    // The client combines the static configuration file name and address name on
                    // NFiboConfigurator with the httpDestination argument.
                    fibonacciServiceClient = new FibonacciServiceClient(NFiboConfigurator.ConfigurationServiceClientFileName, NFiboConfigurator.AddressName, httpDestination);
                    
                    channelFiboService = fibonacciServiceClient.CreateChannel();
                    // Headers set on WebOperationContext.Current apply to calls on this channel
                    // only while the scope is open. All headers must therefore be added inside it
                    // before SendFiboInfo, and the response status must be read inside it too.
                    using (OperationContextScope operationContextScope = new OperationContextScope((IContextChannel)channelFiboService))
                    {
                        WebOperationContext.Current.OutgoingRequest.ContentType = "text/plain";

                        // add NOT caching the request
                        WebOperationContext.Current.OutgoingRequest.Headers.Add(System.Net.HttpRequestHeader.CacheControl, "no-cache");

                        // http user agent identificator
                        WebOperationContext.Current.OutgoingRequest.UserAgent = "Fibonacci for PU Win/4.2";
                        WebOperationContext.Current.OutgoingRequest.Headers.Add(HttpRequestHeader.ContentMd5, md5WholeDocument);

                        // HTTP header PPU Account ID is requested by Fibonacci in case of receives response with 403 forbidden status and this http header is not present in it's POST http request.
                        // For this reason is added as mandatory http header in Fibonacci Sender but is not checked it's value.
                        // With value null is added as non existent http header.Important details is that if String.Empty is used instead of null then it will be added the http header but it's empty.                         
                        WebOperationContext.Current.OutgoingRequest.Headers.Add("PPU-Account-ID", null);

                        // These four headers match the ones ConfigureDefaultRequest adds, so both
                        // send paths carry the same identity values. Keep the two lists in step
                        // when changing either.
                        WebOperationContext.Current.OutgoingRequest.Headers.Add("business_size", nFiboBusinessConfigurator.GetStringConfigValue("business_size"));
                        WebOperationContext.Current.OutgoingRequest.Headers.Add("business_type", nFiboBusinessConfigurator.GetStringConfigValue("business_type"));
                        WebOperationContext.Current.OutgoingRequest.Headers.Add("business_region", nFiboBusinessConfigurator.GetStringConfigValue("business_region"));
                        WebOperationContext.Current.OutgoingRequest.Headers.Add("PrinterUtilityUUID", this.configuratorUUID.GetStringConfigValue("PrinterUtilityUUID"));

                        // The body is the raw UTF-8 data, without the XML_String= prefix that
                        // MakeFiboPacket adds for Send.
                        MemoryStream bodyStream = NFiboSender.ConvertStringToStream(data);
                        // The property is assigned only when the call returns. It is not cleared
                        // beforehand, so after a throwing call it still holds the previous reply,
                        // and the finally block logs that reply.
                        this.JsonDataResponseInfo = channelFiboService.SendFiboInfo(bodyStream);
                        // Read only after a returned call. A thrown call skips this switch, and
                        // its catch block sets the error instead.
                        httpStatusCode = WebOperationContext.Current.IncomingResponse.StatusCode;
                        // Only 200 OK counts as success. Every other status, listed or not, maps
                        // to CommunicationError, and the cases differ only in the logged text.
                        switch (httpStatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                hpFiboError = HPFiboError.Success;
                                logger.Info("SENDING: Success sending information to the server: " + httpDestination);
                                logger.Info("HTTP status 200: The request succeeded.");
                                break;
                            case HttpStatusCode.MethodNotAllowed:
                                hpFiboError = HPFiboError.CommunicationError;
                                logger.Error("SENDING: Error sending information.");
                                logger.Error("HTTP status 405: Client issues a request using a method (HTTP verb) other than POST.");
                                break;
                            case HttpStatusCode.LengthRequired:
                                hpFiboError = HPFiboError.CommunicationError;
                                logger.Error("SENDING: Error sending information.");
                                logger.Error("HTTP status 411: Client did not specify Content-Length.");
                                break;
                            case HttpStatusCode.RequestEntityTooLarge:
                                hpFiboError = HPFiboError.CommunicationError;
                                logger.Error("SENDING: Error sending information.");
                                logger.Error("HTTP status 413: Client POST body is longer than can be received or written to file (insufficient server disk space).");
                                break;
                            case HttpStatusCode.Conflict:
                                hpFiboError = HPFiboError.CommunicationError;
                                logger.Error("SENDING: Error sending information.");
                                logger.Error("HTTP status 409: Request Content-Length value is different from resulting body file length or request Content-MD5 is different from Body-MD5");
                                break;
                            case HttpStatusCode.InternalServerError:
                                hpFiboError = HPFiboError.CommunicationError;
                                logger.Error("SENDING: Error sending information.");
                                logger.Error("HTTP status 500: A generic error has occurred on the server.");
                                break;
                            default:
                                hpFiboError = HPFiboError.CommunicationError;
                                logger.Error("SENDING: Error sending information.");
                                logger.Error("HTTP status 500: A generic error has occurred on the server.");
                                break;
                        }
                    }
                }
                catch (ProtocolException ex)
                {
                    // ProtocolException derives from CommunicationException, so this catch must
                    // stay ahead of that one or it would never run. It maps to ServerError, as the
                    // final catch does.
                    hpFiboError = HPFiboError.ServerError;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("Error in sending POST - " + ex.Message);
                }
                catch (SerializationException ex)
                {
                    // Serialization, argument and invalid-operation failures all map to
                    // InvalidOperation.
                    hpFiboError = HPFiboError.InvalidOperation;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("NFiboSender:SendWCF() - " + ex.Message);
                }
                catch (ArgumentException ex)
                {
                    hpFiboError = HPFiboError.InvalidOperation;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("NFiboSender:SendWCF() - " + ex.Message);
                }
                catch (InvalidOperationException ex)
                {
                    hpFiboError = HPFiboError.InvalidOperation;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("NFiboSender:SendWCF() - " + ex.Message);
                }
                catch (CommunicationException ex)
                {
                    // TimeoutException does not derive from CommunicationException, so it needs
                    // its own catch. Both map to CommunicationError, the same value a non-200
                    // status gets.
                    hpFiboError = HPFiboError.CommunicationError;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("NFiboSender:SendWCF() - " + ex.Message);
                }
                catch (TimeoutException ex)
                {
                    hpFiboError = HPFiboError.CommunicationError;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("NFiboSender:SendWCF() - " + ex.Message);
                }
                catch (Exception ex)
                {
                    // Any other exception is logged by message only and is not rethrown. The
                    // caller sees just the WebException below, without the original exception
                    // attached.
                    hpFiboError = HPFiboError.ServerError;
                    logger.Error("SENDING: Error sending information.");
                    logger.Error("Error in sending POST - " + ex.Message);
                }
                finally
                {
                    // Reply fields are logged whenever a reply object is present, whether or not
                    // this call succeeded.
                    if (this.JsonDataResponseInfo != null)
                    {
                        logger.Info("Response body from the server fibonacci:");
                        logger.Info("       Body File Name      = [" + this.JsonDataResponseInfo.BodyFileName + "]");
                        // InvariantCulture keeps the logged length free of culture-specific
                        // formatting.
                        logger.Info("       Body File Length    = [" + Convert.ToString(this.JsonDataResponseInfo.BodyFileLength, CultureInfo.InvariantCulture) + "]");
                        logger.Info("       Body MD5            = [" + this.JsonDataResponseInfo.BodyMD5 + "]");
                        logger.Info("       Headers File Name   = [" + this.JsonDataResponseInfo.HeadersFileName + "]");
                    }

                    // Both the client and the channel it created are disposed, whether the call
                    // succeeded or not.
                    if (fibonacciServiceClient != null)
                    {
                        fibonacciServiceClient.Dispose();
                    }

                    if (channelFiboService != null)
                    {
                        ((IDisposable)channelFiboService).Dispose();
                    }
                }
            }

            // Every non-Success value, including Unknown from invalid arguments, becomes a
            // WebException with no message and no inner exception.
            if (hpFiboError == HPFiboError.Success)
            {
                ok = true;
            }
            else
            {
                throw new WebException();
            }
            
            return ok;
        }

        /// <summary>
        /// Send the packet to some server using HTTP POST via uri location. And save the packet to file system when is required
        /// </summary>
        /// <param name="packet">The Byte that represent the entire packet to be sent to the server</param>
        /// <param name="uri">The URI of location server that make available POST HTTP connections</param>
        /// <returns>True in case of success otherwise an exception is thrown</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Not is necessary compound the log file name with global params because it's only test functionality")]
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "Not is necessary compound the log file name with global params because it's only test functionality")]
        public bool Send(byte[] data, Uri uri)
        {
            // Stays false in the file branch, so a false result means the packet was written to
            // disk rather than posted.
            bool ok = false;

            if ((data != null) && (uri != null))
            {
                Stream requestStream = null;
                HttpWebResponse httpWebResponse = null;
                try
                {
                    logger.Info("Starting packet sent");
                    if (this.configurator.GetBooleanConfigValue("Active"))
                    {
                        // The request is fully configured before GetRequestStream, including
                        // Content-Length taken from data.Length. HttpWebRequest rejects header and
                        // property changes once the request stream is open.
                        HttpWebRequest httpWebRequest = this.CreateSenderRequest(data, uri);

                        requestStream = httpWebRequest.GetRequestStream();
                        requestStream.Write(data, 0, data.Length);
                        // GetResponse itself throws WebException for error statuses such as 404 or
                        // 500. The explicit check below therefore catches other non-200 replies,
                        // such as 201.
                        httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                        {
                            throw new WebException();
                        }
                        else
                        {
                            ok = true;
                        }
                        
                    }
                    else
                    {
                        // Create the file with the date and time as the name
                       
                        requestStream = File.Create(string.Format("{0:yyyyMMdd_HHmmssffff}.xml", DateTime.Now));
                        // The file name is the year, month and day, an underscore, then hours,
                        // minutes, seconds and four fraction digits. The file goes in the current
                        // working directory, and File.Create overwrites an existing file of the
                        // same name.
                        requestStream.Write(data, 0, data.Length);
                    }

                    // This line is logged on both branches, including when the packet went to a
                    // file.
                    logger.Info("Packet was sent");
                }
                finally
                {
                    // There is no catch here. Exceptions from the request, the response or the
                    // file reach the caller after these streams are closed.
                    if (requestStream != null)
                    {
                        requestStream.Close();
                    }

                    if (httpWebResponse != null)
                    {
                        httpWebResponse.Close();
                    }
                }
            }
            else
            {
                // When both arguments are null, only data is named in the exception.
                throw new ArgumentNullException((data == null) ? "data" : "uri");
            }
            return ok;
        }

        /// <summary>
        /// Get the version number of the assembly uses to identify PU webaccess
        /// Format [Major].[Minor].[Build]
        /// example 1.4.0
        /// </summary>
        /// <returns> Version</returns>
        protected static Version CurrentVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Erase all Post Header with the application data and only leave the predefined
        /// </summary>
        /// <param name="uri">Is the requested http destination</param>
        /// <returns>HTTP request</returns>
        protected HttpWebRequest CreateSenderRequest(byte[] data, Uri uri)
        {
            HttpWebRequest request = null;

            if ((data != null) && (uri != null))
            {
                // WebRequest.Create returns an HttpWebRequest for http and https URIs. Other
                // schemes make this cast fail with InvalidCastException.
                request = (HttpWebRequest)WebRequest.Create(uri);

                // let the ContentLength default to the length of the data stream we're sending
                request.ContentLength = data.Length;

                // default configuration
                this.ConfigureDefaultRequest(request);
            }
            else
            {
                throw new ArgumentNullException((data == null) ? "data" : "uri");
            }

            return request;
        }

        /// <summary>
        /// Configure default parameters for POST request, take values from Configuration file
        /// </summary>
        /// <param name="request">the empty request</param>
        protected void ConfigureDefaultRequest(HttpWebRequest request)
        {
            if (request != null)
            {
                // Every property except UserAgent comes from the sender configuration. UserAgent
                // is built from the assembly version.
                request.KeepAlive = this.configurator.GetBooleanConfigValue("KeepAlive");
                request.ProtocolVersion = this.configurator.GetVersionConfigValue("ProtocolVersion");
                request.Method = this.configurator.GetStringConfigValue("Method");
                request.Accept = this.configurator.GetStringConfigValue("Accept");
                request.UserAgent = "PU " + CurrentVersion().ToString();
                request.ContentType = this.configurator.GetStringConfigValue("ContentType");
                // Accept, Content-Type, User-Agent and Content-Length are restricted headers, and
                // Headers.Add rejects them with ArgumentException. That is why they are set
                // through properties above, and they must not appear in the configured Headers
                // collection.
                foreach (KeyValuePair<string, string> header in this.configurator.GetConfigCollection("Headers", "header"))
                {
                    request.Headers.Add(header.Key, header.Value);
                }

                NFiboBusinessConfigurator nFiboBusinessConfigurator = new NFiboBusinessConfigurator();

                // The business and UUID configurators are loaded on every call, as in SendWCF.
                nFiboBusinessConfigurator.LoadConfiguration(this.applicationName,FiboFormatFile.Xml, FiboHelperConfigurationType.XDM);
                this.configuratorUUID.LoadConfiguration(applicationName, FiboFormatFile.Xml, FiboHelperConfigurationType.XDM);

                request.Headers.Add("business_size", nFiboBusinessConfigurator.GetStringConfigValue("business_size"));
                request.Headers.Add("business_type", nFiboBusinessConfigurator.GetStringConfigValue("business_type"));
                request.Headers.Add("business_region", nFiboBusinessConfigurator.GetStringConfigValue("business_region"));
                request.Headers.Add("PrinterUtilityUUID", this.configuratorUUID.GetStringConfigValue("PrinterUtilityUUID"));

                logger.Info("KeepAlive: " + request.KeepAlive.ToString());
                logger.Info("ProtocolVersion: " + request.ProtocolVersion);
                logger.Info("Method: " + request.Method);
                logger.Info("Accept: " + request.Accept);
                logger.Info("UserAgent: " + request.UserAgent);
                logger.Info("ContentType: " + request.ContentType);
                // Logs the final request, including every header value added above.
                logger.Info("Header: " + request.Headers.ToString());
                logger.Info("URI Server: " + request.RequestUri.ToString());
            }
            else
            {
                throw new ArgumentNullException("request");
            }
        }

        /// <summary>
        /// Convert any string to a Stream type, for use iot instead of use only strings
        /// </summary>
        /// <param name="data">The XML data document as string to be sent trought the HTTP PUT call</param>
        /// <returns>The Stream type representullg the string that is passed as parameter</returns>
        private static MemoryStream ConvertStringToStream(string data)
        {
            MemoryStream bodyStream = null;
            // Returns null for null or empty input. SendWCF calls this only after rejecting empty
            // data, so the body it sends is never null.
            if (!string.IsNullOrEmpty(data))
            {
                bodyStream = new MemoryStream(Encoding.UTF8.GetBytes(data));
            }

            return bodyStream;
        }
    }
}
