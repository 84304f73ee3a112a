using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Printing;
using System.Security;
using Com.Hp.Evraria.Lfp.HostIO;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// HostIO: Discovery
    /// </summary>
    public class TrinityDiscovery : DiscoveryBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TrinityDiscovery()
        {
            // Both log attachments run before any discovery method, so HostIO and SDK interop
            // output from the first discovery call is already captured.
            HPDesignjetUtilityLogger.AttachHostIOLogs();
            HPDesignjetUtilityLogger.Logger.Info("TrinityDiscovery:TrinityDiscovery() ---> the hostIO logs has been attached.");
            HPDesignjetUtilityLogger.AttachSdkInteropLogs();
            HPDesignjetUtilityLogger.Logger.Info("TrinityDiscovery:TrinityDiscovery() ---> the SDK Interop logs has been attached.");
        }

        #region TrinityDiscovery methods

        /// <summary>
        /// <para>Check if a Printer is a remote printer.</para>
        /// </summary>
        /// <param name="device"> Printer info Object. </param>
        /// <returns>
        /// <para>true: is a remote printer.</para>
        /// <para>false: is not a remote printer.</para>
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        [CLSCompliant(false)]
        public static bool IsARemotePrinter(DeviceInfo device)
        {
            // Stays false for a null device or one with no RPC address; only an RPC-typed address
            // marks a printer as remote.
            bool isARemotePrinter = false;

            if (device != null)
            {
                foreach (Address address in device.AddressList)
                {
                    if (address.Type == AddressType.RPC)
                    {
                        isARemotePrinter = true;
                        break;
                    }
                }
            }

            return isARemotePrinter;
        }

        /// <summary>
        /// <para>Check if a Printer is a remote printer, and provides the remote address if it is.</para>
        /// </summary>
        /// <param name="device"> Printer info Object. </param>
        /// <param name="remoteAddress"> Remote address. </param>
        /// <returns>
        /// <para>true: is a remote printer.</para>
        /// <para>false: is not a remote printer.</para>
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        [CLSCompliant(false)]
        public static bool IsARemotePrinter(DeviceInfo device, out Address remoteAddress)
        {
            bool isARemotePrinter = false;
            // Left null when no RPC address is found, so callers must check the return value
            // before using remoteAddress.
            Address addr = null;

            if (device != null)
            {
                foreach (Address address in device.AddressList)
                {
                    if (address.Type == AddressType.RPC)
                    {
                        isARemotePrinter = true;
                        // Only the first RPC address is returned even if the device lists several.
                        addr = address;
                        break;
                    }
                }
            }
            remoteAddress = addr;

            return isARemotePrinter;
        }

        /// <summary>
        /// Check in PrintSKUList if there's any printer model driver name matching with that one from device found in driver discovery.
        /// </summary>
        /// <param name="printerSKUList">Trinity supported printer SKU configuration list</param>
        /// <param name="devicePrinter">Device information discovered in filter list</param>
        /// <param name="printerConf">Printer confifuguration (printerSKUList) matching with that one discovered (devicePrinter)</param>
        /// <returns>true: the printer model name was found</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        [CLSCompliant(false)]
        public static bool CheckPrinterSupportedByDriverName(ICollection<PrinterSKUConf> printerSKUList, DeviceInfo devicePrinter, out PrinterSKUConf printerConf)
        {
            bool isModelSupported = false;
            // Assigned up front so the out parameter is null on every path that finds no match.
            printerConf = null;

            if (printerSKUList != null && devicePrinter != null && printerSKUList.Count > 0)
            {
                foreach (PrinterSKUConf printer in printerSKUList)
                {
                    // Exact, case-sensitive comparison of the SKU driver name against the driver
                    // name reported by HostIO.
                    if (printer.SKUDriverName == devicePrinter.Model)
                    {
                        isModelSupported = true;
                        
                        // V3/V4
                        // REM: Design SW can provide us both V3 and V4
                        // Mapping to proper driver type, based on OS version
                        if (printer.Driver == DriverType.V3 || printer.Driver == DriverType.V3XPS)
                        {
                            try
                            {
                                DriverType driver;

                                using (PrintServer ps = new PrintServer())
                                {
                                    using (PrintQueue printQueue = new PrintQueue(ps, devicePrinter.DisplayName))
                                    {
                                        // Version 6.2 and later (Windows 8 onwards) maps an XPS
                                        // queue to V4XPS; older systems map it to V3XPS. A non-XPS
                                        // queue is V3 on both.
                                        if (Environment.OSVersion.Version.Major > 6 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2))
                                        {
                                            driver = ((printQueue.IsXpsDevice) ? DriverType.V4XPS : DriverType.V3);
                                        }
                                        else
                                        {
                                            driver = ((printQueue.IsXpsDevice) ? DriverType.V3XPS : DriverType.V3);
                                        }
                                    }
                                }

                                // Mapping V3/V4 after checking OS (win7 or prior: V3; win8 or later: V4)
                                printer.Driver = driver;

                                HPDesignjetUtilityLogger.Logger.Debug("TrinityDiscovery-CheckPrinterSupportedByDriverName. DriverType = " + printer.Driver);
                            }
                            catch (Exception ex)
                            {
                                // If the queue cannot be opened, the SKU keeps its configured
                                // driver type and the device is still reported as supported.
                                HPDesignjetUtilityLogger.Logger.Error("TrinityDiscovery-CheckPrinterSupportedByDriverName. PrinterQueue " + printer.SKUDriverName + " creation has failed: " + ex.Message);
                            }
                        }

                        printerConf = printer;

                        break;
                    }
                }
            }

            return isModelSupported;
        }

        /// <summary>
        /// Check in PrintSKUList if there's any printer model name matching with modelName parameter .
        /// </summary>
        /// <param name="printerSKUList">Trinity supported printer SKU configuration list</param>
        /// <param name="modelName">Printer Model Name to check in the list</param>
        /// <param name="printerConf">Printer confifuguration (printerSKUList) matching with that one to find</param>
        /// <returns>true: the printer model name was found</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        public static bool CheckPrinterSupportedByModelName(ICollection<PrinterSKUConf> printerSKUList, string modelName, out PrinterSKUConf printerConf)
        {
            bool isModelSupported = false;
            printerConf = null;

            if (printerSKUList != null && modelName != null && printerSKUList.Count > 0)
            {
                foreach (PrinterSKUConf printer in printerSKUList)
                {
                    // Exact, case-sensitive match against the SKU printer name, not the driver
                    // name.
                    if (printer.SKUPrinterName == modelName)
                    {
                        isModelSupported = true;
                        printerConf = printer;
                        break;
                    }
                }
            }

            return isModelSupported;
        }

        /// <summary>
        /// Discovery driver queues (printers) supported by Trinity
        /// </summary>
        /// <param name="printerSKUList">Trinity supported printer SKU configuration list</param>
        /// <param name="printerClassDriverList">Printer Class Driver List to be properly checked</param>
        /// <returns>
        /// <para>supported printer list. It will be null if printerSKUList is null.</para>
        /// <para>When printerSKUList is not null and there is no supported printer, supported printer list will be empty collection.</para>
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        public override ICollection<DevicePrinter> RunQueuesDiscovery(ICollection<PrinterSKUConf> printerSKUList, ICollection<string> printerClassDriverList)
        {
            // Get all the devices found from driver discovery
            DeviceGroupList groupList;
            Collection<DevicePrinter> printerList = new Collection<DevicePrinter>();

            // Driver discovery runs before the null checks, so its cost is paid even when the
            // method then returns null.
            groupList = Discovery.GetDevices(Discovery.DiscoveryProviders.Driver, false);

            if (printerSKUList == null || printerClassDriverList == null)
            {
                // Null means the input was missing; an empty collection means nothing supported
                // was found.
                return null;
            }
            else
            {
                // Iterate all devices
                foreach (DeviceList devList in groupList.Groups)
                {
                    // Iterate all printers found in driver discovery
                    foreach (DeviceInfo devicePrinter in devList.Devices)
                    {
                        // Find any matching driver name (HostIO DeviceInfo.Model) from printerSKUList. If exists, it is found
                        bool isSupportedPrinter = false;

                        PrinterSKUConf printerSKUConf = null;

                        // Check Class driver printer
                        foreach (String printerClassDriverName in printerClassDriverList)
                        {
                            // Substring match, so a class-driver name found anywhere in the model
                            // string counts. The loop does not break, so a later matching
                            // class-driver name can overwrite an earlier result.
                            if (devicePrinter.Model.Contains(printerClassDriverName))
                            {
                                // Assumes the device has at least one address; the first one is
                                // queried over SNMP, then LEDM.
                                String printerName = GetPrinterNameFromGenericDriver(devicePrinter.AddressList[0], "ClassDriver");
                                if (!String.IsNullOrEmpty(printerName))
                                {
                                    // Model is overwritten with the queried product name before
                                    // matching, so later steps see the product name rather than
                                    // the driver name.
                                    devicePrinter.Model = printerName;
                                    isSupportedPrinter = CheckPrinterSupportedByModelName(printerSKUList, devicePrinter.Model, out printerSKUConf);
                                }
                            }
                        }

                        // Use driver name
                        if (!isSupportedPrinter)
                        {
                            // Runs only when the class-driver path did not match, and may replace
                            // printerSKUConf.
                            isSupportedPrinter = CheckPrinterSupportedByDriverName(printerSKUList, devicePrinter, out printerSKUConf);
                        }

                        // Driverless printer
                        if (!isSupportedPrinter)
                        {
                            Address remoteAddress = null;

                            // Check if it is remote printer
                            if (TrinityDiscovery.IsARemotePrinter(devicePrinter, out remoteAddress))
                            {
                                // Shared queues are queried over SNMP only;
                                // GetPrinterNameFromGenericDriver tries LEDM only for
                                // "ClassDriver".
                                String printerName = GetPrinterNameFromGenericDriver(remoteAddress, "Shared");
                                if (!String.IsNullOrEmpty(printerName))
                                {
                                    devicePrinter.Model = printerName;
                                    isSupportedPrinter = CheckPrinterSupportedByModelName(printerSKUList, devicePrinter.Model, out printerSKUConf);
                                }
                            }
                        }

                        // Assumes at least two addresses; the second one is tested to skip queues
                        // that print to the FILE: port.
                        if (isSupportedPrinter && !IsPrinterToFile(devicePrinter.AddressList[1]))
                        {
                            DevicePrinter printer = null;

                            printer = CreateNewDevicePrinter(devicePrinter, printerSKUConf, false);

                            if (printer != null)
                            {
                                printerList.Add(printer);
                            }
                        }
                    }
                }
            }

            return printerList;
        }

        /// <summary>
        /// Check printer address type is Queue
        /// </summary>
        /// <param name="address">printer</param>
        /// <returns>true: printer to file</returns>
        private static bool IsPrinterToFile(Address address)
        {
            bool isIsPrinterToFile = false;
            if (address.Type == AddressType.Queue && address.UID == "port://./FILE:")
            {
                isIsPrinterToFile = true;
            }
            return isIsPrinterToFile;
        }

        /// <summary>
        /// Run networking printer discovery for a printer IP
        /// </summary>
        /// <param name="printerSKUList">printer SKU configuration list</param>
        /// <param name="printerId">printer IP address</param>
        /// <return>
        /// The DeviceDiscoveryNetInfo of a new printer. It will be null if there is no printer found.
        /// </return>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        public override DeviceDiscoveryNetInfo RunIPDiscovery(ICollection<PrinterSKUConf> printerSKUList, string printerId)
        {
            try
            {
                if (printerSKUList == null || printerId == null)
                {
                    return null;
                }
                else
                {
                    DeviceDiscoveryNetInfo info = null;

                    Address address = AddressParser.CreateNewAddress(printerId);
                    DeviceInfo devNet = new DeviceInfo(new Collection<Address>() { address });
                    // Only the first address is used, and it is queried over SNMP.
                    Context context = new Context(devNet.AddressList[0], "SNMPCapPrinter");

                    if (!context.Validate())
                    {
                        HPDesignjetUtilityLogger.Logger.Error("<Adding Driverless Printer> Creating Context in Discovery by IP ");
                    }
                    else
                    {
                        // SNMP discovery configuration
                        context.SetTimeout(3000000L);
                        HPDesignjetUtilityLogger.Logger.Debug("<Adding Driverless Printer> Updating information for: " + printerId + "  --  " + System.DateTime.Now);

                        bool isPrinterFound = false;
                        int retryCount = 0;
                        
                        PrinterInfo pInfo = null;

                        do
                        {
                            HPDesignjetUtilityLogger.Logger.Debug("<Adding Driverless Printer> calling GetPrinterInfo information for " + printerId + "  Retry--->" + retryCount.ToString(CultureInfo.InvariantCulture));
                            pInfo = context.GetPrinterInfo();
                            if (pInfo == null)
                            {
                                // The flag name is inverted: true here means the query failed and
                                // another attempt is needed.
                                isPrinterFound = true;
                                HPDesignjetUtilityLogger.Logger.Error("<Adding Driverless Printer> Unable to retrieve printer information for" + printerId + "  Retry--->" + retryCount.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                #region ### Found at least one valid printer.

                                // Refill 'devNet' with product information (FW version and so on). It is supposed that it was NOT complete in the first step
                                devNet.DisplayName = pInfo.ProductName + "(" + printerId + ")";
                                devNet.FWVersion = pInfo.FWVersion;
                                devNet.Model = pInfo.ProductName;
                                devNet.SerialNumber = pInfo.SerialNumber;
                                devNet.Vendor = pInfo.VendorName;

                                // If no SKU matches the product name, the loop still ends because
                                // the query succeeded, and info stays null.
                                foreach (PrinterSKUConf sku in printerSKUList)
                                {
                                    if (sku.SKUPrinterName == pInfo.ProductName)
                                    {
                                        info = AddressParser.ConfigureConnectionValues(AddressParser.GetPreferentialConnectionAddress(devNet));
                                        
                                        info.DeviceInformation = devNet;
                                        info.ModelToDisplay = devNet.Model;
                                        info.IsDriverlessPrinter = true;
                                        info.PrinterSKUConfiguration = sku;

                                        HPDesignjetUtilityLogger.Logger.Debug("<Adding Driverless Printer> FIND IT!!! Printer information for" + printerId + " --->" + devNet.DisplayName);

                                        break;
                                    }
                                }

                                isPrinterFound = false;
                                #endregion
                            }
                            retryCount++;
                        }
                        while (isPrinterFound && retryCount < 3);

                        if (isPrinterFound && retryCount == 3)
                        {
                            HPDesignjetUtilityLogger.Logger.Error("<Adding Driverless Printer ****FAIL_RETRIES****> getting PrinterInfo for" + printerId + "  Retry--->" + retryCount.ToString(CultureInfo.InvariantCulture));
                        }
                    }

                    return info;
                }
            }
            catch (System.SystemException e)
            {
                HPDesignjetUtilityLogger.Logger.Error("TrinityDiscovery-RunIPDiscovery. Adding Driverless Printer has failed: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Run networking printer discovery, which contains Bonjour and networking discovery methods.
        /// </summary>
        /// <param name="printerSupportedList">printer SKU configuration list</param>
        /// <returns>
        /// <para> the networking discovery infomation. It is null if printerSupportedList is null.</para>
        /// <para> If there is no printer found, it would be an empty collection.</para>
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        public override ICollection<DeviceDiscoveryNetInfo> RunNetDiscovery(ICollection<PrinterSKUConf> printerSupportedList)
        {
            HPDesignjetUtilityLogger.Logger.Debug("<RunNetDiscovery> BEGIN");

            if (printerSupportedList == null)
            {
                HPDesignjetUtilityLogger.Logger.Error("<RunNetDiscovery> printerSupportedList is NULL");

                return null;
            }

            int count = 0;

            int index = 0;

            ICollection<DeviceDiscoveryNetInfo> listOfDrivernetInfo = new Collection<DeviceDiscoveryNetInfo>();

            #region Discovery validation.
            // Runs a second full network discovery only when the first pass yields no supported
            // printer, so there are at most two passes.
            while ((count == 0) && index < 2)
            {
                // Get all the devices found.
                DeviceGroupList groupList;

                groupList = Discovery.GetDevices(Discovery.DiscoveryProviders.Network, false);

                #region Validate printers from discovery
                foreach (DeviceList devList in groupList.Groups)
                {
                    // Iterate all printers found in driver discovery
                    foreach (DeviceInfo device in devList.Devices)
                    {
                        PrinterSKUConf conf = null;

                        // Find any matching model name from supported printer.
                        if (CheckPrinterSupportedByModelName(printerSupportedList, device.Model, out conf))
                        {
                            // Get more information for this device.
                            Address addr = AddressParser.GetPreferentialConnectionAddress(device);

                            DeviceDiscoveryNetInfo info = RunIPDiscovery(printerSupportedList, DevicePrinter.ParsingAddressInfoToNetworkConnection(addr));

                            if (info != null)
                            {
                                listOfDrivernetInfo.Add(info);
                            }
                        }
                    }
                }
                #endregion

                count = listOfDrivernetInfo.Count;

                index++;

                if (count == 0)
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<RunNetDiscovery> Do not find any supported printer in Retry: " + index.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<RunNetDiscovery> has found " + count + "supported printerd in Retry: " + index.ToString(CultureInfo.InvariantCulture));
                }
            }

            HPDesignjetUtilityLogger.Logger.Debug("<RunNetDiscovery> END");

            #endregion Discovery validation.

            return listOfDrivernetInfo;
        }

        /// <summary>
        /// Create a device printer with hostIO or hostIO sdk according to printer SKU configuration
        /// </summary>
        /// <param name="newDevice">device information.</param>
        /// <param name="printer">printer SKU configuration.</param>
        /// <param name="isDriverlessDevice">is driverless device ?</param>
        /// <returns>
        /// New DevicePrinter is returned. Null will be returned if the printer SKU configuration is null.
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        [CLSCompliant(false)]
        public static DevicePrinter CreateNewDevicePrinter(DeviceInfo newDevice, PrinterSKUConf printer, bool isDriverlessDevice)
        {
            DevicePrinter printerNew = null;
            if (printer != null)
            {
                // A color center manager is created only for SKUs that have one; otherwise the
                // printer receives null.
                INorsaVelManager colorCenterManager = printer.SKUWithColorCenter ? new NorsaVelManager() : null;

                #region Create only hostIOSDK printer
                // Only SDK2 gets the SDK implementation; every other communication mode falls back
                // to HostIO.
                if (printer.PrinterCommunicationMode == CommunicationMode.SDK2)
                {
                    printerNew = new DevicePrinterHostSdk(newDevice, printer, colorCenterManager);
                }
                else // HOST IO printer
                {
                    printerNew = new DevicePrinterHostIO(newDevice, printer, colorCenterManager);
                }
                printerNew.IsDriverlessPrinter = isDriverlessDevice;
                #endregion // Printer adding
                
                HPDesignjetUtilityLogger.Logger.Debug("<Adding Driverless Printer> Added a new device printer " + newDevice.Model + " --->" + newDevice.DisplayName);
            }
        
            return printerNew;
        }

        /// <summary>
        /// Retrieve the product name which is matched to driver type from remote printer
        /// The remote printer can find by device option "DESIGNJET_SNMPCapPrinter" or "DESIGNJET_LEDMCapPrinter"
        /// </summary>
        /// <param name="printerAddress">remote address.</param>
        /// <param name="driverType">driver type</param>
        /// <returns>
        /// <para>product name. The "ProductName" in DeviceInfo is product number</para>
        /// <para>The return value will be empty if no remote printer found</para>
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "http://social.msdn.microsoft.com/Forums/en-US/vstscode/thread/421ddb36-c097-45e0-a2b6-deb570dda638/")]
        [SecurityCritical]
        [CLSCompliant(false)]
        public static string GetPrinterNameFromGenericDriver(Address printerAddress, string driverType)
        {
            if (printerAddress == null)
            {
                return null;
            }
            else
            {
                string printerName = string.Empty;

                printerName = GetProductName(new Context(printerAddress, "SNMPCapPrinter"), driverType); 

                // LEDM is tried as a fallback only for class-driver lookups, and only after SNMP
                // returns nothing.
                if (string.IsNullOrEmpty(printerName) && driverType == "ClassDriver")
                {
                    printerName = GetProductName(new Context(printerAddress, "LEDMCapPrinter"), driverType); 
                }
 
                return printerName;
            }
        }
         
        /// <summary>
        /// Driverless has similar method to check product name, so call it through this method instead of duplicate.
        /// </summary>
        /// <param name="ctxt">hostIO Context</param>
        /// <param name="driverType">driver type</param>
        /// <returns>Product name.</returns>
        private static string GetProductName(Context ctxt, string driverType)
        {
            // Null or empty driverType becomes "Unknown", used only in log text.
            string type = string.IsNullOrEmpty(driverType) ? "Unknown" : driverType;
            string productName = string.Empty;

            // On validation failure the method returns an empty string, not null.
            if (!ctxt.Validate())
            {
                HPDesignjetUtilityLogger.Logger.Error("<Solving " + type + " Printer> Creating Context ...... ");
            }
            else
            {
                // SNMP discovery configuration
                ctxt.SetTimeout(3000000L);
                HPDesignjetUtilityLogger.Logger.Debug("<Solving " + type + " Printer> Updating information for: " + type + "  --  " + System.DateTime.Now);

                int retryCount = 0;
                bool isPrinterFound = false;
                PrinterInfo pInfo = null;

                do
                {
                    HPDesignjetUtilityLogger.Logger.Debug("<Solving " + type + " Printer> calling GetPrinterInfo information for " + type + "  Retry--->" + retryCount.ToString(CultureInfo.InvariantCulture));
                    pInfo = ctxt.GetPrinterInfo();
                    if (pInfo == null)
                    {
                        // True means the attempt failed and should be retried, up to three
                        // attempts in all.
                        isPrinterFound = true;
                        HPDesignjetUtilityLogger.Logger.Error("<Solving " + type + " Printer> Unable to retrieve printer information for" + type + "  Retry--->" + retryCount.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        productName = pInfo.ProductName;
                        isPrinterFound = false;
                    }
                    retryCount++;
                }
                while (isPrinterFound && retryCount < 3);

                if (isPrinterFound && retryCount == 3)
                {
                    HPDesignjetUtilityLogger.Logger.Error("<Solving " + type + "Printer ****FAIL_RETRIES****> getting PrinterInfo for" + type + "  Retry--->" + retryCount.ToString(CultureInfo.InvariantCulture));
                }
            }

            return productName;
        }

        #endregion
    }
}
