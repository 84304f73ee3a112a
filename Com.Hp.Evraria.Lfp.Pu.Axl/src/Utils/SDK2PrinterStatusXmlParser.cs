namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// Reads the printer ready status response.
    /// Example of the status section of the XML response (<PrinterStatus>)
    /// for a ready printer:
    ///				<Overview Updated="2014-03-14T16:33:19+02:00">
    ///					<MostRelevantStatus>Ready</MostRelevantStatus>
    ///					<StatusList>
    ///						<Status Updated="2013-11-22T13:43:18+07:00">Ready</Status>
    ///					</StatusList>
    ///				</Overview>
    /// </summary>
    public static class SDK2PrinterStatusXmlParser
    {
        /// <summary>
        /// Returns printer status from the SDK2 status xml response.
        /// </summary>
        /// <param name="xmlDoc">SDK2 Xml status response for printer.</param>
        /// <returns>Printer mechanism status.</returns>
        public static ConnectionStatus GetStatusFromXmlAndParse(string xmlDoc)
        {
            // Stays empty unless MostRelevantStatus is found, so the closing log line shows an
            // empty status when parsing fails.
            string status = string.Empty;
            // NotReady is also the result on every handled failure, because the catch blocks below
            // only log and fall through to the return.
            ConnectionStatus printerStatus = ConnectionStatus.NotReady;

            // Only ArgumentException, XmlException and InvalidOperationException are caught, and
            // the SDK2XmlParserTagDoesNotExistException thrown below is not among them unless it
            // derives from one.
            try
            {
                // Malformed XML throws XmlException here and a null argument throws
                // ArgumentNullException, which the ArgumentException catch handles.
                var file = XDocument.Parse(xmlDoc);
                /**
                 * Checking the existence of this two elements to check for the integrity of the XML.
                 * <Overview/>
                 *  <MostRelevantStatus/>
                 */
                if (file.Descendants("PrinterStatus").Elements("Overview").Elements("MostRelevantStatus").Any())
                {
                    //// parse xml by SDK v2 style
                    var element = file.Descendants("PrinterStatus").Elements("Overview").Elements("MostRelevantStatus").Descendants().Any() ? file.Descendants("PrinterStatus").Select(x => x.Elements("Overview").Elements("MostRelevantStatus").Descendants().FirstOrDefault()) : file.Descendants("PrinterStatus").Select(x => x.Elements("Overview").Elements("MostRelevantStatus").FirstOrDefault());
                    // SingleOrDefault throws InvalidOperationException when more than one
                    // PrinterStatus element exists, and a PrinterStatus without the expected child
                    // yields null, so .Value can throw.
                    status = element.SingleOrDefault().Value;
                    // Trimming lets whitespace and line breaks around the text still match the
                    // exact, case-sensitive labels below.
                    status = status.Trim();

                    switch (status)
                    {
                        case "Sleep":
                            printerStatus = ConnectionStatus.SleepMode;
                            break;
                        // All of these labels collapse to NotReady, so callers cannot tell an
                        // unreachable printer from one with system errors.
                        case "Unreachable":
                        case "Turn off":
                        case "Legacy user reported top level status":
                        case "Unknown":
                        case "With system errors":
                            printerStatus = ConnectionStatus.NotReady;
                            break;
                        case "Not initialized":
                            printerStatus = ConnectionStatus.NotInitialized;
                            break;
                        // Awake and busy printers both count as Ready so that jobs can still be
                        // sent to them.
                        case "Ready":
                        case "Awake":
                        case "Busy with activities":
                            printerStatus = ConnectionStatus.Ready;
                            break;
                        case "With alerts":
                            // Printer with alerts is consider Ready.
                            // There are conditions in printer that can trigger the alert status but still be ready (expiered ink, no printheads).
                            printerStatus = ConnectionStatus.Ready;
                            break;
                        // Unrecognised labels are logged at Warn level and treated as NotReady
                        // rather than raising an error.
                        default:
                            HPDesignjetUtilityLogger.Logger.Warn("GetStatusFromXMLAndParse: Unrecognised tag value (" + status + ")");
                            printerStatus = ConnectionStatus.NotReady;
                            break;
                    }
                }
                else
                {
                    // Checks run from the deepest level outwards so the message names the
                    // outermost element that is actually missing.
                    if (file.Descendants("PrinterStatus").Elements("Overview").Any())
                    {
                        throw new SDK2XmlParserTagDoesNotExistException("GetStatusFromXMLAndParse: MostRelevantStatus tag does not exist.");
                    }
                    else if (file.Descendants("PrinterStatus").Any())
                    {
                        throw new SDK2XmlParserTagDoesNotExistException("GetStatusFromXMLAndParse: Overview tag does not exist.");
                    }
                    else
                    {
                        throw new SDK2XmlParserTagDoesNotExistException("GetStatusFromXMLAndParse: PrinterStatus tag does not exist.");
                    }
                }
            }
            catch (ArgumentException argumentException)
            {
                HPDesignjetUtilityLogger.Logger.Error("GetStatusFromXMLAndParse: " + argumentException.Message);
            }
            catch (XmlException xmlException)
            {
                HPDesignjetUtilityLogger.Logger.Error("GetStatusFromXMLAndParse: " + xmlException.Message);
            }
            catch (InvalidOperationException exception)
            {
                HPDesignjetUtilityLogger.Logger.Error("GetStatusFromXMLAndParse: " + exception.Message);
            }

            // This runs on both success and handled failure, and logs the raw label next to the
            // mapped value.
            HPDesignjetUtilityLogger.Logger.Info("GetStatusFromXMLAndParse: " + status + " xml status will be parsed as " + printerStatus);

            return printerStatus;
        }
    }
}
