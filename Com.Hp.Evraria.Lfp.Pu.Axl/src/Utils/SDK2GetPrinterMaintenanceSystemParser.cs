/*
 * Turns a maintenance-system XML report into a collection of SDK2MaintenanceSupply objects.
 * ParseXml parses the text and requires MaintenanceSystem as the root element. It passes every
 * MaintenanceCartridge, WasteCollector and Airflow element, grouped in that order, to one shared
 * helper. The helper copies the element's name, presence flag, part number, status, capacity and
 * percentage into a new supply. Exceptions of three types are logged rather than thrown, so
 * callers receive an empty or partial collection. GetSupplyType and GetInkStatus are separate
 * lookups that turn the stored name and status strings into SupplyType and InkStatus values.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Parse status's report related to maintenance system
/// </summary>
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    public static class SDK2GetPrinterMaintenanceSystemParser
    {
        /// <summary>
        /// Method of SDK2 to parse status's report related to maintenance system
        /// </summary>
        /// <param name="xmlDoc">report xml</param>
        /// <returns>Collection of status's report</returns>
        
        #region Method
        public static ICollection<SDK2MaintenanceSupply> ParseXml(string xmlDoc)
            {
                HPDesignjetUtilityLogger.Logger.Debug("<****_***>  BEGIN SDK2GetPrinterMaintenanceSystemParser.ParseXml (SDK2).");

                // Created before the try so the caller always gets a collection back: empty on
                // failure, or holding the supplies added before a caught exception.
                ICollection<SDK2MaintenanceSupply> listMaintenanceSupply = new Collection<SDK2MaintenanceSupply>();

                try
                {
                    XDocument resultXml = XDocument.Parse(xmlDoc);

                    // On an XDocument, Elements returns only the root, so this branch runs only
                    // when MaintenanceSystem is the root element. If MaintenanceSystem appears
                    // only deeper in the tree, neither branch runs and an empty collection is
                    // returned. If it is absent everywhere, the exception below is raised.
                    if (resultXml.Elements("MaintenanceSystem").Any())
                    {
                        //MaintenanceSupplies
                        if (resultXml.Descendants("MaintenanceSystem").Elements("MaintenanceCartridges").Elements("MaintenanceCartridge").Any())
                        {
                            // Cartridges are added first, then waste collectors, then airflows, so
                            // the result keeps that grouping order. ToList takes the matches
                            // before the loop starts.
                            foreach (XElement maintenanceSupply in resultXml.Descendants("MaintenanceSystem").Elements("MaintenanceCartridges").Elements("MaintenanceCartridge").ToList())
                            {
                                SDK2MaintenanceSupply mSupply = GetPrinterMaintenanceSuppliesStatusFromXml(maintenanceSupply);
                                listMaintenanceSupply.Add(mSupply);
                            }
                        }

                        //InkCollectionUnit
                        if (resultXml.Descendants("MaintenanceSystem").Elements("WasteCollectors").Elements("WasteCollector").Any())
                        {
                            foreach (XElement maintenanceSupply in resultXml.Descendants("MaintenanceSystem").Elements("WasteCollectors").Elements("WasteCollector").ToList())
                            {
                                SDK2MaintenanceSupply mSupply = GetPrinterMaintenanceSuppliesStatusFromXml(maintenanceSupply);
                                listMaintenanceSupply.Add(mSupply);
                            }
                        }

                        //AirflowKit
                        if (resultXml.Descendants("MaintenanceSystem").Elements("Airflows").Elements("Airflow").Any())
                        {
                            foreach (XElement maintenanceSupply in resultXml.Descendants("MaintenanceSystem").Elements("Airflows").Elements("Airflow").ToList())
                            {
                                SDK2MaintenanceSupply mSupply = GetPrinterMaintenanceSuppliesStatusFromXml(maintenanceSupply);
                                listMaintenanceSupply.Add(mSupply);
                            }
                        }
                    }
                    else if (!resultXml.Descendants("MaintenanceSystem").Any())
                    {
                        throw new SDK2XmlParserTagDoesNotExistException("SDK2GetPrinterMaintenanceSystemParser.ParseXml: MaintenanceSystem tag not found.");
                    }
                }
                catch (ArgumentException ex)
                {
                    // A null input makes XDocument.Parse throw ArgumentNullException, and
                    // malformed text throws XmlException; both are logged here and the method
                    // still returns the collection. Other exception types, such as FormatException
                    // from a non-numeric percentage in the helper, are not caught here.
                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + ex.Message); 
                }
                catch (System.Xml.XmlException ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + ex.Message); 
                }
                catch (InvalidOperationException ex)
                {
                    HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + ex.Message); 
                }
                // Reached after any of the three caught exceptions as well as after normal
                // parsing, so this message alone does not show that every supply was read.
                HPDesignjetUtilityLogger.Logger.Debug("<****_***>  END SUCCESSFULLY SDK2GetPrinterMaintenanceSystemParser.ParseXml (SDK2).");

                return listMaintenanceSupply;
            }

        #region Private Methods

          
        /// <summary>
        /// Builds one supply from a MaintenanceCartridge, WasteCollector or Airflow element.
        /// Missing tags are logged at debug level and leave the matching property unset rather than
        /// failing.
        /// </summary>
        private static SDK2MaintenanceSupply GetPrinterMaintenanceSuppliesStatusFromXml(XElement xElement)
        {
            SDK2MaintenanceSupply maintenanceSupply = new SDK2MaintenanceSupply();
            try
            {
                   
                // Stores the element's local name (MaintenanceCartridge, WasteCollector or Airflow
                // when called from ParseXml), which are the strings GetSupplyType maps to a
                // SupplyType.
                maintenanceSupply.Name = xElement.Name.LocalName;
                //is present
                if (xElement.Elements("IsPresent").Any())
                {
                    // Kept as the raw element text, not converted to a bool.
                    maintenanceSupply.IsPresent = xElement.Elements("IsPresent").FirstOrDefault().Value;
                }

                // The check looks at direct Overview children, while the reads below search
                // Descendants and take the first match in document order. Fields are read in
                // sequence, so a later tag overwrites an earlier one: Status replaces
                // MostRelevantStatus, and RemainingPercentage replaces the value derived from
                // LevelPercentage.
                if (xElement.Elements("Overview").Any())
                {
                    //part number
                    if (xElement.Descendants("Overview").Elements("PartNumber").Any())
                        maintenanceSupply.PartNumber = xElement.Descendants("Overview").Elements("PartNumber").FirstOrDefault().Value;
                    else
                        HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: PartNumber tag not found.");

                   

                    //status
                    if (xElement.Descendants("Overview").Elements("MostRelevantStatus").Any())
                        maintenanceSupply.Status = xElement.Descendants("Overview").Elements("MostRelevantStatus").FirstOrDefault().Value;
                    else
                        HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: MostRelevantStatus tag not found.");

                    //status aifrlow
                    if (xElement.Descendants("Overview").Elements("Status").Any())
                        maintenanceSupply.Status = xElement.Descendants("Overview").Elements("Status").FirstOrDefault().Value;
                    else
                        HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: Status tag not found.");

                    //total capacity
                    if (xElement.Descendants("Overview").Elements("Capacity").Any())
                    {
                        // Capacity and its units attribute are kept as strings; units is read only
                        // when a Capacity element exists.
                        maintenanceSupply.Capacity = xElement.Descendants("Overview").Elements("Capacity").FirstOrDefault().Value;
                        if (xElement.Descendants("Overview").Elements("Capacity").Attributes("units").Any())
                            maintenanceSupply.UnitCapacity = xElement.Descendants("Overview").Elements("Capacity").Attributes("units").FirstOrDefault().Value;
                        else
                            HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: Capacity units attribute not found.");
                    }
                    else
                        HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: Capacity tag not found.");


                    //level percentage
                    if (xElement.Descendants("Overview").Elements("LevelPercentage").Any())
                    {
                        string remainingPercentage = xElement.Descendants("Overview").Elements("LevelPercentage").FirstOrDefault().Value;
                        maintenanceSupply.RemainingPercentage = remainingPercentage != "-1"
                                                                    ? 100 - (Convert.ToInt32(Math.Round(Convert.ToDouble(remainingPercentage, CultureInfo.InvariantCulture))))
                                                                    : -1;
                    }
                    else
                        HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: LevelPercentage tag not found.");
                    //remaining percentage for airflow
                    if (xElement.Descendants("Overview").Elements("RemainingPercentage").Any())
                        {
                            string remainingPercentage = xElement.Descendants("Overview").Elements("RemainingPercentage").FirstOrDefault().Value;
                            // Stored as the rounded value without subtraction, e.g. "37.6" gives
                            // 38. The exact text "-1" is again kept as -1.
                            maintenanceSupply.RemainingPercentage = remainingPercentage != "-1"
                                                                        ? (Convert.ToInt32(Math.Round(Convert.ToDouble(remainingPercentage, CultureInfo.InvariantCulture))))
                                                                        : -1;
                        }
                        else
                            HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: RemainingPercentage tag not found.");
                }
                else
                    HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterMaintenanceSystemParser.ParseXml: Overview tag not found.");

            }
            catch (ArgumentException ex)
            {
                // After a caught exception the supply keeps whatever fields were set so far; it is
                // still returned, and ParseXml adds it to the result.
                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + ex.Message);
            }
            catch (System.Xml.XmlException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                HPDesignjetUtilityLogger.Logger.Error("SDK2PrinterAlertStatusXmlParser.ParseXml: " + ex.Message);
            }

            return maintenanceSupply;
        }

        /// <summary>
        /// Maps an element local name, as stored in SDK2MaintenanceSupply.Name, to a SupplyType.
        /// Matching is exact and case-sensitive. Any other value, including null, yields Unknown
        /// without logging.
        /// </summary>
        public static SupplyType GetSupplyType(string supplyType)
        {
            SupplyType result = SupplyType.Unknown;

            switch (supplyType)
            {
                case "MaintenanceCartridge":
                    result = SupplyType.MaintenanceCartridge;
                    break;

                case "WasteCollector":
                    result = SupplyType.InkCollectionUnit;
                    break;

                case "Airflow":
                    result = SupplyType.AirflowKit;
                    break;

            }

            return result;
        }

        /// <summary>
        /// Maps a status string to InkStatus using exact, case-sensitive matching. Life-based
        /// states share the fill-based results: "Almost End Of Life" gives AlmostFull and "End Of
        /// Life" gives Full.
        /// </summary>
        public static InkStatus GetInkStatus(string statusDevice)
        {
            InkStatus isResult = InkStatus.Unknown;
            switch (statusDevice)
            {
                case "Unknown":
                    isResult = InkStatus.Unknown;
                    break;
                case "Ready":
                case "New":
                    isResult = InkStatus.Working;
                    break;
                case "Almost Full":
                case "Almost End Of Life":
                    isResult = InkStatus.AlmostFull;
                    break;
                case "Full":
                case "End Of Life":
                    isResult = InkStatus.Full;
                    break;

                case "Error":
                case "Bad Inserted":
                case "Bad Status":
                case "Unchecked":
                    isResult = InkStatus.Error;
                    break;
                default:
                    // Unlisted values, including null, are logged and the result stays Unknown.
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***>  SDK2GetPrinterMaintenanceSystemParser.GetInkStatus: Device status has not been implemented (" + statusDevice + ")");
                    break;
            }
            return isResult;
        }

     

       
        #endregion Private Methods
        #endregion Method
  
    }

 }
