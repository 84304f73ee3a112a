/*
 * Fetches the dynamic product status XML from a printer over HTTPS, or reads it from a file, and
 * turns each status entry into a HostIO.PrinterStatus. Both entry points pass the whole text to
 * ParsePrinterStatus. That method reads the Status children of the first ProductStatusDyn element
 * and maps each one's StatusCategory text to a PrinterStatusState through PrinterStateMapping.
 * Entries whose category has no mapping are dropped, so the result holds only recognised states.
 * The latest parse result is kept in a field that each parse replaces.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using Com.Hp.Evraria.Lfp.HostIO;

    /// <summary>
    /// Manager for Printer Status
    /// </summary>
    public class PrinterStatusManager
    {
        /// <summary>Gets Printer Status state mapping</summary>
        public static Dictionary<string, HostIO.PrinterStatusState> PrinterStateMapping
        {
            get
            {
                // A new dictionary is built on every read. Keys are exact, case-sensitive category
                // strings, and many categories collapse to one state: jamInPrinter and trayEmpty
                // both give Busy, and cartridgeLow and outputBinFull both give Error.
                return new Dictionary<string, HostIO.PrinterStatusState>()
                {
                    { "calibrating", HostIO.PrinterStatusState.Calibrating },
                    { "cartridgeVeryLow", HostIO.PrinterStatusState.Error },
                    { "closeDoorOrCover", HostIO.PrinterStatusState.DoorOpen },
                    { "cutterNearEndOfLife", HostIO.PrinterStatusState.Error },
                    { "failedPrintHead", HostIO.PrinterStatusState.Busy },
                    { "inPowerSave", HostIO.PrinterStatusState.PowerSave },
                    { "incompatiblePrintHead", HostIO.PrinterStatusState.Busy },
                    { "incorrectCartridge", HostIO.PrinterStatusState.Busy },
                    { "incorrectPrintHead", HostIO.PrinterStatusState.Busy },
                    { "initializing", HostIO.PrinterStatusState.Processing },
                    { "inkSystemFailed", HostIO.PrinterStatusState.Busy },
                    { "calibrationInterrupted", HostIO.PrinterStatusState.Busy },
                    { "insufficientMemory", HostIO.PrinterStatusState.Busy },
                    { "jamInPrinter", HostIO.PrinterStatusState.Busy },
                    { "jobFinished", HostIO.PrinterStatusState.ActivityFinished },
                    { "jobOnHold", HostIO.PrinterStatusState.Busy },
                    { "maintenanceInProgress", HostIO.PrinterStatusState.Maintenance },
                    { "mediaDryTimeWait", HostIO.PrinterStatusState.ActivityStarted },
                    { "mediaTooShortToPrint", HostIO.PrinterStatusState.Busy },
                    { "missingPrintHead", HostIO.PrinterStatusState.Busy },
                    { "outputBinFull", HostIO.PrinterStatusState.Error },
                    { "outputBinOpened", HostIO.PrinterStatusState.Error },
                    { "calibrationRequired", HostIO.PrinterStatusState.Error },
                    { "paused", HostIO.PrinterStatusState.ActivityStopped },
                    { "personalityJobError", HostIO.PrinterStatusState.Busy },
                    { "printFailure", HostIO.PrinterStatusState.Busy },
                    { "printerError", HostIO.PrinterStatusState.Busy },
                    { "processing", HostIO.PrinterStatusState.Running },
                    { "ready", HostIO.PrinterStatusState.Ready },
                    { "removeMedia", HostIO.PrinterStatusState.Busy },
                    { "replaceCartridgeOut", HostIO.PrinterStatusState.Busy },
                    { "scannerAdfDoorOpen", HostIO.PrinterStatusState.DoorOpen },
                    { "scannerAdfJam", HostIO.PrinterStatusState.Busy },
                    { "cancelJob", HostIO.PrinterStatusState.Canceling },
                    { "trayEmpty", HostIO.PrinterStatusState.Busy },
                    { "upgradeFailed", HostIO.PrinterStatusState.Error },
                    { "upgrading", HostIO.PrinterStatusState.UpgradingFirmware },
                    { "wasteMarkerCollectorFull", HostIO.PrinterStatusState.Busy },
                    { "carriageSubsystemNearEndOfLife", HostIO.PrinterStatusState.Error },
                    { "cartridgeAltered", HostIO.PrinterStatusState.Error },
                    { "cartridgeExpired", HostIO.PrinterStatusState.Error },
                    { "cartridgeFailure", HostIO.PrinterStatusState.Busy },
                    { "cartridgeLow", HostIO.PrinterStatusState.Error },
                    { "cartridgeMissing", HostIO.PrinterStatusState.Busy },
                    { "scanProcessing", HostIO.PrinterStatusState.ScannerProcessing },
                    { "inSafeStopMode", HostIO.PrinterStatusState.Error }
                };
            }
        }

        /// <summary>Printer status list</summary>
        private ICollection<HostIO.PrinterStatus> printerStatusList;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterStatusManager" /> class
        /// </summary>        
        public PrinterStatusManager()
        {
            // Starts with an empty collection so the field is non-null before any parse.
            // ParsePrinterStatus replaces this collection rather than clearing it.
            this.printerStatusList = new Collection<HostIO.PrinterStatus>();
        }
        
        /// <summary>
        /// Get printer status from printer Xml by GET command
        /// </summary>
        /// <param name="address">Address</param>
        /// <returns>printer status list</returns>
        public ICollection<HostIO.PrinterStatus> GetPrinterStatusFromXml(string address)
        {
            // Holds only the HTTP status description, which is used for logging and doesn't affect
            // parsing.
            string response = string.Empty;

            Stream receiveStream = null;
            // Stays null unless the body is read; in that case the end of the method returns null
            // instead of parsing.
            string getInfoResult = null;
            // The address is put into the URL as given. An invalid value makes the Uri constructor
            // throw here, outside the try block, so the exception reaches the caller.
            var url = new Uri("https://" + address + "/DevMgmt/ProductStatusDyn.xml");
            var request = WebRequest.Create(url) as HttpWebRequest;
            request.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)((sender, cert, chain, sslPolicyErrors) => { return true; });
            request.Method = "GET";
            request.UserAgent = ConfigurationManager.ApplicationName;
            request.Timeout = 3000000;            

            try
            {                               
                // GetResponse throws a WebException for connection failures and HTTP error
                // statuses. The catch below logs it, and the method then returns null.
                using (var httpWebResponse = request.GetResponse())
                {
                    response = ((HttpWebResponse)httpWebResponse).StatusDescription;
                    receiveStream = httpWebResponse.GetResponseStream();
                    // The body is decoded as UTF-8 regardless of the charset the response
                    // declares.
                    using (var streamReader = new StreamReader(receiveStream, Encoding.UTF8))
                    {
                        getInfoResult = streamReader.ReadToEnd();
                    }
                }
                
                if (!string.IsNullOrEmpty(response))
                {
                    HPDesignjetUtilityLogger.Logger.Info("PrinterStatusManager:---> Status response:" + response);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error("PrinterStatusManager: No response received.");
                }
            }
            catch (Exception ex)
            {
                // All request and read exceptions are swallowed here, so callers see only a null
                // result.
                string message = "PrinterStatusManager exception, message = " + ex.Message;
                HPDesignjetUtilityLogger.Logger.Error(message);
            }
            finally
            {
                if (receiveStream != null)
                {
                    receiveStream = null;
                }
            }            
            
            // A missing or empty body gives null, while a parsed document with no usable statuses
            // gives an empty collection; callers must handle both outcomes.
            if (!string.IsNullOrEmpty(getInfoResult))
            {
                return this.ParsePrinterStatus(getInfoResult);
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Load printer status files from Xml file
        /// </summary>
        /// <param name="xmlFile">Xml file</param>
        /// <returns>printer status list</returns>
        public ICollection<HostIO.PrinterStatus> LoadXmlFile(string xmlFile)
        {
            // File errors are not caught here. A missing or unreadable file throws from the
            // FileStream constructor to the caller, after the finally block closes whatever was
            // opened.
            FileStream fs = null;
            StreamReader reader = null;
            string strXmlBuffer = string.Empty;
            try
            {
                string temp = string.Empty;
                fs = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                if (fs != null)
                {
                    reader = new StreamReader(fs);
                    // Lines are joined without their line breaks. For example, "<a>" and "x</a>"
                    // become "<a>x</a>".
                    while ((temp = reader.ReadLine()) != null)
                    {
                        strXmlBuffer += temp;
                    }
                }
            }
            finally
            {
                // Closing the reader also closes its FileStream, so the stream is closed directly
                // only if the reader was never created.
                if (reader != null)
                {
                    reader.Close();
                }
                else if (fs != null)
                {
                    fs.Close();
                }
            }

            // An empty file yields an empty buffer. XDocument.Parse rejects it, and the parse
            // method logs the error and returns an empty collection.
            return this.ParsePrinterStatus(strXmlBuffer);
        }
        
        /// <summary>
        /// Extracts printer status from resutl xml data
        /// </summary>
        /// <param name="xmlBuffer">XML Buffer</param>
        /// <returns>printer status list</returns>
        private ICollection<HostIO.PrinterStatus> ParsePrinterStatus(string xmlBuffer)
        {           
            // StatusCategory elements live in a separate categories namespace from the Status
            // elements that contain them, so both namespaces are needed for the lookups below.
            XNamespace psCat = "http://www.hp.com/schemas/imaging/con/ledm/productstatuscategories/2007/10/31";
            XNamespace psDyn = "http://www.hp.com/schemas/imaging/con/ledm/productstatusdyn/2007/10/31";
            // A fresh collection is made on every call, so a list returned earlier is not changed
            // by later parses.
            this.printerStatusList = new Collection<HostIO.PrinterStatus>();
            try
            {
                XDocument xdoc = XDocument.Parse(xmlBuffer);
                // ProductStatusDyn is searched at any depth, and only the first match is used.
                if (xdoc.Descendants(psDyn + "ProductStatusDyn").Any())
                {
                    // Only direct Status children are read; a document with none gives an empty
                    // collection and writes no log entry.
                    var statusItems = xdoc.Descendants(psDyn + "ProductStatusDyn").First().Elements(psDyn + "Status");
                    foreach (var statusItem in statusItems)
                    {
                        var printerStatus = new HostIO.PrinterStatus();
                        if (statusItem.Descendants(psCat + "StatusCategory").Any())
                        {
                            // The first StatusCategory found anywhere under the Status element is
                            // used, and any further ones are ignored.
                            printerStatus.Category = statusItem.Descendants(psCat + "StatusCategory").First().Value;
                            printerStatus.State = GetStateFromStatusCategory(printerStatus.Category);
                            // An unmapped category comes back as Unknown and is kept out of the
                            // list. For example, "ready" is added as Ready, while "Ready" or any
                            // other string not in the mapping is dropped after being logged.
                            if (printerStatus.State != HostIO.PrinterStatusState.Unknown)
                            {
                                this.printerStatusList.Add(printerStatus);
                            }
                        }
                        else
                        {
                            // A Status element without a category is logged and skipped.
                            HPDesignjetUtilityLogger.Logger.Debug("ParsePrinterStatus: XML Item <pscat:StatusCategory> Not Found");
                        }
                    }                    
                }
                else
                {
                    // Well-formed XML without ProductStatusDyn is logged with its full text and
                    // gives an empty collection.
                    HPDesignjetUtilityLogger.Logger.Error("WRONG LEDM TREE: psdyn:ProductStatusDyn NOT exist.\n" + xmlBuffer + "\n");
                }
            }
            catch (XmlException ex)
            {
                // Malformed XML, including an empty buffer, lands here, and the raw buffer is
                // logged for inspection.
                HPDesignjetUtilityLogger.Logger.Error("XML Exception: Parsing LEDM Response:" + ex.Message);
                HPDesignjetUtilityLogger.Logger.Error("\n" + xmlBuffer + "\n");
            }
            catch (Exception e)
            {
                // Any other failure is logged by its message only, and the statuses added before
                // it are returned.
                HPDesignjetUtilityLogger.Logger.Error("GENERAL EXCEPTION Parsing LEDM Response in PrinterStatusManager:" + e.Message);
            }

            // The same instance is stored in the field and returned to the caller.
            return this.printerStatusList;
        }

        /// <summary>
        /// Try to find the state via printer status category
        /// </summary>
        /// <param name="statusCategory">Status Category</param>
        /// <returns>Printer Status State</returns>
        private static HostIO.PrinterStatusState GetStateFromStatusCategory(string statusCategory)
        {
            HostIO.PrinterStatusState newStatus;
            // Each call reads PrinterStateMapping, which builds a new dictionary every time. The
            // lookup is exact and case-sensitive.
            if (!PrinterStateMapping.TryGetValue(statusCategory, out newStatus))
            {
                HPDesignjetUtilityLogger.Logger.Error("ParsePrinterStatus: StatusCategory[" + statusCategory + "] is not included in the dictionary.");                
                // Unknown is the signal ParsePrinterStatus uses to leave this entry out of its
                // result.
                newStatus = HostIO.PrinterStatusState.Unknown;
            }

            return newStatus;
        }
    }
}
