/*
 * Answers a device query by returning an LEDM tree read from a matching host-IO printer.
 * GetDataQueryTree checks the device, the query type and the printer manager in turn, logging and
 * returning null at the first failure. It then uses FindHostIODevice to match the device Id
 * against each managed printer's unique id, and asks that printer for the tree at the given or
 * default location.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using System;
using System.Linq;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    public static class RadarImplementEvents
    {
        /// <summary>
        /// Used only when the caller passes a null location; an empty string is kept as given.
        /// </summary>
        private const string LOCATION = "/DevMgmt/ProductLogsDyn.xml";

        public static string GetDataQueryTree(BELNERELDeviceQueryType type, string location, BELNERELDevice device, IPrinterManager printerManager)
        {
            string result = null;

            HPDesignjetUtilityLogger.Logger.Info("DeviceQuery from BELNEREL");

            if (null == location) location = LOCATION;

            if (null == device)
            {
                HPDesignjetUtilityLogger.Logger.Error("DeviceQuery: Null device from Radar");
            }
            else if (type != BELNERELDeviceQueryType.LEDM)
            {
                HPDesignjetUtilityLogger.Logger.Error("DeviceQuery: Invalid DeviceQueryType from Radar (Not LEDM)");
            }
            else if (null == printerManager)
            {
                HPDesignjetUtilityLogger.Logger.Error("DeviceQuery: Invalid state - PrinterManager is null");
            }
            else
            {
                DevicePrinterHostIO device_ = FindHostIODevice(device, printerManager);

                if (null == device_)
                {
                    HPDesignjetUtilityLogger.Logger.Error("DeviceQuery: Device not found or invalid");
                }
                else
                {
                    result = device_.GetLEDMTree(location);
                }
            }

            return result;
        }

        private static DevicePrinterHostIO FindHostIODevice(BELNERELDevice device, IPrinterManager manager)
        {
            DevicePrinterHostIO result = null;

            foreach (DevicePrinter printer in manager.Devices)
            {
                // The comparison ignores case, and the first match ends the search.
                if (String.Compare(printer.GetUniqueId(), device.Id, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    HPDesignjetUtilityLogger.Logger.Info("DeviceQuery: HostIO device found");

                    // A matching printer that is not a host-IO device gives null here, which the
                    // caller logs as not found.
                    result = printer as DevicePrinterHostIO;

                    break;
                }
            }

            return result;
        }
    }
}
