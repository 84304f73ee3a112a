using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Discovery base class.
    /// </summary>
    public abstract class DiscoveryBase
    {
        /// <summary>
        /// Discovers printers with SU and GU queues
        /// </summary>
        /// <param name="printerSKUList">Supported printer list</param>
        /// <param name="printerClassDriverList">The printer Id or part number for printers using CDP class driver.</param>
        /// <returns>Printers connected to spooler</returns>
        public abstract ICollection<DevicePrinter> RunQueuesDiscovery(ICollection<PrinterSKUConf> printerSKUList, ICollection<string> printerClassDriverList);

        /// <summary>
        /// Find printer by IP
        /// </summary>
        /// <param name="printerSKUList">Supported printer list</param>
        /// <param name="printerId">printer identificator on PrinterSKUList</param>
        /// <returns>Printers connected to spooler</returns>
        public abstract DeviceDiscoveryNetInfo RunIPDiscovery(ICollection<PrinterSKUConf> printerSKUList, string printerId);

        /// <summary>
        /// Discovers printers connected to network.
        /// </summary>
        /// <param name="printerSupportedList">Supported printer list</param>
        /// <returns>Printers connected to network</returns>
        public abstract ICollection<DeviceDiscoveryNetInfo> RunNetDiscovery(ICollection<PrinterSKUConf> printerSupportedList);

        /// <summary>
        /// Filters the specified device list by filters.
        /// </summary>
        /// <param name="deviceList">The device list.</param>
        /// <param name="modelsToDiscover">The models to filter.</param>
        public static ICollection<DevicePrinter> FilterDevices(ICollection<DevicePrinter> deviceList, ICollection<string> modelsToDiscover)
        {
            // A new collection is always returned, never null; a null device list yields an empty
            // result.
            Collection<DevicePrinter> filteredDevice = new Collection<DevicePrinter>();
            if (deviceList != null)
            {
                HPDesignjetUtilityLogger.Logger.Info("Found Device List:");
                foreach (DevicePrinter device in deviceList)
                {
                    HPDesignjetUtilityLogger.Logger.Info("\t" + device.Model);
                    // A null or empty model list disables filtering, so every device passes;
                    // otherwise the match on Model is exact and case-sensitive, so "Z6" does not
                    // match "z6".
                    if (modelsToDiscover == null || modelsToDiscover.Count == 0 || modelsToDiscover.Contains(device.Model))
                    {
                        filteredDevice.Add(device);
                    }
                }
            }

            // The check skips the second loop entirely when Info logging is off; the loop above
            // logs unconditionally.
            if (HPDesignjetUtilityLogger.Logger.IsInfoEnabled)
            {               
                HPDesignjetUtilityLogger.Logger.Info("Filtered Device List:");
                foreach (DevicePrinter device in filteredDevice)
                {
                    HPDesignjetUtilityLogger.Logger.Info("\t" + device.Model);
                }
            }

            // Order follows the input list, and duplicate devices are kept as they appear.
            return filteredDevice;
        }
    }
}
