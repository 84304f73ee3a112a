using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Com.Hp.Evraria.Lfp.HostIO;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Parses the printer alerts contained in an xDM status document.
    /// </summary>
    public class AlertsXdmParser
    {
        
        /// <summary>
        /// Gets xDM 0..1 element of xDM 1..1 element.
        /// This is a wrapper of document get by analize an input file.
        /// This will be stored in a module variable and can be accesed by diferent
        /// methods in this class.
        /// </summary>
        private XPathDocument xdmDoc;
        /// <summary>
        /// Initializes a new instance of the AlertsXdmParser class.
        ///
        /// Here the input of xPath document is made from memory content.
        /// Takes as input a string contained the xdm format
        /// Generate a Xml Path document via StringReader
        /// </summary>
        /// <param name="xdmPrinter">.</param>
        /// <returns>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "AlertsXdmParser has been reviewed. It is OK")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        public AlertsXdmParser(string xdmPrinter)
        {
            // Any failure while loading the XML is logged and swallowed, so a malformed or null
            // input leaves xdmDoc null and the object is still built; ParseAlertsFromXDM then
            // returns an empty list instead of throwing.
            try
            {
                using (StringReader reader = new StringReader(xdmPrinter))
                {
                    // XPathDocument reads the whole text while the reader is open, so disposing
                    // the StringReader right after is fine; the document keeps its own read-only
                    // copy.
                    xdmDoc = new XPathDocument(reader);
                }
            }
            catch (Exception e)
            {
                HPDesignjetUtilityLogger.Logger.Error("#XDMXDM# AlertsXDMParser - Creating XPathDocument ---> Exception in costructor #######-->[" + e.Message + "]");
            }
        }
        /// <summary>
        /// In this step, each alert should be an xDM 0…1 element of the xDM 1..1 element (Device). These alerts will be compared with the matrix already defined in the code.
        /// </summary>
        /// <returns>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        public IList<PrinterAlert> ParseAlertsFromXDM()
        {
            IList<PrinterAlert> lstPrinterAlerts = new List<PrinterAlert>();
            // A null document means the constructor failed to parse the input; the caller gets an
            // empty list, never null.
            if (xdmDoc != null)
            {
                XPathNavigator xdmNav = xdmDoc.CreateNavigator();
                XmlNamespaceManager ns = null;
                // Every XPath query below uses the xdm, dd and alerts prefixes, so they must be
                // registered here; the prefixes are local names and only the namespace URIs have
                // to match the document.
                if (xdmNav.NameTable != null)
                {
                    ns = new XmlNamespaceManager(xdmNav.NameTable);
                    ns.AddNamespace("xdm", "http://www.hp.com/schemas/imaging/con/xdm/1.1/");
                    ns.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");
                    ns.AddNamespace("alerts", "http://www.hp.com/schemas/imaging/con/alerts/2006/01/13");
                }

                // Only alerts under Device/Status/StatusCollection/DeviceAlerts are picked up; an
                // alert element placed anywhere else in the document is ignored.
                XPathExpression exp = xdmNav.Compile("/xdm:Device/xdm:Status/xdm:StatusCollection/alerts:DeviceAlerts/alerts:Alert");
                exp.SetContext(ns);

                XPathNodeIterator slct = xdmNav.Select(exp);

                // One try spans the whole loop, so the first alert missing AlertID, Description,
                // Severity or Category (SelectSingleNode returns null and .Value throws) ends
                // parsing; alerts already added stay in the list and the rest are dropped.
                try
                {
                    while (slct.MoveNext())
                    {
                        PrinterAlert currentAlert = new PrinterAlert();
                        // AlertId, Details and Severity are filled for every alert; Name and Type
                        // are filled only by the category branches below and otherwise keep
                        // whatever PrinterAlert sets by default.
                        currentAlert.AlertId = slct.Current.SelectSingleNode("dd:AlertID", ns).Value;
                        currentAlert.Description.Details = slct.Current.SelectSingleNode("dd:Description", ns).Value;
                        // Severity text is case-insensitive and unknown values fall back to
                        // Informational, as shown in SeverityXDMFuturamaMapping.
                        currentAlert.Severity = SeverityXDMFuturamaMapping(slct.Current.SelectSingleNode("dd:Severity", ns).Value);
                        string alertCategory = slct.Current.SelectSingleNode("dd:Category", ns).Value;
                        // Category strings are compared whole and case-insensitively, so a
                        // category with an extra or missing segment falls through to the "not
                        // found" branch.
                        if (alertCategory.Equals("Device:Consumable:Cartridge", StringComparison.OrdinalIgnoreCase))
                        {
                            // Only Name and Type are copied from the sub-parser; its Details
                            // duplicates the Description already read above.
                            AlertDescription cartridgeParserDescription = ParseCartridgeAlert(slct.Current, xdmNav, ns);
                            currentAlert.Description.Name = cartridgeParserDescription.Name;
                            currentAlert.Description.Type = cartridgeParserDescription.Type;
                        }
                        else if (alertCategory.Equals("Device:Consumable:Printhead", StringComparison.OrdinalIgnoreCase))
                        {
                            AlertDescription phParserDescription = ParsePHAlert(slct.Current, xdmNav, ns);
                            currentAlert.Description.Name = phParserDescription.Name;
                            currentAlert.Description.Type = phParserDescription.Type;
                        }
                        else if (alertCategory.Equals("Device", StringComparison.OrdinalIgnoreCase))
                        {
                            // Within the plain "Device" category only these three AlertIDs carry
                            // extra data; any other Device alert is added with just its ID, text
                            // and severity.
                            if (currentAlert.AlertId.Equals("closeCover", StringComparison.OrdinalIgnoreCase) || currentAlert.AlertId.Equals("trayOpen", StringComparison.OrdinalIgnoreCase))
                            {
                                // Cover and tray alerts take the payload's CoverType as the alert
                                // Type; a missing CoverType throws and stops the loop.
                                currentAlert.Description.Type = slct.Current.SelectSingleNode("alerts:AlertPayload/dd:Any/dd:CoverType", ns).Value;
                            }
                            else if (currentAlert.AlertId.Equals("printerError", StringComparison.OrdinalIgnoreCase))
                            {
                                // This path is relative to the Alert element itself, not to
                                // AlertPayload as in the cover case above, so the EventCode must
                                // sit directly under the Alert in dd:Any.
                                currentAlert.Description.Name = slct.Current.SelectSingleNode("dd:Any/dd:EventCode", ns).Value;
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("#XDMXDM# Alert Category not found : " + alertCategory);
                        }

                        // The alert is added only after all its fields are read, so a half-parsed
                        // alert is never in the list.
                        lstPrinterAlerts.Add(currentAlert);
                    }
                }
                catch (Exception e)
                {
                    HPDesignjetUtilityLogger.Logger.Error("#XDMXDM# ParsePHAlert - Parsing Alerts ---> Exception  #######-->[" + e.Message + "]");
                }
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Debug("#XDMXDM# AlertsXDMParser - Parsing XDM ---> XML is NULL #######");
            }

            return lstPrinterAlerts;
        }
        /// <summary>
        /// Parse Printhead alert.
        /// PH alert has this shape:
        /// <alerts:Alert>
        /// <dd:AlertID>statusOk</dd:AlertID>
        /// <dd:Description>One or more printheads are installed incorrectly.</dd:Description>
        /// <dd:Severity>Fatal</dd:Severity>
        /// <dd:Category>Device:Consumable:Printhead</dd:Category>
        /// <alerts:AlertPayload>
        /// <dd:Name xml:lang="en-US">PrintheadIssue</dd:Name>
        /// <dd:Selector>//xdm:ConstructionData/xdm:Consumable[(@idRef="consumable_0000a") or (@idRef="consumable_0000b") or (@idRef="consumable_0000c") or (@idRef="consumable_0000d")]/@idRef</dd:Selector>
        /// </alerts:AlertPayload>
        /// <alerts:Details>
        /// </alerts:Details>
        /// </alerts:Alert>
        /// </summary>
        /// <param name="alert">XML fragment of alert.</param>
        /// <param name="xdmNav">Pre-processed XML text for easy query.</param>
        /// <param name="ns">Xml namespace manager.</param>
        /// <returns>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        private static AlertDescription ParsePHAlert(XPathNavigator alert, XPathNavigator xdmNav, XmlNamespaceManager ns)
        {
            AlertDescription description = new AlertDescription();
            // The Selector text from the printer is compiled and run as an XPath against the whole
            // document, so it must only use the prefixes registered by the caller.
            description.Details = alert.SelectSingleNode("dd:Description", ns).Value;
            description.Type = "Printhead";
            string sector = alert.SelectSingleNode("alerts:AlertPayload/dd:Selector", ns).Value;

            // Compile and Select sit outside the try, so an invalid selector expression throws out
            // to the caller's try and ends the parsing of all remaining alerts.
            XPathExpression exp = xdmNav.Compile(sector);
            exp.SetContext(ns);
            XPathNodeIterator slct = xdmNav.Select(exp);
            try
            {
                while (slct.MoveNext())
                {
                    // The selector returns idRef attribute nodes, so Current is an attribute and
                    // its value holds the ids; for an element node the idRef attribute is read,
                    // and when it is missing the empty string splits into one empty id that
                    // matches no component.
                    string[] phid_list = (slct.Current.NodeType == XPathNodeType.Attribute ? slct.Current.Value : slct.Current.GetAttribute("idRef", string.Empty)).Split(' ');
                    string tmp = string.Empty;

                    // Each id is looked up as a consumable component, and the label codes are
                    // joined with no separator; for example labels "A" and "B" give the name "AB".
                    foreach (string phid in phid_list)
                    {
                        // The id is placed inside double quotes in the query, so an id containing
                        // a double quote yields an invalid expression; an id with no matching
                        // component makes SelectSingleNode null and .Value throws.
                        string cons_ref = xdmNav.SelectSingleNode("xdm:Device/xdm:Information/" +
                                                            "xdm:ComponentGroup/xdm:Component[@componentType=\"consumable\" and @id=\"" + phid + "\"]/" +
                                                            "dd:ConsumableLabelCode", ns).Value;
                        tmp += cons_ref;
                    }

                    // Name is overwritten on each selected node, so when the selector matches
                    // several nodes only the last one's joined codes remain.
                    description.Name = tmp;
                }
            }
            catch (Exception e)
            {
                // On failure the description keeps Details and Type already set and whatever Name
                // was reached before the exception.
                HPDesignjetUtilityLogger.Logger.Error("#XDMXDM# ParsePHAlert -  ---> Exception  #######-->[" + e.Message + "]");
            }

            return description;
        }
        /// <summary>
        /// Parse info alert.
        /// Info alert has the following shape:
        /// <alerts:Alert>
        /// <dd:AlertID>statusOk</dd:AlertID>
        /// <dd:Description>Ink Cartridge magenta chrome is missing.</dd:Description>
        /// <dd:Severity>Fatal</dd:Severity>
        /// <dd:Category>Device:Consumable:Cartridge</dd:Category>
        /// <alerts:AlertPayload>
        /// <dd:Name xml:lang="en-US">InkStatus</dd:Name>
        /// <dd:Selector>//xdm:ConstructionData/xdm:Consumable[@idRef="consumable_0005f"]</dd:Selector>
        /// </alerts:AlertPayload>
        /// <alerts:Details>
        /// </alerts:Details>
        /// </alerts:Alert>.
        /// </summary>
        /// <param name="alert">XML fragment of alerty.</param>
        /// <param name="xdmNav">Pre-processed XML text form easy query.</param>
        /// <param name="ns">Xml namespace manager.</param>
        /// <returns>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Detecting Exception")]
        private static AlertDescription ParseCartridgeAlert(XPathNavigator alert, XPathNavigator xdmNav, XmlNamespaceManager ns)
        {
            AlertDescription description = new AlertDescription();
            description.Details = alert.SelectSingleNode("dd:Description", ns).Value;
            description.Type = "Ink";
            string sector = alert.SelectSingleNode("alerts:AlertPayload/dd:Selector", ns).Value;

            // The same selector handling as for printheads: an invalid expression throws before
            // the try and is caught by the caller.
            XPathExpression exp = xdmNav.Compile(sector);
            exp.SetContext(ns);
            XPathNodeIterator slct = xdmNav.Select(exp);

            try
            {
                // If several consumables match, the last MarkerColor wins; if none match, Name
                // stays unset while Type is still "Ink".
                while (slct.MoveNext())
                {
                    // MarkerColor is read relative to each selected node, so the selector must
                    // point at the element holding dd:MarkerColor, not at an attribute.
                    description.Name = slct.Current.SelectSingleNode("dd:MarkerColor", ns).Value;
                }
            }
            catch (Exception e)
            {
                HPDesignjetUtilityLogger.Logger.Error("#XDMXDM# ParseCartridgeAlert -  ---> Exception  #######-->[" + e.Message + "]");
            }

            return description;
        }
        /// <summary>
        /// We need to make a matching layer between XDM alerts severity and futurama's severity.
        /// XDM severities are Info, Warning, Error, Critical and Fatal while Futurama have only baned out info, warning, error and fatal.
        /// </summary>
        /// <param name="xdmSevStr">.</param>
        /// <returns>.</returns>
        private static PrinterAlertSeverity SeverityXDMFuturamaMapping(string xdmSevStr)
        {
            // Default for any severity text not matched below, including an empty string; a null
            // input would throw on Equals instead.
            PrinterAlertSeverity alertSeverity = PrinterAlertSeverity.Informational;
            if (xdmSevStr.Equals("Error", StringComparison.OrdinalIgnoreCase))
            {
                alertSeverity = PrinterAlertSeverity.Error;
            }
            else if (xdmSevStr.Equals("Warning", StringComparison.OrdinalIgnoreCase))
            {
                alertSeverity = PrinterAlertSeverity.Warning;
            }
            else if (xdmSevStr.Equals("Info", StringComparison.OrdinalIgnoreCase))
            {
                alertSeverity = PrinterAlertSeverity.Informational;
            }
            else if (xdmSevStr.Equals("Critical", StringComparison.OrdinalIgnoreCase))
            {
                // Critical and Fatal both become Fatal because the target enum has no separate
                // critical level.
                alertSeverity = PrinterAlertSeverity.Fatal;
            }
            else if (xdmSevStr.Equals("Fatal", StringComparison.OrdinalIgnoreCase))
            {
                alertSeverity = PrinterAlertSeverity.Fatal;
            }

            return alertSeverity;
        }
    }
}
