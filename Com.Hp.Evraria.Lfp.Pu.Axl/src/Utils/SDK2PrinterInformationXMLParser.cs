/*
 * Reads one named field from a printer-information XML string: it finds the element of that name
 * under Current_Printer_Configuration and returns its text, trimmed. Only Product_Number,
 * Serial_Number, Product_Name, FW_Version and FW_Date are accepted. A missing section, a missing
 * field or an unsupported name raises SDK2XmlParserTagDoesNotExistException. Null input, malformed
 * XML and a lookup that finds more than one section are logged and give an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// SDK2PrinterInformationXMLParser
    /// </summary>
    public static class SDK2PrinterInformationXmlParser
    {
        /// <summary>
        /// GetPrinterInformationFromXML
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>
        /// The printer information
        /// </returns>
        public static string GetPrinterInformationFromXml(string xmlDoc, string elementName)
        {
            var information = string.Empty;

            try
            {
                var printerInformation = XDocument.Parse(xmlDoc);

                // The presence check looks only at direct children of the configuration element,
                // while the selection below searches all descendants by that name.
                if (printerInformation.Descendants("Current_Printer_Configuration").Elements(elementName).Any())
                {
                    IEnumerable<XElement> nodes;

                    // When the field has nested elements, the value of its first nested element is
                    // used instead of the field's own combined text.
                    if (printerInformation.Descendants("Current_Printer_Configuration").Elements(elementName).Descendants().Any())
                    {
                        // One node is projected for each Current_Printer_Configuration element.
                        // With more than one such section, SingleOrDefault below throws
                        // InvalidOperationException, which is caught and leaves the result empty.
                        nodes = printerInformation.Descendants("Current_Printer_Configuration").Select(x => x.Descendants(elementName).Descendants().FirstOrDefault());
                    }
                    else
                    {
                        nodes = printerInformation.Descendants("Current_Printer_Configuration").Select(x => x.Descendants(elementName).FirstOrDefault());
                    }

                    switch (elementName)
                    {
                        case "Product_Number":
                        case "Serial_Number":
                        case "Product_Name":
                        case "FW_Version":
                        case "FW_Date":
                            information = nodes.SingleOrDefault().Value;
                            break;
                        default:
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: unsupported tag."); // This is a developer error, because somebody tried to get information that we do not handle.
                    }
                }
                else if (printerInformation.Descendants("Current_Printer_Configuration").Any())
                {
                    // The section exists but lacks the requested field, so the thrown message
                    // names the missing tag.
                    switch (elementName)
                    {
                        case "Product_Number":
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: Product_Number tag does not exist.");
                        case "Serial_Number":
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: Serial_Number tag does not exist.");
                        case "Product_Name":
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: Product_Name tag does not exist.");
                        case "FW_Version":
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: FW_Version tag does not exist.");
                        case "FW_Date":
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: FW_Date tag does not exist.");
                        default:
                            throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: unsupported tag."); // This is a developer error, because somebody tried to get information that we do not handle.
                    }
                }
                else
                {
                    throw new SDK2XmlParserTagDoesNotExistException("GetPrinterInformationFromXML: Current_Printer_Configuration tag does not exist.");
                }
            }
            catch (ArgumentException err)
            {
                // A null input arrives here as ArgumentNullException, which derives from
                // ArgumentException; in every caught case the result stays the initial empty
                // string.
                HPDesignjetUtilityLogger.Logger.Error("GetPrinterInformationFromXML: " + err.Message);
            }
            catch (System.Xml.XmlException err)
            {
                HPDesignjetUtilityLogger.Logger.Error("GetPrinterInformationFromXML: " + err.Message);
            }
            catch (InvalidOperationException err)
            {
                HPDesignjetUtilityLogger.Logger.Error("GetPrinterInformationFromXML: " + err.Message);
            }

            // Trimming strips whitespace around the element text, such as indentation or line
            // breaks inside the element.
            information = information.Trim();

            return information;
        }
    }
}
