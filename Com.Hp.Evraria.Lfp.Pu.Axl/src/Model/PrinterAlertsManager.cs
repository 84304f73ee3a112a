/*
 * Fetches the dynamic product status XML from a printer over HTTPS, or reads the same XML from a
 * file, and turns its alert entries into PrinterAlert objects. Both entry points pass the whole
 * text to ParsePrinterAlerts. That method walks the first ProductStatusDyn element, its first
 * AlertTable and that table's Alert children, reading the ID, priority, severity and detail fields
 * from two XML namespaces. Severity strings are resolved through AlertSeverityMapping by
 * TryGetAlertSeverity, and detail elements are folded into the alert's Description by
 * ParseAlertDetails. The instance keeps the latest parse result in a field that each parse
 * replaces.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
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
    /// Manager for Printer Alerts
    /// </summary>
    public class PrinterAlertsManager
    {
        /// <summary>XML name space for alert details</summary>
        private static readonly XNamespace Ad = "http://www.hp.com/schemas/imaging/con/ledm/alertdetails/2007/10/31";

        /// <summary>XML name space for product status dynamic</summary>
        private static readonly XNamespace Psdyn = "http://www.hp.com/schemas/imaging/con/ledm/productstatusdyn/2007/10/31";

        /// <summary>Gets Printer Alert status mapping</summary>
        public static Dictionary<string, PrinterAlertSeverity> AlertSeverityMapping
        {
            get
            {
                // A new dictionary is built on every read, so a caller that changes the returned
                // copy doesn't affect later lookups. Keys use the default case-sensitive string
                // comparer, and StrictWarning and Warning both map to the same Warning severity.
                return new Dictionary<string, PrinterAlertSeverity>()
                {
                    { "Error", PrinterAlertSeverity.Error },
                    { "StrictWarning", PrinterAlertSeverity.Warning },
                    { "Warning", PrinterAlertSeverity.Warning },
                    { "Info", PrinterAlertSeverity.Information }
                };
            }
        }

        /// <summary>Printer alerts list</summary>
        private ICollection<PrinterAlert> printerAlertsList;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterAlertsManager" /> class
        /// </summary>        
        public PrinterAlertsManager()
        {
            // Starts with an empty collection so the field is non-null before any parse runs.
            // ParsePrinterAlerts replaces this collection rather than clearing it.
            this.printerAlertsList = new Collection<PrinterAlert>();
        }
        
        /// <summary>
        /// Get printer alerts from printer Xml by GET command
        /// </summary>
        /// <param name="address">Address</param>
        /// <returns>printer status list</returns>
        public ICollection<PrinterAlert> GetPrinterAlertsFromXml(string address)
        {
            // statusResult stays null unless the response body is actually read, which is how the
            // end of the method tells a failed fetch from a received document.
            string statusResult = null;
            string response = string.Empty;
            Stream receiveStream = null;
            // The address goes into the URL exactly as given, so it can be a host name or IP,
            // optionally with a port. A value that doesn't form a valid URI makes the Uri
            // constructor throw here, before the try block, so that exception reaches the caller.
            var url = new Uri("https://" + address + "/DevMgmt/ProductStatusDyn.xml");
            var request = WebRequest.Create(url) as HttpWebRequest;
            request.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)((sender, cert, chain, sslPolicyErrors) => { return true; });
            request.Method = "GET";
            request.UserAgent = ConfigurationManager.ApplicationName;
            request.Timeout = 3000000;

            try
            {                                
                // GetResponse throws a WebException for connection failures and for HTTP error
                // statuses. The catch below logs it, and the method then returns null because no
                // body was read.
                using (var httpWebResponse = request.GetResponse())
                {
                    // The status description is used only for the log message below; it doesn't
                    // decide whether the body is parsed.
                    response = ((HttpWebResponse)httpWebResponse).StatusDescription;
                    receiveStream = httpWebResponse.GetResponseStream();
                    using (var streamReader = new StreamReader(receiveStream, Encoding.UTF8))
                    {
                        // The body is decoded as UTF-8 whatever charset the response declares.
                        statusResult = streamReader.ReadToEnd();
                    }
                }
                                
                if (!string.IsNullOrEmpty(response))
                {                    
                    HPDesignjetUtilityLogger.Logger.Info("PrinterAlertManager:---> Status response:" + response);
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Error("PrinterAlertManager: No response received.");
                }
            }
            catch (Exception ex)
            {
                // Every exception from the request or the read is swallowed here, so callers see
                // only a null result and never the error itself.
                string message = "PrinterAlertManager exception, message = " + ex.Message;
                HPDesignjetUtilityLogger.Logger.Error(message);
            }
            finally
            {
                if (receiveStream != null)
                {
                    receiveStream = null;
                }
            }
                                    
            // A null or empty body yields null, while a body that parses but holds no alerts
            // yields an empty collection, so callers must handle both outcomes.
            if (!string.IsNullOrEmpty(statusResult))
            {
                return this.ParsePrinterAlerts(statusResult);
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Load printer alert files from Xml file
        /// </summary>
        /// <param name="xmlFile">Xml file</param>
        /// <returns>printer status list</returns>
        public ICollection<PrinterAlert> LoadXmlFile(string xmlFile)
        {
            // Errors are not caught in this method. A missing or unreadable file makes the
            // FileStream constructor throw to the caller, after the finally block runs.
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
                    // Lines are appended without their line breaks. For example, the lines "<a>"
                    // and "x</a>" become "<a>x</a>", and any text that spans lines is joined with
                    // no separator.
                    while ((temp = reader.ReadLine()) != null)
                    {
                        strXmlBuffer += temp;
                    }                    
                }
            }
            finally
            {
                // Closing the reader also closes the FileStream beneath it, so the stream is
                // closed directly only when the reader was never created.
                if (reader != null)
                {
                    reader.Close();
                }
                else if (fs != null)
                {
                    fs.Close();
                }
            }

            // An empty file gives an empty buffer, which XDocument.Parse rejects. The parse method
            // logs that rejection and returns an empty collection.
            return this.ParsePrinterAlerts(strXmlBuffer);
        }
        
        /// <summary>
        /// Extracts printer alerts from resutl xml data
        /// </summary>
        /// <param name="xmlBuffer">XML Buffer</param>
        /// <returns>printer status list</returns>
        private ICollection<PrinterAlert> ParsePrinterAlerts(string xmlBuffer)
        {
            // A fresh collection is created on each call, so a list returned by an earlier call is
            // not changed by later parses.
            this.printerAlertsList = new Collection<PrinterAlert>();
            try
            {
                // ProductStatusDyn is found at any depth, but only the first match and its first
                // AlertTable are read; any further tables are ignored.
                var productStatusDyn = XDocument.Parse(xmlBuffer).Descendants(Psdyn + "ProductStatusDyn");
                if (productStatusDyn.Any())
                {
                    var alertTables = productStatusDyn.First().Descendants(Psdyn + "AlertTable");
                    if (alertTables.Any())
                    {
                        // Only direct Alert children of the table are taken. The fields inside
                        // each alert are found at any depth below it, and the first match is used.
                        var alerts = alertTables.First().Elements(Psdyn + "Alert");
                        if (alerts.Any())
                        {
                            foreach (var alert in alerts)
                            {
                                // An alert without a ProductStatusAlertID is logged and skipped,
                                // so every alert in the result has an ID.
                                if (alert.Descendants(Ad + "ProductStatusAlertID").Any())
                                {
                                    var printerAlert = new PrinterAlert() { AlertId = alert.Descendants(Ad + "ProductStatusAlertID").First().Value };
                                    if (alert.Descendants(Ad + "AlertPriority").Any())
                                    {
                                        // A non-numeric or empty priority makes Convert.ToInt32
                                        // throw. The general handler below catches it, which stops
                                        // the loop, leaves this alert out and keeps the alerts
                                        // added before it.
                                        printerAlert.Priority = Convert.ToInt32(alert.Descendants(Ad + "AlertPriority").First().Value, CultureInfo.InvariantCulture);
                                    }

                                    if (alert.Descendants(Ad + "Severity").Any())
                                    {
                                        // Severity is optional; when the element is absent, the
                                        // alert keeps whatever value PrinterAlert starts with.
                                        printerAlert.Severity = TryGetAlertSeverity(alert.Descendants(Ad + "Severity").First().Value);
                                    }

                                    if (alert.Descendants(Ad + "AlertDetails").Any())
                                    {
                                        // Only the first AlertDetails element below the alert is
                                        // passed on.
                                        ParseAlertDetails(printerAlert, alert.Descendants(Ad + "AlertDetails").First());
                                    }

                                    // The alert is added only after all its fields have been read,
                                    // so a conversion failure above never leaves a half-filled
                                    // alert in the list.
                                    this.printerAlertsList.Add(printerAlert);
                                }
                                else
                                {
                                    HPDesignjetUtilityLogger.Logger.Debug("ParsePrinterAlert: XML Item <ad:ProductStatusAlertID> Not Found");
                                }
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("ParsePrinterAlert: XML Item <psdyn:Alert> Not Found");
                        }
                    }
                    else
                    {
                        HPDesignjetUtilityLogger.Logger.Debug("ParsePrinterAlert: XML Item <psdyn:AlertTable> Not Found");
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
                // logged on its own lines for inspection.
                HPDesignjetUtilityLogger.Logger.Error("XML Exception: Parsing LEDM Response:" + ex.Message);
                HPDesignjetUtilityLogger.Logger.Error("\n" + xmlBuffer + "\n");
            }
            catch (Exception e)
            {
                // Any other failure, such as a number that won't convert, is logged by its message
                // only, and the alerts collected up to that point are returned.
                HPDesignjetUtilityLogger.Logger.Error("GENERAL EXCEPTION Parsing LEDM Response in PrinterAlertManager:" + e.Message);
            }

            // The same instance is stored in the field and returned to the caller.
            return this.printerAlertsList;
        }

        /// <summary>
        /// Try to find the Alert Severity
        /// </summary>
        /// <param name="severity">Severity</param>
        /// <returns>Alert Severity</returns>
        private static PrinterAlertSeverity TryGetAlertSeverity(string severity)
        {
            PrinterAlertSeverity alertSeverity;
            // The lookup is exact and case-sensitive. "Error" maps to Error and "StrictWarning" to
            // Warning, while "error" or any string not in the mapping falls into the branch below.
            if (!AlertSeverityMapping.TryGetValue(severity, out alertSeverity))
            {
                HPDesignjetUtilityLogger.Logger.Error("ParsePrinterAlert: Severity[" + severity + "] is not included in the dictionary. Setting the default value (Info).");
                // An unrecognised severity becomes Information instead of failing, so it never
                // causes the alert to be dropped.
                alertSeverity = PrinterAlertSeverity.Information;
            }

            return alertSeverity;
        }

        /// <summary>
        /// Parse Alert Details from <paramref name="alertDetail"/> XML and sets the values in <paramref name="printerAlert"/>
        /// </summary>
        /// <param name="printerAlert">The printer alert object in which the values will be set</param>
        /// <param name="alertDetail">The XML node with the alert details information</param>
        private static void ParseAlertDetails(PrinterAlert printerAlert, XElement alertDetail)
        {
            // The checks run in a fixed order and several elements write the same Description
            // field, so the last one present wins. Type can come from the consumable type, door
            // cover location, input bin, jam location, output bin or copy job error. Name can come
            // from the marker color, jam clear access location, media type, output bin or error
            // code.
            if (alertDetail.Descendants(Ad + "AlertDetailsConsumableTypeEnum").Any())
            {
                printerAlert.Description.Type = alertDetail.Descendants(Ad + "AlertDetailsConsumableTypeEnum").First().Value;
            }

            if (alertDetail.Descendants(Ad + "AlertDetailsMarkerColor").Any())
            {
                printerAlert.Description.Name = alertDetail.Descendants(Ad + "AlertDetailsMarkerColor").First().Value;
            }
            
            if (alertDetail.Descendants(Ad + "AlertDetailsMarkerLocation").Any())
            {
                // A non-numeric marker location throws out of Convert.ToInt32 into
                // ParsePrinterAlerts, where it is logged and this alert is left out of the result.
                printerAlert.Description.Index = Convert.ToInt32(alertDetail.Descendants(Ad + "AlertDetailsMarkerLocation").First().Value, CultureInfo.InvariantCulture);
            }

            if (alertDetail.Descendants(Ad + "AlertDetailsDoorCoverLocation").Any())
            {
                printerAlert.Description.Type = alertDetail.Descendants(Ad + "AlertDetailsDoorCoverLocation").First().Value;
            }

            if (alertDetail.Descendants(Ad + "AlertDetailsInputBin").Any())
            {
                printerAlert.Description.Type = alertDetail.Descendants(Ad + "AlertDetailsInputBin").First().Value;
            }

            if (alertDetail.Descendants(Ad + "AlertDetailsJamClearAccessLocation").Any())
            {
                printerAlert.Description.Name = alertDetail.Descendants(Ad + "AlertDetailsJamClearAccessLocation").First().Value;
            }
                       
            if (alertDetail.Descendants(Ad + "AlertDetailsJamLocation").Any())
            {
                printerAlert.Description.Type = alertDetail.Descendants(Ad + "AlertDetailsJamLocation").First().Value;
            }

            if (alertDetail.Descendants(Ad + "AlertDetailsMediaSize").Any())
            {
                printerAlert.Description.Details = alertDetail.Descendants(Ad + "AlertDetailsMediaSize").First().Value;
            }
                        
            if (alertDetail.Descendants(Ad + "AlertDetailsMediaType").Any())
            {
                printerAlert.Description.Name = alertDetail.Descendants(Ad + "AlertDetailsMediaType").First().Value;
            }

            if (alertDetail.Descendants(Ad + "AlertDetailsOutputBin").Any())
            {
                // The output bin fills Type only when Type is still null or empty at this point;
                // otherwise it fills Name. For example, with a jam location "Tray" and an output
                // bin "Stacker", Type stays "Tray" and Name becomes "Stacker".
                if (string.IsNullOrEmpty(printerAlert.Description.Type))
                {
                    printerAlert.Description.Type = alertDetail.Descendants(Ad + "AlertDetailsOutputBin").First().Value;
                }
                else
                {
                    printerAlert.Description.Name = alertDetail.Descendants(Ad + "AlertDetailsOutputBin").First().Value;
                }
            }

            // Because this check runs after the output bin check, a copy job error replaces any
            // Type set above, including one taken from the output bin.
            if (alertDetail.Descendants(Ad + "AlertDetailsCopyJobError").Any())
            {
                printerAlert.Description.Type = alertDetail.Descendants(Ad + "AlertDetailsCopyJobError").First().Value;
            }
            
            if (alertDetail.Descendants(Ad + "AlertDetailsErrorCode").Any())
            {
                // The error code is the last writer of Name, so it replaces a marker color, jam
                // clear access location, media type or output bin value set earlier.
                printerAlert.Description.Name = alertDetail.Descendants(Ad + "AlertDetailsErrorCode").First().Value;
            }
        }
    }
}
