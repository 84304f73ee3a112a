/*
 * Turns an SDK2 input-device XML reply into a collection of PrinterMedia, one for each InputDevice
 * whose status list includes "Installed". GetPrinterDevicesStatusFromXml parses the document and
 * hands each InputDevice to ParseElement, which copies the raw strings into a ParsedElement. It
 * then maps those strings through GetPrinterDevicePrimaryStatus and GetMediaType and converts the
 * width from microns to millimetres. The methods share no state, and each call builds its own
 * collection. For the exception types it catches, errors are logged and the caller gets an empty
 * or partly filled collection instead of an exception.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    #endregion

    /// <summary>
    /// Parser class for GetInputDevice SDK2 operation
    /// </summary>
    public static class SDK2GetInputDevicesParser
    {
        /// <summary>
        /// Get Printer Devices status from GetPrinterDevicesStatusFromXml xml
        /// </summary>
        /// <param name="sdkXmlInfo">The SDK2 XML that contains full device information for get installed media operation.</param>
        /// <returns>Collection of installed media</returns>
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
            Justification = "sdk has been reviewed. It is OK")]
        public static ICollection<PrinterMedia> GetPrinterDevicesStatusFromXml(string sdkXmlInfo)
        {
            // Created before the try so that it is returned even when parsing fails; entries added
            // before a caught exception remain in it.
            ICollection<PrinterMedia> installedMediaCollection = new Collection<PrinterMedia>();
            try
            {
                // A null argument throws ArgumentNullException, caught as ArgumentException below,
                // and an empty or malformed string throws XmlException, so both end in an empty
                // collection.
                var rootxElement = XDocument.Parse(sdkXmlInfo);                
                HPDesignjetUtilityLogger.Logger.Debug("<****_***> Reading SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml (SDK2)");
                if (!string.IsNullOrEmpty(sdkXmlInfo))
                {
                    // A missing InputDevices root makes Element return null, so that case is
                    // skipped and the collection stays empty.
                    if (rootxElement.Element("InputDevices") != null && rootxElement.Element("InputDevices").Elements("InputDevice").Any())
                    {
                        // ToList takes a snapshot of the matching elements; only direct
                        // InputDevice children of the InputDevices root are read, in document
                        // order.
                        foreach (var item in rootxElement.Element("InputDevices").Elements("InputDevice").ToList())
                        {
                            // Fields that ParseElement could not find come back as empty strings,
                            // never null, and have already been logged there.
                            ParsedElement elements = ParseElement(item);
                            var newInstalledMedia = new PrinterMedia();
                            // Only the first Status in the StatusList decides the primary status;
                            // the other Status values matter only to IsInstalled.
                            newInstalledMedia.Status = GetPrinterDevicePrimaryStatus(elements.StatusDevice);
                            // Type and the device id attribute together pick the media kind, e.g.
                            // Type "Sheet" with id "MANUAL_FEED" gives Sheet.
                            newInstalledMedia.MediaType = GetMediaType(elements.Type, elements.PaperId);
                            // The MediaSupply id attribute, not the device id, is stored as the
                            // paper type.
                            newInstalledMedia.PaperType = elements.MediaId;
                            // No name is read from this XML, so it is set to an empty string.
                            newInstalledMedia.MediaName = string.Empty;
                            try
                            {
                                // A missing Width tag leaves MediaWidth empty, which
                                // Convert.ToInt32 rejects with FormatException, so the width
                                // becomes 0.
                                newInstalledMedia.Width = Convert.ToInt32(elements.MediaWidth, CultureInfo.InvariantCulture);
                            }
                            catch (FormatException ex)
                            {
                                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml: The current value is " + elements.MediaWidth + ".");
                                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml: " + ex.Message);
                                newInstalledMedia.Width = 0;
                            }
                            // A width of -1 is kept as it is and not divided. Otherwise Math.Round
                            // uses its default to-even rounding: 210000 gives 210, 1500 gives 2,
                            // and 2500 also gives 2.
                            if (newInstalledMedia.Width != -1)
                            {
                                //Convert units. The printer reports in microns whereas the application uses mm.
                                newInstalledMedia.Width = Convert.ToInt32(Math.Round((newInstalledMedia.Width * 1.0d / 1000), 0));
                            }
                            // Devices without an "Installed" status are still parsed and mapped,
                            // but they are not returned.
                            if (elements.IsInstalled)
                            {
                                installedMediaCollection.Add(newInstalledMedia);
                            }
                        }
                    }
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<****FAIL****> Reading GetPrinterDevicesStatusFromXML (SDK2)  for and the tree of InputDevicesStatus is empty.");
                }
            }
            catch (ArgumentException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml: " + ex.Message);
            }
            catch (System.Xml.XmlException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml: " + ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXml: " + ex.Message);
            }
            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  END SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXML (SDK2)");
            return installedMediaCollection;
        }

        /// <summary>
        /// Parses the element.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private static ParsedElement ParseElement(XElement item)
        {
            // Holds the lazy query over all Status texts. It stays null when there is no
            // StatusList with a Status, and IsInstalled treats null as not installed.
            IEnumerable<string> status = null;
            // Every field starts as an empty string, so any tag that is absent below leaves an
            // empty value and only an error log entry.
            var element = new ParsedElement();
            if (item.Descendants("Type").Any())
            {
                // Only the first direct Type child is read.
                element.Type = item.Elements("Type").FirstOrDefault().Value;
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.ParseElement: Type tag does not exist.");
            }
            if (item.Attributes("id").Any())
            {
                // The device's own id attribute becomes PaperId, which GetMediaType compares
                // against names such as "TRAY1" or "SHEET_TRAY_1".
                element.PaperId = item.Attribute("id").Value;
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.ParseElement: Id tag does not exist.");
            }
            if (item.Descendants("MediaSupply").Any() && item.Descendants("MediaSupply").FirstOrDefault().Elements("Width").Any())
            {
                // Width is taken as a raw string from the first MediaSupply child's first Width
                // element; the caller converts it to a number.
                element.MediaWidth = item.Elements("MediaSupply").FirstOrDefault().Elements("Width").FirstOrDefault().Value;
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.ParseElement: Width tag does not exist.");
            }
            if (item.Descendants("StatusList").Any() && item.Descendants("StatusList").FirstOrDefault().Elements("Status").Any())
            {
                // Select is deferred, so the Status texts are read only when IsInstalled
                // enumerates them.
                status = item.Elements("StatusList").FirstOrDefault().Elements("Status").Select(subItem => subItem.Value);
                element.StatusDevice = item.Elements("StatusList").FirstOrDefault().Elements("Status").FirstOrDefault().Value;
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.ParseElement: Status tag does not exist.");
            }
            if (item.Descendants("MediaSupply").Any() && item.Descendants("MediaSupply").Attributes("id").Any())
            {
                // The media identifier is read from the first MediaSupply child's id attribute.
                element.MediaId = item.Elements("MediaSupply").FirstOrDefault().Attribute("id").Value;
            }
            else
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.ParseElement: Media supplies id tag does not exist.");
            }
            // An empty media id is only logged; the element is still returned and the device can
            // still be listed.
            if (string.IsNullOrEmpty(element.MediaId))
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****FAIL****> Reading SDK2GetInputDevicesParser.GetPrinterDevicesStatusFromXML (SDK2) and the media ID is empty.");
            }
            // True only when some Status text equals "Installed" exactly, including case.
            element.IsInstalled = IsInstalled(status);

            return element;
        }

        /// <summary>
        /// Holds the raw strings that ParseElement pulls out of one InputDevice, before any mapping
        /// or conversion.
        /// </summary>
        internal sealed class ParsedElement
        {
            /// <summary>
            /// Empty strings instead of null send GetMediaType and GetPrinterDevicePrimaryStatus to
            /// their logged default cases. They also make Convert.ToInt32 throw FormatException
            /// instead of returning 0.
            /// </summary>
            public ParsedElement()
            {
                Type = string.Empty;
                PaperId = string.Empty;
                MediaWidth = string.Empty;
                StatusDevice = string.Empty;
                MediaId = string.Empty;
                IsInstalled = false;
            }

            public string Type { get; set; }

            public string PaperId { get; set; }

            public string MediaWidth { get; set; }

            public string StatusDevice { get; set; }

            public string MediaId { get; set; }

            public bool IsInstalled { get; set; }
        }

        /// <summary>
        /// Gets the type of the media.
        /// </summary>
        /// <param name="type">The type received by the SDK.</param>
        /// <param name="paperId">The paper identifier.</param>
        /// <returns>The type received by the SDK converted to the type handle by the PrinterMediaType Enum.</returns>
        public static PrinterMediaType GetMediaType(string type, string paperId)
        {
            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  BEGIN SDK2GetInputDevicesParser.GetMediaType (SDK2).");
            // Unknown is the result for every unmatched type or paperId, including null, because a
            // string switch sends null to default.
            PrinterMediaType media = PrinterMediaType.Unknown;
            switch (type)
            {
                case "Roll":
                    {
                        media = PrinterMediaType.Roll;
                        break;
                    }

                case "Sheet":
                    {
                        // Sheet media splits on the input's id: "MANUAL_FEED" is a single sheet
                        // and "SHEET_TRAY_1" a multisheet tray; any other id stays Unknown and is
                        // logged.
                        switch (paperId)
                        {
                            case "MANUAL_FEED":
                                {
                                    media = PrinterMediaType.Sheet;
                                    break;
                                }

                            case "SHEET_TRAY_1":
                                {
                                    media = PrinterMediaType.Multisheet;
                                    break;
                                }

                            default:
                                {
                                    HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetMediaType: paperId has not been implemented (" + paperId + ")");
                                    break;
                                }
                        }

                        break;
                    }

                case "Multi sheet tray":
                    {
                        // "TRAY1" and "TRAY2" both map to SheetFeeder; the comparison is exact and
                        // case-sensitive.
                        if (paperId == "TRAY1" || paperId == "TRAY2")
                        {
                            media = PrinterMediaType.SheetFeeder;
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetMediaType: paperId has not been implemented (" + paperId + ")");
                        }

                        break;
                    }

                case "Manual":
                    {
                        media = PrinterMediaType.Sheet;
                        break;
                    }

                // Rigid and Unknown are recognised types that map to Unknown without an error log,
                // unlike unlisted types.
                case "Rigid":
                    {
                        media = PrinterMediaType.Unknown;
                        break;
                    }

                case "Unknown":
                    {
                        media = PrinterMediaType.Unknown;
                        break;
                    }

                default:
                    {
                        HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetMediaType: Type has not been implemented (" + type + ")");
                        break;
                    }
            }

            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  END SUCCESSFULLY SDK2GetInputDevicesParser.GetMediaType (SDK2).");
            return media;
        }

        /// <summary>
        /// Gets the printer device primary status.
        /// </summary>
        /// <param name="statusDevice">The status received by the SDK.</param>
        /// <returns>The type received by the SDK converted to the type handle by the PrinterMediaStatus Enum.</returns>
        public static PrinterMediaStatus GetPrinterDevicePrimaryStatus(string statusDevice)
        {
            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  BEGIN SDK2GetInputDevicesParser.GetPrinterDevicePrimaryStatus (SDK2).");
            // None is the mapping for the listed idle, error and not-loaded texts and also the
            // fallback for any unlisted or null text.
            PrinterMediaStatus sdkStatus = PrinterMediaStatus.None;
            switch (statusDevice)
            {
                case "Not initialized":
                case "No media":
                case "Not active":
                case "Error":
                case "Idle":
                case "Installed":
                case "Attached":
                case "Communication error":
                case "Bad length plots":
                case "Bad media movement":
                case "Hardware error":
                case "Out of media":
                case "Incorrectly loaded":
                    sdkStatus = PrinterMediaStatus.None;
                    break;
                // These texts report media as Loaded without the Ready flag.
                case "Printing":
                case "Initializing":
                case "Checking":
                case "Stand by":
                case "Invalid width":
                    sdkStatus = PrinterMediaStatus.Loaded;
                    break;
                case "Ready":
                    // Ready sets two flags with a bitwise OR, so the value contains Loaded as well
                    // as Ready.
                    sdkStatus = PrinterMediaStatus.Loaded | PrinterMediaStatus.Ready;
                    break;
                case "Media length consumed":
                    sdkStatus = PrinterMediaStatus.OutOfPaper;
                    break;
                case "Almost out of media":
                    sdkStatus = PrinterMediaStatus.NearToEnd;
                    break;
                case "Media protected":
                    sdkStatus = PrinterMediaStatus.Protected;
                    break;
                // Matching is exact, so a different case or extra spaces end up here and yield
                // None.
                default:
                    HPDesignjetUtilityLogger.Logger.Error("SDK2GetInputDevicesParser.GetPrinterDevicePrimaryStatus: Status has not been implemented (" + statusDevice + ")");
                    break;
            }
            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  END SUCCESSFULLY SDK2GetInputDevicesParser.GetPrinterDevicePrimaryStatus (SDK2).");
            return sdkStatus;
        }

        /// <summary>
        /// Determines whether [is installed] [the specified status].
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        private static bool IsInstalled(IEnumerable<string> status)
        {
            var isInstalled = false;
            // A null sequence means no StatusList was found and gives false. Otherwise one exact
            // "Installed" entry is enough, e.g. ["Ready", "Installed"] gives true.
            if (status != null && status.Any(item => item == "Installed"))
            {
                isInstalled = true;
            }
            return isInstalled;
        }
    }
}
