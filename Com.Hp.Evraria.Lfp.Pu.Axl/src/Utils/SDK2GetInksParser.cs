/*
 * Reads an ink status document into SDK2Ink records and maps the document's color and status
 * strings onto the model's enums. ParseXml copies every field as raw text and does not interpret
 * it. The translators are called separately on those strings. Color translation reuses the
 * printhead parser's table, and status translation is a fixed table of exact strings.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// Reads the ink cartridges of the SDK's ink status document and translates their colors and statuses.
    /// </summary>
    public static class SDK2GetInksParser
    {
        private const string InksXmlElement = "InkCartridges";

        private const string InkXmlElement = "InkCartridge";

        /// <summary>
        /// Parses the ink status document; a document without ink cartridges or not well formed gives an empty list.
        /// </summary>
        /// <param name="xmlDoc">The document.</param>
        /// <returns>The ink cartridges, in the document's order.</returns>
        public static List<SDK2Ink> ParseXml(string xmlDoc)
        {
            List<SDK2Ink> inks = new List<SDK2Ink>();

            try
            {
                XDocument file = XDocument.Parse(xmlDoc);
                // Descendants searches at any depth, so the InkCartridges container need not be
                // the root. This check runs before the loop and throws when no container exists at
                // all. A container with no InkCartridge children passes the check and gives an
                // empty list with no error.
                if (!file.Descendants(InksXmlElement).Any())
                {
                    throw new SDK2XmlParserTagDoesNotExistException("SDK2GetInksParser.ParseXml: InkCartridges tag does not exist.");
                }

                // Only direct InkCartridge children of each container are read. If the document
                // holds several InkCartridges elements, all their cartridges are appended in
                // document order.
                foreach (XElement ink in file.Descendants(InksXmlElement).Elements(InkXmlElement))
                {
                    // Every field stays the document's text; a missing child element becomes an
                    // empty string through Value, so a cartridge without Level gets Level ""
                    // rather than null.
                    inks.Add(new SDK2Ink
                    {
                        Label = Value(ink, "Color"),
                        Status = Value(ink, "Status"),
                        ExpirationDate = Value(ink, "ExpirationDate"),
                        ProductNumber = Value(ink, "ProductNumber"),
                        Level = Value(ink, "Level"),
                        MaxCapacity = Value(ink, "MaxCapacity"),
                        WarrantyStatus = Value(ink, "WarrantyStatus")
                    });
                }
            }
            catch (ArgumentException exception)
            {
                // XDocument.Parse rejects a null string with ArgumentNullException, which derives
                // from ArgumentException and lands here, before any cartridge is added.
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInksParser.ParseXml: " + exception.Message);
            }
            catch (XmlException exception)
            {
                // Malformed text fails inside Parse, before the loop, so the list returned is
                // empty.
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInksParser.ParseXml: " + exception.Message);
            }

            return inks;
        }

        /// <summary>
        /// Translates the SDK's color name of an ink, named as for the printheads.
        /// </summary>
        public static SuppliesColors TranslateSDKColorToSuppliesColor(string color)
        {
            // Inks and printheads share one color vocabulary, so the same translation serves both.
            return SDK2GetPrintheadsParser.TranslateColor(color);
        }

        /// <summary>
        /// Translates the SDK's status of an ink.
        /// </summary>
        public static InkStatus TranslateSDKInkStatus(string status)
        {
            InkStatus result = InkStatus.Unknown;
            // The match is exact and case-sensitive: "Very Low" gives VeryLowLevel, while "very
            // low" or "VeryLow" reaches the default branch and gives Unknown.
            switch (status)
            {
                case "Ready":
                case "New":
                case "Ok":
                    result = InkStatus.Working;
                    break;
                case "Low":
                    result = InkStatus.LowLevel;
                    break;
                case "Very Low":
                    result = InkStatus.VeryLowLevel;
                    break;
                case "Empty":
                    result = InkStatus.Empty;
                    break;
                case "Missing":
                    result = InkStatus.NotPresent;
                    break;
                case "Expired":
                    result = InkStatus.Expired;
                    break;
                case "Non HP":
                    result = InkStatus.NonHP;
                    break;
                case "Refilled":
                    result = InkStatus.Refilled;
                    break;
                case "Incompatible":
                    result = InkStatus.IncompatibleConsumable;
                    break;
                case "Wrong Slot":
                    result = InkStatus.InWrongSlot;
                    break;
                case "Reseat":
                    result = InkStatus.Reseat;
                    break;
                case "Error":
                    result = InkStatus.Error;
                    break;
                // "Unknown" is a recognised value and stays Unknown without a log entry. Only
                // unlisted strings, null included, are logged by the default branch.
                case "Unknown":
                    break;
                default:
                    HPDesignjetUtilityLogger.Logger.Debug("SDK2GetInksParser.TranslateSDKInkStatus: Ink status has not been implemented (" + status + ")");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Tells whether the SDK's status of an ink says it was refilled.
        /// </summary>
        public static bool TranslateSDKInkStatusIsRefilled(string status)
        {
            // This gives true for the same exact string that TranslateSDKInkStatus maps to
            // InkStatus.Refilled, and false for any other text, null included.
            return status == "Refilled";
        }

        /// <summary>
        /// Looks only at a direct child with that name, and takes the first one if several exist;
        /// XElement.Value joins the text of all its descendants.
        /// </summary>
        private static string Value(XElement element, string name)
        {
            XElement child = element.Element(name);
            return child != null ? child.Value : string.Empty;
        }
    }
}
