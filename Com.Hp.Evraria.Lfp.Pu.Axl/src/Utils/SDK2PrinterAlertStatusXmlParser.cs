/*
 * Turns an SDK alert-status XML string into the application's alert objects. ParseXml reads the
 * FullName, Severity and Name of each Alert element into SDK2AlertStatus records, and GetAlertType
 * derives an alert type from the slash-separated FullName path. GetPrinterAlertsStatusFromXml
 * looks up each (Name, alert type) pair in the static alertId table to get an info key and a
 * detail category. It then calls GetAlertDescription, which takes a part identifier from the same
 * path and translates it through the static alertsDetails table, and passes all of this to
 * AlertsMapping to build the final notification. Both tables are built once, shared by all calls
 * and only read in this code, and alerts whose pair has no table entry are dropped without a log
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// SDK2PrinterAlertStatusXmlParser
    /// </summary>
    public static class SDK2PrinterAlertStatusXmlParser
    {
        /// <summary>
        /// alertId dictionary holds the match between the pair (FullNameElement, AlertTypeElement) and the pair (AlertInfo, AlertDetailValue)
        /// </summary>
#pragma warning disable RCS1213
        [XmlIgnore]
        private static Dictionary<Tuple<string, string>, Tuple<string, AlertDetailValue>>
#pragma warning restore RCS1213
            alertId = new Dictionary<Tuple<string, string>, Tuple<string, AlertDetailValue>>()
            {
                { new Tuple<string, string>("OUT_OF_MEDIA",    "MEDIA"                          ), new Tuple<string, AlertDetailValue>("trayEmpty",                   AlertDetailValue.PaperPath ) },
                { new Tuple<string, string>("JAM",             "MEDIA"                          ), new Tuple<string, AlertDetailValue>("jamInPrinter",                AlertDetailValue.PaperPath ) },
                { new Tuple<string, string>("ALMOST_OUT_OF_MEDIA", "MEDIA"                      ), new Tuple<string, AlertDetailValue>("trayAlmostEmpty",             AlertDetailValue.PaperPath ) },
                { new Tuple<string, string>("OPEN",            "MEDIA"                          ), new Tuple<string, AlertDetailValue>("closeDoorOrCover",            AlertDetailValue.PrinterStatus) },
                { new Tuple<string, string>("FULL",            "OUTPUT"                         ), new Tuple<string, AlertDetailValue>("outputBinFull",               AlertDetailValue.OutputBin ) },
                { new Tuple<string, string>("ERROR",           "OUTPUT"                         ), new Tuple<string, AlertDetailValue>("outputBinFullError",          AlertDetailValue.OutputBin ) },
                { new Tuple<string, string>("COMM_ERROR",      "OUTPUT"                         ), new Tuple<string, AlertDetailValue>("outputBinFullError",          AlertDetailValue.OutputBin ) },
                { new Tuple<string, string>("RESEAT",          "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("NOT_PRESENT",     "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeMissing",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("EMPTY",           "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeEmpty",              AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("ERROR",           "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("WRONG_MODEL",     "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("WRONG_REGION",    "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("EXPIRED",         "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeExpired",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("LOW",             "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeLow",                AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("VERYLOW",         "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeVeryLow",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("ALTERED",         "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeAltered",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("NON_HP",          "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("cartridgeNonHP",              AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("SAFE_STOP",       "CARTRIDGES"                     ), new Tuple<string, AlertDetailValue>("inSafeStopMode",              AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("RESEAT",          "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("NOT_PRESENT",     "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeMissing",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("EMPTY",           "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeEmpty",              AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("ERROR",           "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("WRONG_MODEL",     "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("WRONG_REGION",    "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeFailure",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("EXPIRED",         "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeExpired",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("LOW",             "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeLow",                AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("VERYLOW",         "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeVeryLow",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("ALTERED",         "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeAltered",            AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("NON_HP",          "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("cartridgeNonHP",              AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("SAFE_STOP",       "CARTRIDGE_GROUPS"               ), new Tuple<string, AlertDetailValue>("inSafeStopMode",              AlertDetailValue.InkCartridge) },
                { new Tuple<string, string>("REPLACE",         "PRINTHEADS"                     ), new Tuple<string, AlertDetailValue>("replacePrintHead",            AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("RESEAT",          "PRINTHEADS"                     ), new Tuple<string, AlertDetailValue>("failedPrintHead",             AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("NOT_PRESENT",     "PRINTHEADS"                     ), new Tuple<string, AlertDetailValue>("missingPrintHead",            AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("ERROR",           "PRINTHEADS"                     ), new Tuple<string, AlertDetailValue>("failedPrintHead",             AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("REPLACEMENT_INCOMPLETE", "PRINTHEADS"              ), new Tuple<string, AlertDetailValue>("replaceIncompletePrintHead",  AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("WRONG",           "PRINTHEADS"                     ), new Tuple<string, AlertDetailValue>("failedPrintHead",             AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("ALIGNMENT_CALIBRATION_INCOMPLETE", "PRINTHEADS"    ), new Tuple<string, AlertDetailValue>("performPrintHeadAlignment",   AlertDetailValue.Printhead ) },
                { new Tuple<string, string>("OPEN",            "COVERS"                         ), new Tuple<string, AlertDetailValue>("closeDoorOrCover",            AlertDetailValue.PrinterStatus) },
                { new Tuple<string, string>("JOBS_ON_HOLD_FOR_CONFLICT",    "JOB_MANAGER"       ), new Tuple<string, AlertDetailValue>("jobOnHold",                   AlertDetailValue.Job ) },
                { new Tuple<string, string>("THRESHOLD_ALMOST_REACHED",     "PREVENTIVE_MAINTENANCE_KIT"), new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.MaintenanceKit) },
                { new Tuple<string, string>("THRESHOLD_REACHED",            "PREVENTIVE_MAINTENANCE_KIT"), new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.MaintenanceKit) },
                { new Tuple<string, string>("REPLACEMENT_LEVEL_ALMOST_REACHED", "WASTE_CONTAINER"), new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.InkCollectionUnit) },
                { new Tuple<string, string>("REPLACEMENT_LEVEL_REACHED", "WASTE_CONTAINER"    ), new Tuple<string, AlertDetailValue>("cartridgeEmpty",              AlertDetailValue.InkCollectionUnit) },
                { new Tuple<string, string>("NOT_PRESENT",              "WASTE_CONTAINER"    ), new Tuple<string, AlertDetailValue>("cartridgeMissing",            AlertDetailValue.InkCollectionUnit) },
                { new Tuple<string, string>("REPLACEMENT_LEVEL_ALMOST_REACHED", "PRINTHEAD_CLEANING_KIT"), new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.Cleaner) },
                { new Tuple<string, string>("REPLACEMENT_LEVEL_REACHED", "PRINTHEAD_CLEANING_KIT"), new Tuple<string, AlertDetailValue>("cartridgeEmpty", AlertDetailValue.Cleaner) },
                { new Tuple<string, string>("NOT_PRESENT", "PRINTHEAD_CLEANING_KIT"           ), new Tuple<string, AlertDetailValue>("cartridgeMissing",            AlertDetailValue.Cleaner) },
                { new Tuple<string, string>("REPLACEMENT_LEVEL_ALMOST_REACHED", "AIRFLOWS_KIT"), new Tuple<string, AlertDetailValue>("cartridgeLow", AlertDetailValue.AirflowKit) },
                { new Tuple<string, string>("REPLACEMENT_LEVEL_REACHED", "AIRFLOWS_KIT"       ), new Tuple<string, AlertDetailValue>("cartridgeEmpty",              AlertDetailValue.AirflowKit) },
                { new Tuple<string, string>("NOT_PRESENT", "AIRFLOWS_KIT"                     ), new Tuple<string, AlertDetailValue>("cartridgeMissing",            AlertDetailValue.AirflowKit) },
                { new Tuple<string, string>("REQUIRED", "FW_UPGRADE"                          ), new Tuple<string, AlertDetailValue>("firmwareUpgrade",             AlertDetailValue.Firmware) },
            };

        /// <summary>
        /// alertsDetails dictionary does the matches between the
        /// DetailIDs sent from the SDK and the Detail ID that axl specifies.
        /// </summary>
#pragma warning disable RCS1213
        [XmlIgnore]
        private static Dictionary<string, string>
#pragma warning restore RCS1213
            alertsDetails = new Dictionary<string, string>()
        {
            { "black",         "Black"            }, { "cyan",               "Cyan" }, { "magenta",         "Magenta" },
            { "yellow",        "Yellow"           }, { "matte-black",        "MatteBlack" }, { "photo-black",     "PhotoBlack" },
            { "gray",          "Gray"             }, { "chromatic-red",      "ChromaticRed" }, { "chromatic-green", "ChromaticGreen" },
            { "chromatic-blue", "ChromaticBlue"   }, { "post-treatment",     "GlossEnhancer" }, { "Basket",          "Basket" },
            { "TUR",           "TakeUpReel"       }, { "StackerAccessory", "ExternalStacker"}, { "1",               "leftDoor" },
            { "2",             "rightFrontDoor"   }, { "3",                "frontWindow" }, { "6",               "rollCover" },
            { "7",             "roll1Cover"       }, { "8",                "roll2Cover" }, { "10",              "Stacker" },
            { "13",            "frontDoor"        }, { "14",               "backCover" }, { "15",              "printheadCover" },
            { "16",            "scannerCover"     }, { "17",               "leftInkCover" }, { "18",              "rightInkCover" },
            { "19",            "vTrimmerCover"    }, { "20",               "drawer1" }, { "21",              "drawer2" },
            { "22",            "drawer3"          }, { "23",               "serviceStationDoor" }, { "26",              "inputTray" },
            { "27",            "inputTrayHandle"  }
        };

        /// <summary>
        /// GetPrinterAlertsStatusFromXML
        /// </summary>
        /// <param name="printerConfiguration">printer configuration</param>
        /// <param name="xmlDoc">string of the xml doc</param>
        /// <returns>
        /// List of printer alerts parsed from the alert status xml.
        /// </returns>
        public static object[] GetPrinterAlertsStatusFromXml(PrinterSKUConf printerConfiguration, string xmlDoc)
        {
            // The two lists grow in step: each translated alert adds its notification here and a
            // Model.Alert wrapping the same notification to alertsStatus. They are returned as
            // elements 0 and 1 of the object array, so callers must cast them by position.
            var alertNotifiacionCollection = new List<AlertNotification>();
            var alertsStatus = new List<Model.Alert>();

            // ParseXml logs and swallows malformed input, so a bad document yields an empty list
            // and this method returns two empty lists rather than throwing.
            var status = ParseXml(xmlDoc).ToList();

            foreach (var alert in status)
            {
                // The constructor's severity is overwritten just below. Description carries the
                // raw FullName path, which GetAlertDescription parses later.
                AlertNotification alertInfo = new AlertNotification(string.Empty, Severity.Error);
                alertInfo.Description = alert.FullName;
                alertInfo.Severity = ParseAlertSeverity(alert.Severity);

                // Tuple compares by value, so a freshly built tuple finds the matching alertId
                // entry; for example, Name OUT_OF_MEDIA with type MEDIA gives trayEmpty with
                // PaperPath. An empty alert type from GetAlertType never matches, because no table
                // key has an empty type.
                var keyResult = new Tuple<string, string>(alert.Name, alert.AlertType);

                // Pairs missing from the table skip this assignment. The branches below index
                // alertId with the same key, so they must only be entered when this lookup
                // succeeded.
                if (alertId.ContainsKey(keyResult))
                {
                    alertInfo.Info = alertId[keyResult].Item1;
                }

                if (!string.IsNullOrEmpty(alertInfo.Info))
                {
                    // Out-of-media alerts are kept only when they name no specific part, that is,
                    // when GetAlertDescription returns an empty string. For
                    // /MEDIA/INPUT/OUT_OF_MEDIA the segment before last, INPUT, has no underscore,
                    // so the description is empty and the alert is reported. For
                    // /MEDIA/INPUT/DRAWER_1/OUT_OF_MEDIA the segment DRAWER_1 yields 1, which is
                    // renumbered to 20 and translated to drawer1, so the alert is skipped.
                    if (alertInfo.Info == "trayEmpty" && alertId[keyResult].Item2 == AlertDetailValue.PaperPath)
                    {
                        if (string.Compare(GetAlertDescription(alert.AlertType, alertInfo.Description), string.Empty, StringComparison.CurrentCulture) == 0)
                        {
                            // AlertMappingTranslator receives the (info, category) pair, the part
                            // description, the severity, a string locator from the service locator
                            // and the printer configuration. It may return null, which is logged
                            // below and drops the alert.
                            var news = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(alertInfo.Info, alertId[keyResult].Item2), GetAlertDescription(alert.AlertType, alertInfo.Description), alertInfo.Severity, ServiceLocator.GetService<ILiteralStringLocator>(), printerConfiguration);

                            if (news != null)
                            {
                                alertNotifiacionCollection.Add(news);

                                // Model.Alert keeps the alert type and the part description next
                                // to the translated notification.
                                alertsStatus.Add(new Model.Alert(news, alert.AlertType, GetAlertDescription(alert.AlertType, alertInfo.Description)));
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetPrinterAlertsStatusFromXml: Alert notification is null.");
                            }
                        }
                    }
                    else
                    {
                        // Every other mapped alert is translated whatever its description,
                        // including an empty one.
                        var news = AlertsMapping.Instance.AlertMappingTranslator(new Tuple<string, AlertDetailValue>(alertInfo.Info, alertId[keyResult].Item2), GetAlertDescription(alert.AlertType, alertInfo.Description), alertInfo.Severity, ServiceLocator.GetService<ILiteralStringLocator>(), printerConfiguration);

                        if (news != null)
                        {
                            alertNotifiacionCollection.Add(news);

                            alertsStatus.Add(new Model.Alert(news, alert.AlertType, GetAlertDescription(alert.AlertType, alertInfo.Description)));
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetPrinterAlertsStatusFromXml: Alert notification is null.");
                        }
                    }
                }
            }

            return new object[] { alertNotifiacionCollection, alertsStatus };
        }

        /// <summary>
        /// ParseXml
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <returns>List of alerts parsed from xml doc.</returns>
        public static Collection<SDK2AlertStatus> ParseXml(string xmlDoc)
        {
            // Alerts are added only once FullName, Severity and Name are all found, in document
            // order; an Alert lacking any of them is left out.
            var xDocumentParsed = new Collection<SDK2AlertStatus>();

            try
            {
                // A null string raises ArgumentNullException, which is an ArgumentException, and
                // malformed XML raises XmlException. Both are caught below, leaving the result
                // empty.
                XDocument printerSupplies = XDocument.Parse(xmlDoc);

                int alertCount = 0;
                // A missing AlertCollection or count attribute, or a non-numeric count, falls
                // back to 0.
                if (!int.TryParse(printerSupplies.Descendants("AlertCollection").FirstOrDefault()?.Attribute("count")?.Value, out alertCount))
                {
                    alertCount = 0;
                }

                // Alert elements are gathered from every AlertCollection in the document, while
                // the expected count comes only from the first one.
                if (printerSupplies.Descendants("AlertCollection").Elements("Alert").Any())
                {
                    foreach (XElement alert in printerSupplies.Descendants("AlertCollection").Elements("Alert").ToList())
                    {
                        SDK2AlertStatus oAlert = new SDK2AlertStatus();

                        // Tags are checked in the order FullName, Severity, Name, and only the
                        // first missing one is logged.
                        if (alert.Descendants("FullName").Any())
                        {
                            oAlert.FullName = alert.Elements("FullName").FirstOrDefault().Value;
                            // The alert type comes from the FullName path, not from a tag of its
                            // own. Together with Name it forms the alertId key used by
                            // GetPrinterAlertsStatusFromXml.
                            oAlert.AlertType = GetAlertType(oAlert.FullName);

                            if (alert.Descendants("Severity").Any())
                            {
                                // Severity is kept as raw text here; ParseAlertSeverity converts
                                // it later.
                                oAlert.Severity = alert.Elements("Severity").FirstOrDefault().Value;

                                if (alert.Descendants("Name").Any())
                                {
                                    oAlert.Name = alert.Elements("Name").FirstOrDefault().Value;
                                    xDocumentParsed.Add(oAlert);
                                }
                                else
                                {
                                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: Name tag does not exist.");
                                }
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: Severity tag does not exist.");
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: FullName tag does not exist.");
                        }
                    }
                }

                // This check only logs. A shortfall from dropped alerts, or a count of 0 from a
                // missing attribute while alerts are present, does not change the returned
                // collection.
                if (xDocumentParsed.Count != alertCount)
                {
                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: Missmatch between alert count and actual alerts received.");
                }
            }
            catch (ArgumentException err)
            {
                // Each caught exception is logged and the alerts gathered so far are returned;
                // other exception types reach the caller.
                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + err.Message);
            }
            catch (XmlException err)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + err.Message);
            }
            catch (InvalidOperationException err)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + err.Message);
            }

            return xDocumentParsed;
        }

        /// <summary>
        /// ParseAlertSeverity
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <returns>
        /// Severity
        /// </returns>
        public static Severity ParseAlertSeverity(string severity)
        {
            // Every branch below assigns a value, so this initial Info is always replaced.
            Severity alertSeverity = Severity.Info;

            switch (severity)
            {
                case "Informative":
                    alertSeverity = Severity.Info;
                    break;
                case "Warning":
                    alertSeverity = Severity.Warning;
                    break;
                case "Error":
                    alertSeverity = Severity.Error;
                    break;
                // Unknown is treated like Error but, unlike the default case, is not logged.
                case "Unknown":
                    alertSeverity = Severity.Error;
                    break;
                // Matching is exact, so null, any other text or a different letter case such as
                // warning lands here.
                default:
                    alertSeverity = Severity.Error;
                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseAlertSeverity: Unimplemented value.");
                    break;
            }

            return alertSeverity;
        }

        /// <summary>
        /// GetAlertType
        /// </summary>
        /// <param name="fullDescription">String to parse</param>
        /// <returns>AlertType</returns>
        public static string GetAlertType(string fullDescription)
        {
            // Returns an empty string when the path is null or empty, has fewer than three
            // slash-separated segments, or has a type or sub-type not handled below. An empty type
            // matches no alertId key, so such alerts are dropped later.
            string alertType = string.Empty;

            if (!string.IsNullOrEmpty(fullDescription))
            {
                // Segment 0 is whatever precedes the first slash (empty for a path starting with
                // '/'), so the type is segment 1 and the sub-type is segment 2. For example,
                // /IDS/CARTRIDGES/... gives type IDS and sub-type CARTRIDGES, and CARTRIDGES is
                // returned.
                var splitted = fullDescription.Split('/');
                if (splitted.Length > 2)
                {
                    var type = splitted[1];
                    var subType = splitted[2];

                    switch (type)
                    {
                        case "MEDIA":
                            // Under MEDIA, the OUTPUT sub-type is returned itself so output-bin
                            // alerts use the OUTPUT keys in alertId. JAM, INPUT and single-tray
                            // alerts all collapse to MEDIA.
                            switch (subType)
                            {
                                case "OUTPUT":
                                    alertType = subType;
                                    break;

                                case "JAM":
                                case "INPUT":
                                case "SINGLE_INTRAY_MODE":
                                    alertType = type;
                                    break;

                                default:
                                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetAlertTypeUnimplemented : value (" + subType + ")");
                                    break;
                            }

                            break;

                        case "COVERS":
                        case "JOB_MANAGER":
                            alertType = type;
                            break;

                        case "MAINTENANCE":
                            // Maintenance sub-types are matched by substring, so a sub-type such
                            // as WASTE_CONTAINER_1 still yields WASTE_CONTAINER; the first test
                            // that matches, in this order, wins. Anything else returns
                            // MAINTENANCE, which has no alertId entry.
                            if (subType.Contains("WASTE_CONTAINER"))
                            {
                                alertType = "WASTE_CONTAINER";
                            }
                            else if (subType.Contains("PRINTHEAD_CLEANING_KIT"))
                            {
                                alertType = "PRINTHEAD_CLEANING_KIT";
                            }
                            else if (subType.Contains("AIRFLOWS_KIT"))
                            {
                                alertType = "AIRFLOWS_KIT";
                            }
                            else if (subType.Contains("PREVENTIVE_MAINTENANCE_KIT"))
                            {
                                alertType = "PREVENTIVE_MAINTENANCE_KIT";
                            }
                            else
                            {
                                alertType = type;
                            }

                            break;

                        case "IDS":
                            if (subType == "CARTRIDGES" || subType == "CARTRIDGE_GROUPS" || subType == "PRINTHEADS")
                            {
                                alertType = subType;
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetAlertType: Unimplemented value (" + subType + ")");
                            }

                            break;

                        case "FIRMWARE":
                            // The firmware sub-type is returned unchanged; only FW_UPGRADE has
                            // alertId entries.
                            alertType = subType;
                            break;

                        default:
                            HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetAlertType: Unimplemented value (" + type + ")");
                            break;
                    }
                }
            }

            return alertType;
        }

        /// <summary>
        /// GetAlertDescription
        /// </summary>
        /// <param name="alertType">Type of the alert.</param>
        /// <param name="fullDescription">The full description.</param>
        /// <returns>
        /// Alert DetailID
        /// </returns>
        public static string GetAlertDescription(string alertType, string fullDescription)
        {
            // Returns the identifier of the affected part, taken from the FullName path. It stays
            // empty when either argument is null or empty, when the path has no slash, or when the
            // shape rules for the type below are not met.
            string description = string.Empty;

            if (!string.IsNullOrEmpty(alertType) && !string.IsNullOrEmpty(fullDescription))
            {
                var splitted = fullDescription.Split('/');
                if (splitted.Length > 1)
                {
                    // Most types read the segment before the last one, split on underscores; with
                    // a single slash that is segment 0. For /COVERS/COVER_3/OPEN this is COVER_3,
                    // split into COVER and 3.
                    var whichOne = splitted[(splitted.Length - 2)].Split('_');
                    string trimmed = string.Empty;

                    switch (alertType)
                    {
                        case "MEDIA":
                        case "PRINTHEADS":
                        case "OUTPUT":
                        case "COVERS":
                            // Requires an underscore in that segment and takes its last token: in
                            // the example above, 3, which alertsDetails turns into frontWindow. A
                            // token preceded by DRAWER is renumbered, so DRAWER_2 gives 21 and
                            // then drawer2. This keeps drawer numbers apart from the cover numbers
                            // 1 to 3 in the same table.
                            if (whichOne.Length > 1)
                            {
                                trimmed = whichOne[whichOne.Length - 1];
                                description = trimmed;

                                if (whichOne[whichOne.Length - 2] == "DRAWER")
                                {
                                    switch (trimmed)
                                    {
                                        case "1":
                                            description = "20";
                                            break;

                                        case "2":
                                            description = "21";
                                            break;

                                        case "3":
                                            description = "22";
                                            break;
                                    }
                                }
                            }

                            break;

                        case "CARTRIDGES":
                            // Cartridge segments need at least three tokens and use the
                            // second-to-last one. For example,
                            // /IDS/CARTRIDGES/CARTRIDGE_cyan_1/LOW gives cyan, which becomes Cyan.
                            if (whichOne.Length > 2)
                            {
                                trimmed = whichOne[whichOne.Length - 2];
                                description = trimmed;
                            }

                            break;

                        case "CARTRIDGE_GROUPS":
                            // Cartridge groups read segment 3 (counting the part before the first
                            // slash as 0) and need at least four segments, then apply the same
                            // second-to-last-token rule. For example,
                            // /IDS/CARTRIDGE_GROUPS/GROUP_black_1/LOW gives black, which becomes
                            // Black.
                            if (splitted.Length > 3)
                            {
                                whichOne = splitted[3].Split('_');
                                if (whichOne.Length > 2)
                                {
                                    trimmed = whichOne[whichOne.Length - 2];
                                    description = trimmed;
                                }
                            }

                            break;

                        case "PREVENTIVE_MAINTENANCE_KIT":
                            // Needs exactly five underscore tokens and keeps the last one. For
                            // example, A_B_C_D_7 gives 7, while a segment with four or six tokens
                            // gives an empty description.
                            if (whichOne.Length == 5)
                            {
                                trimmed = whichOne[whichOne.Length - 1];
                                description = trimmed;
                            }

                            break;

                        case "FW_UPGRADE":
                            // Firmware alerts keep segment 3 whole, without splitting it on
                            // underscores.
                            if (splitted.Length > 3)
                            {
                                description = splitted[3];
                            }

                            break;

                        default:
                            // Types with no case here, such as WASTE_CONTAINER or JOB_MANAGER, are
                            // logged and keep an empty description.
                            HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetAlertDescription: Alert type unimplemented (" + alertType + ")");
                            break;
                    }

                    // Keep just the description for one printhead that is
                    // cartridge details in case of other alert types I use dictionary as variable type
                    if ((alertType != "PRINTHEADS") && alertsDetails.ContainsKey(description))
                    {
                        // The table lookup is case-sensitive and ordinal: black maps to Black,
                        // while BLACK would stay untranslated.
                        description = alertsDetails[description];
                    }
                    else
                    {
                        // Tokens missing from the table, including an empty description, are kept
                        // as they are and logged. PRINTHEADS descriptions are never translated and
                        // also take this logging branch.
                        HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.GetAlertDescription: Alert details ID not found (" + description + ")");
                    }
                }
            }

            return description;
        }
    }
}
