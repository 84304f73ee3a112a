/*
 * Builds PrinterOutputBinStatus entries from an output-devices XML report. For every OutputDevice,
 * the parser reads the id attribute, the Type text and the Status list, and takes
 * MostRelevantStatus or else the first Status. It keeps only devices whose list contains
 * "Installed". Each kept device's type and status strings go through GetOutputDeviceType and
 * GetOutputDeviceStatus, which are exact-text lookup tables that log unmatched values. Argument,
 * XML and invalid-operation exceptions are logged, and the collection built so far is returned.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using System;
using System.Linq;
using System.Xml.Linq;

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    public static class SDK2GetPrinterOutputDevicesParser
    {
        #region Method

        public static ICollection<PrinterOutputBinStatus> GetPrinterOutputDevicesStatusFromXml(string xmlDoc)
        {
            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  BEGIN SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml (SDK2).");

            ICollection<PrinterOutputBinStatus> listOutputDevices = new Collection<PrinterOutputBinStatus>();

            try
            {
                // A null input raises ArgumentNullException and malformed text raises
                // XmlException; both are caught below.
                XDocument resultXml = XDocument.Parse(xmlDoc);

                //OutputDevices
                if (resultXml.Descendants("OutputDevices").Elements("OutputDevice").Any())
                {
                    foreach (XElement outputDevice in resultXml.Descendants("OutputDevices").Elements("OutputDevice").ToList())
                    {
                        PrinterOutputBinStatus printerOutputDevice = new PrinterOutputBinStatus();

                        // Defaults used when a tag is missing. An empty id makes a "Stacker" map
                        // to Basket.
                        string id = string.Empty;
                        string type = string.Empty;
                        string status = string.Empty;
                        // Stays null when there is no StatusList holding Status entries, which
                        // makes IsInstalled return false and drops the device.
                        IEnumerable<string> statusList = null;

                        if (outputDevice.Attributes("id").Any())
                        {
                            id = outputDevice.Attributes("id").FirstOrDefault().Value;
                        }

                        //type outputbin                        
                        if (outputDevice.Elements("Type").Any())
                        {
                            type = outputDevice.Elements("Type").FirstOrDefault().Value;
                        }
                        else
                            HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml: Type tag not found.");

                        //status
                        if (outputDevice.Elements("StatusList").Any() && outputDevice.Elements("StatusList").FirstOrDefault().Elements("Status").Any())
                        {
                            // Select is lazy; the Status values are enumerated again by
                            // FirstOrDefault below and by IsInstalled.
                            statusList = outputDevice.Elements("StatusList").FirstOrDefault().Elements("Status").Select(subItem => subItem.Value);
                            if (outputDevice.Elements("MostRelevantStatus").Any())
                            {
                                status = outputDevice.Elements("MostRelevantStatus").FirstOrDefault().Value;
                            }
                            else
                            {
                                HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml: MostRelevantStatus tag not found.");
                                // Falls back to the first Status entry. For a list of "Installed",
                                // "Ready" this gives "Installed", which GetOutputDeviceStatus maps
                                // to Error.
                                status = statusList.FirstOrDefault();
                            }
                        }
                        else
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("<****FAIL***>  SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml: StatusList tag not found.");
                        }

                        // Only devices whose StatusList has an exact "Installed" entry are added;
                        // type and status are mapped only for those devices.
                        if (IsInstalled(statusList))
                        {
                            printerOutputDevice.TypeOutputBin = GetOutputDeviceType(id, type);
                            printerOutputDevice.Status = GetOutputDeviceStatus(status);
                            listOutputDevices.Add(printerOutputDevice);
                        }
                    }

                }
                else if (!resultXml.Descendants("OutputDevices").Any())
                {
                    throw new SDK2XmlParserTagDoesNotExistException("SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml: OutputDevices tag not found.");
                }

               
            }
            catch (ArgumentException ex)
            {
                // Logged and swallowed; devices added before the failure remain in the returned
                // collection.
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

            // Also reached after a caught exception.
            HPDesignjetUtilityLogger.Logger.Debug("<****_***>  END SUCCESSFULLY SDK2GetPrinterOutputDevicesParser.GetPrinterOutputDevicesStatusFromXml (SDK2).");

            return listOutputDevices;
        }

        /// <summary>
        /// Returns true only when the list is non-null and contains "Installed" exactly
        /// (case-sensitive); a null or empty list gives false.
        /// </summary>
        private static bool IsInstalled(IEnumerable<string> status)
        {
            bool result = false;
            if (status != null && status.Any(sItem => (sItem == "Installed")))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Maps status text to OutputBinStatus using exact, case-sensitive matching. Unmatched text
        /// is logged and returns None; "Offline FOLD" also returns None but without a log entry.
        /// </summary>
        public static OutputBinStatus GetOutputDeviceStatus(string statusDevice)
        {
            OutputBinStatus odResult = OutputBinStatus.None;
            switch (statusDevice)
            {
                case "Not initialized":
                case "No media":
                case "Not active":
                case "Error":
                case "Jammed":
                case "Installed":
                case "Attached":
                case "Communication error":
                case "Internal error":
                case "Pickup required":
                case "Disabled":
                case "Cable disconnected":
                case "Warming up":
                case "Almost out of tabs":
                case "Out of tabs":
                    odResult = OutputBinStatus.Error;
                    break;
                case "Printing":
                case "Ready":
                case "Initializing":
                case "Checking":
                case "Standby":
                case "Almost full of media":
                case "Detected":
                    odResult = OutputBinStatus.Ready;
                    break;
                case "Full of media":
                case "Job waiting printed pages collected":
                case "Collect printed pages":
                    odResult = OutputBinStatus.Full;
                    break;
                case "Open":
                    odResult = OutputBinStatus.Open;
                    break;
                case "Attended":
                    odResult = OutputBinStatus.Attended;
                    break;
                case "Idle":
                    odResult = OutputBinStatus.PaperDetached;
                    break;
                case "Offline FOLD":
                    odResult = OutputBinStatus.None;
                    break;
                case "Upgrading firmware":
                case "Busy":
                    odResult = OutputBinStatus.Closed;
                    break;
                default:
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***>  SDK2GetPrinterOutputDevicesParser.GetOutputDeviceStatus: Device status has not been implemented (" + statusDevice + ")");
                    break;
            }
            return odResult;
        }

        /// <summary>
        /// Maps Type text to OutputBinType. For "Stacker" the id decides the result:
        /// "ACCESSORY_STACKER", compared ignoring case, gives InnerBasket. Any other id, including
        /// an empty one, gives Basket. "Bin" also gives Basket.
        /// </summary>
        public static OutputBinType GetOutputDeviceType(string id, string type)
        {
            OutputBinType ottResult = OutputBinType.Unknown;
            switch (type)
            {
                case "Bin":
                    ottResult = OutputBinType.Basket;
                    break;
                case "Stacker":
                    ottResult = (string.Compare(id, "ACCESSORY_STACKER", StringComparison.OrdinalIgnoreCase) == 0) ? OutputBinType.InnerBasket : OutputBinType.Basket;
                    break;
                case "Take up reel":
                    ottResult = OutputBinType.TakeUpReel;
                    break;
                case "Folder":
                    ottResult = OutputBinType.Folder;
                    break;
                case "Generic accessory":  
                    ottResult = OutputBinType.GenericAccessory;       
                    break;
                case "Unknown":
                    ottResult = OutputBinType.Unknown;
                    break;


                default:
                    // Unlisted type text is logged and the result stays Unknown.
                    HPDesignjetUtilityLogger.Logger.Debug("<****_***>  SDK2GetPrinterOutputDevicesParser.GetOutputDeviceType: Device type has not been implemented (" + type + ")");
                    break;
            }
            return ottResult;
        }
        #endregion Method
    }
}
