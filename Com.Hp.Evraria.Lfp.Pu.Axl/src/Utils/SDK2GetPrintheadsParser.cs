namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// SDK2GetPrintheadsParser class contains methods that parse SDK2.0 response of Get Printheads request.
    /// </summary>
    public static class SDK2GetPrintheadsParser
    {
        /// <summary>
        /// Represents xml element that is equal to whole Printhead data for current printhead .
        /// </summary>
        private const string PrintheadXmlElement = "PrintheadSlot";

        /// <summary>
        /// Represents xml element that points to all printhead slots.
        /// </summary>
        private const string PrintheadsXmlElement = "PrintheadSlots";

        /// <summary>
        /// Represents printhead xml element which contains all color children for current printhead.
        /// </summary>
        private const string PrintheadColorsXmlElement = "Colors";

        /// <summary>
        /// Represents printhead xml element which contains color.
        /// </summary>
        private const string PrintheadColorXmlElement = "Color";

        /// <summary>
        /// Represents printhead xml element which contains printhead presence status.
        /// </summary>
        private const string PrintheadPresentXmlElement = "IsPresent";

        /// <summary>
        /// Represents printhead xml element which points to printer order number.
        /// </summary>
        private const string PrintheadOrderNumberElement = "OrderNumber";

        /// <summary>
        /// Represents printhead xml element which contains printhead status.
        /// </summary>
        private const string PrintheadStatusListXmlElement = "StatusList";

        /// <summary>
        /// Represents printhead xml element which contains printhead status.
        /// </summary>
        private const string PrintheadStatusXmlElement = "Status";

        /// <summary>
        /// Represents xml element which contains printhead part number.
        /// </summary>
        private const string PrintheadPartNumberXmlElement = "PartNumber";

        /// <summary>
        /// Represents xml element which contains warranty expiration date.
        /// </summary>
        private const string PrintheadPWarrantyExpirationDateXmlElement = "WarrantyExpirationDate";

        /// <summary>
        /// Represents attribute of the warranty expiration date element which contains warranty validity status.
        /// </summary>
        private const string WarrantyExpirationDateXmlAttribute = "isInWarranty";

        /// <summary>
        /// Represents xml element which contains non HP ink used status.
        /// </summary>
        private const string NonHpInkUsedXmlElement = "NonHpInkUsed";

        /// <summary>
        /// Represents xml element which contains expired ink used status.
        /// </summary>
        private const string ExpiredInkUsedXmlElement = "ExpiredInkUsed";

        /// <summary>
        /// Retrieves the printheads from xml.
        /// </summary>
        /// <param name="xmlDoc">Xml to parse.</param>
        /// <returns>Collection of printheads.</returns>
        public static ICollection<SDK2Printhead> ParseXml(string xmlDoc)
        {
            // Any failure that is caught returns whatever was collected so far, either empty or
            // partially filled, and never null.
            ICollection<SDK2Printhead> printheadCollection = new Collection<SDK2Printhead>();

            try
            {
                var file = XDocument.Parse(xmlDoc);
                // Only direct PrintheadSlot children of a PrintheadSlots element are read, at any
                // depth in the document.
                if (file.Descendants(PrintheadsXmlElement).Elements(PrintheadXmlElement).Any())
                {
                    var Printheads = file.Descendants(PrintheadsXmlElement).Elements(PrintheadXmlElement).ToList();
                    foreach (XElement printhead in Printheads)
                    {
                        SDK2Printhead sdkPrinthead = new SDK2Printhead();
                        // The Any check comes first because FirstOrDefault would otherwise be null
                        // and the call to Elements would throw.
                        if (printhead.Elements(PrintheadColorsXmlElement).Any()
                        && printhead.Elements(PrintheadColorsXmlElement).FirstOrDefault().Elements(PrintheadColorXmlElement).Any())
                        {
                            var colors = from colorXml in printhead.Elements(PrintheadColorsXmlElement).FirstOrDefault().Elements(PrintheadColorXmlElement)
                                         select colorXml.Value;

                            // Colours are added in document order, and Equals depends on that
                            // order.
                            colors.ToList().ForEach(y => sdkPrinthead.Colors.Add(y));
                        }

                        if (printhead.Elements(PrintheadPresentXmlElement).Any())
                        {
                            sdkPrinthead.IsPresent = printhead.Elements(PrintheadPresentXmlElement).FirstOrDefault().Value;
                        }

                        if (printhead.Elements(PrintheadStatusListXmlElement).Any()
                        && printhead.Elements(PrintheadStatusListXmlElement).Elements(PrintheadStatusXmlElement).Any())
                        {
                            // Only the first Status in the list is kept, and any others are
                            // ignored.
                            sdkPrinthead.Status = printhead.Elements(PrintheadStatusListXmlElement).Elements(PrintheadStatusXmlElement).FirstOrDefault().Value;
                        }

                        if (printhead.Elements(PrintheadOrderNumberElement).Any())
                        {
                            sdkPrinthead.OrderNumber = printhead.Elements(PrintheadOrderNumberElement).FirstOrDefault().Value;
                        }

                        if (printhead.Elements(PrintheadPartNumberXmlElement).Any())
                        {
                            sdkPrinthead.PartNumber = printhead.Elements(PrintheadPartNumberXmlElement).FirstOrDefault().Value;
                        }

                        if (printhead.Elements(PrintheadPWarrantyExpirationDateXmlElement).Any())
                        {
                            var warrantyExpirationText = printhead.Elements(PrintheadPWarrantyExpirationDateXmlElement).FirstOrDefault().Value;
                            DateTime expirationDateTime;
                            // TryParse and the assignment both use the invariant culture, so a
                            // date accepted by one is accepted by the other.
                            if (DateTime.TryParse(warrantyExpirationText, CultureInfo.InvariantCulture, DateTimeStyles.None, out expirationDateTime))
                            {
                                // If parsing fails, the default far-past date is kept.
                                sdkPrinthead.WarrantyExpirationDate = DateTime.Parse(warrantyExpirationText, CultureInfo.InvariantCulture);
                            }
                            
                            // If the isInWarranty attribute is missing, Attribute returns null and
                            // IsInWarranty is set to null.
                            sdkPrinthead.IsInWarranty = (string)printhead.Elements(PrintheadPWarrantyExpirationDateXmlElement).FirstOrDefault().Attribute(WarrantyExpirationDateXmlAttribute);
                        }

                        if (printhead.Elements(NonHpInkUsedXmlElement).Any())
                        {
                            sdkPrinthead.NonHpInkUsed = printhead.Elements(NonHpInkUsedXmlElement).FirstOrDefault().Value;
                        }

                        if (printhead.Elements(ExpiredInkUsedXmlElement).Any())
                        {
                            sdkPrinthead.ExpiredInkUsed = printhead.Elements(ExpiredInkUsedXmlElement).FirstOrDefault().Value;
                        }

                        printheadCollection.Add(sdkPrinthead);
                    }
                }
                else
                {
                    // Checked in this order so the message names the most specific missing
                    // element.
                    if (file.Descendants(PrintheadsXmlElement).Any())
                    {
                        throw new SDK2XmlParserTagDoesNotExistException("SDK2GetPrintheadsParser.ParseXml: PrintheadSlot tag does not exist.");
                    }
                    else
                    {
                        throw new SDK2XmlParserTagDoesNotExistException("SDK2GetPrintheadsParser.ParseXml: PrintheadSlots tag does not exist.");
                    }
                }
            }
            catch (ArgumentException argumentException)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetPrintheadsParser.ParseXml: " + argumentException.Message);
            }
            catch (InvalidOperationException exception)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetPrintheadsParser.ParseXml: " + exception.Message);
            }
            catch (XmlException exception)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetPrintheadsParser.ParseXml: " + exception.Message);
            }

            return printheadCollection;
        }

        /// <summary>
        /// Method to get colors that correspond to colors list defined in printer.
        /// </summary>
        /// <param name="colorsList">List of colors defined in printer.</param>
        /// <returns>Color that all the colors on list corresponds too.</returns>
        public static SuppliesColors GetColorsPrintheadLabel(IEnumerable<string> colorsList)
        {
            // Unknown is returned for a null list and also for an empty one.
            var colorMask = SuppliesColors.Unknown;

            if (colorsList != null)
            {
                var first = true;
                foreach (var color in colorsList)
                {
                    // The first colour replaces Unknown instead of combining with it, so Unknown's
                    // own bits never end up in the mask; this is a flags combination, for example
                    // cyan and magenta give Cyan | Magenta.
                    if (!first)
                    {
                        colorMask |= TranslateColor(color);
                    }
                    else
                    {
                        // A colour that is not recognised maps to Unknown and is ORed into the
                        // mask along with the others.
                        colorMask = TranslateColor(color);
                        first = false;
                    }
                }
            }

            return colorMask;
        }

        /// <summary>
        /// Method to translate SDK2 color string into library color.
        /// </summary>
        /// <param name="color">Color to play with.</param>
        /// <returns>Library color.</returns>
        public static SuppliesColors TranslateColor(string color)
        {
            var colorTranslation = SuppliesColors.Unknown;

            // Matching is exact and case-sensitive, so "Cyan" or " cyan" gives Unknown.
            switch (color)
            {
                case "cyan":
                    colorTranslation = SuppliesColors.Cyan;
                    break;
                case "magenta":
                    colorTranslation = SuppliesColors.Magenta;
                    break;
                case "yellow":
                    colorTranslation = SuppliesColors.Yellow;
                    break;
                case "black":
                    colorTranslation = SuppliesColors.Black;
                    break;
                case "gray":
                    colorTranslation = SuppliesColors.Gray;
                    break;
                case "matte-black":
                    colorTranslation = SuppliesColors.MatteBlack;
                    break;
                case "photo-black":
                    colorTranslation = SuppliesColors.PhotoBlack;
                    break;
                case "dark-gray":
                    colorTranslation = SuppliesColors.DarkGray;
                    break;
                case "light-gray":
                    colorTranslation = SuppliesColors.LightGray;
                    break;
                case "chromatic-red":
                    colorTranslation = SuppliesColors.ChromaticRed;
                    break;
                case "chromatic-green":
                    colorTranslation = SuppliesColors.ChromaticGreen;
                    break;
                case "chromatic-blue":
                    colorTranslation = SuppliesColors.ChromaticBlue;
                    break;
                // Post-treatment fluid is reported as the gloss enhancer supply.
                case "post-treatment":
                    colorTranslation = SuppliesColors.GlossEnhancer;
                    break;
            }

            return colorTranslation;
        }

        /// <summary>
        /// Method to get the health of the colorant container represented by the printhead slot.
        /// </summary>
        /// <param name="status">The status that want to translate.</param>
        /// <returns>Printhead status translation used in the library.</returns>
        public static PrintHeadStatus GetStatusPrinthead(string status)
        {
            var statusPrinthead = PrintHeadStatus.Unknown;

            // Any label not listed here, including null, gives Unknown.
            switch (status)
            {
                case "Unknown":
                    statusPrinthead = PrintHeadStatus.Unknown;
                    break;

                // Pending replacement.  
                case "Need replace":
                    statusPrinthead = PrintHeadStatus.PendingReplace;
                    break;

                // Replaced and needs to be reseated.
                case "Need reseat":
                    statusPrinthead = PrintHeadStatus.PendingReseat;
                    break;

                // Need to be removed.  
                case "Need remove":
                    statusPrinthead = PrintHeadStatus.PendingRemove;
                    break;

                // Action to replace a cartridge has been started but not completed.  
                case "Replacement incomplete":
                    statusPrinthead = PrintHeadStatus.Replace;
                    break;

                // The printhead is a low rating print head.
                case "Need test separately":
                    statusPrinthead = PrintHeadStatus.IncorrectConsumable;
                    break;

                // The printhead is not compatible with the printer model.
                case "Wrong":
                    statusPrinthead = PrintHeadStatus.Failed;
                    break;

                // NonHP printhead.
                case "Non HP":
                case "Altered":
                    statusPrinthead = PrintHeadStatus.NonHP;
                    break;

                // Seated and ready.
                case "Ready":
                case "Replacement inserted":
                    statusPrinthead = PrintHeadStatus.Working;
                    break;

                // The printhead is missing.
                case "Missing":
                    statusPrinthead = PrintHeadStatus.NotPresent;
                    break;
            }

            return statusPrinthead;
        }

        /// <summary>
        /// Method to get the warranty status from printhead attributes.
        /// </summary>
        /// <param name="isInWarranty">The printhead is On warranty or not.</param>
        /// <param name="nonHpInkUsed">Non-HPInk Persistent Marker state.</param>
        /// <param name="expiredInkUsed">Expired Ink Persistent Marker state.</param>
        /// <returns>Warranty status.</returns>
        public static WarrantyStatus GetWarrantyStatusPrinthead(string isInWarranty, string nonHpInkUsed, string expiredInkUsed)
        {
            var warrantyStatus = WarrantyStatus.Unknown;

            // Only literal lowercase "true" and "false" match, so a missing or empty value, or any
            // other casing, counts as not on warranty; Unknown is never returned.
            if (isInWarranty == "true"
                     && nonHpInkUsed == "false"
                     && expiredInkUsed == "false")
            {
                warrantyStatus = WarrantyStatus.OnWarranty;
            }
            else
            {
                warrantyStatus = WarrantyStatus.NotOnWarranty;
            }

            return warrantyStatus;
        }

        /// <summary>
        /// Method to get the Printhead Persistent Marker state.
        /// </summary>
        /// <param name="nonHpInkUsed">Non-HPInk Persistent Marker state.</param>
        /// <param name="expiredInkUsed">Expired Ink Persistent Marker state.</param>
        /// <returns>Printhead Persistent Marker state.</returns>
        public static PrintheadPersistentMarkerState GetPersistentMarkerStatePrinthead(string nonHpInkUsed, string expiredInkUsed)
        {
            var persistentMarkerState = PrintheadPersistentMarkerState.Unknown;

            // A value other than "true" or "false", such as an empty string, leaves the state
            // Unknown rather than clear; both false also gives Unknown.
            if (nonHpInkUsed == "true"
                && expiredInkUsed == "true")
            {
                persistentMarkerState = PrintheadPersistentMarkerState.Expired | PrintheadPersistentMarkerState.NonHP;
            }
            else if (nonHpInkUsed == "false"
                     && expiredInkUsed == "true")
            {
                persistentMarkerState = PrintheadPersistentMarkerState.Expired;
            }
            else if (nonHpInkUsed == "true"
                     && expiredInkUsed == "false")
            {
                persistentMarkerState = PrintheadPersistentMarkerState.NonHP;
            }

            return persistentMarkerState;
        }
    }
}
