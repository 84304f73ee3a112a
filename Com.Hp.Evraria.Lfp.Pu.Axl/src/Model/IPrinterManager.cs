using System;
using System.Collections.Generic;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Printer Manager.
    /// </summary>
    public interface IPrinterManager
    {
        /// <summary>
        /// Occurs when new alerts in manager.
        /// </summary>
        event EventHandler<EventArgs> NewAlertsInManager;

        /// <summary>
        /// Gets the collection of current printer devices in the printer manager.
        /// </summary>
        ICollection<DevicePrinter> Printers { get;  }

        /// <summary>
        /// Gets the collection of current device collections in the printer manager.
        /// </summary>
        ICollection<DevicePrinter> Devices { get; }

        /// <summary>
        /// Gets last update (obtained from Fibonacci).
        /// </summary>
        DateTime LastUpdate { get; }

        /// <summary>
        /// Gets or sets a value indicating whether Fibonacci is active.
        /// </summary>
        bool FibonacciActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a CIP anonymous process is active.
        /// </summary>
        bool IsCipAnonymousProcess { get; set; }

        /// <summary>
        /// Updates the current device in the printer manager depending in the mode.
        /// </summary>
        /// <param name="mode">Mode update.</param>
        void DoUpdate(DeviceUpdateMode mode);

        /// <summary>
        /// Discovers printers in the net.
        /// </summary>
        /// <returns>The list of printers in the net.</returns>
        ICollection<DeviceDiscoveryNetInfo> DiscoverPrintersByNet();

        /// <summary>
        /// Launches a printer discovery process to check if a driverless printer is discovered.
        /// </summary>
        /// <param name="printerId">Printer Id.</param>
        /// <returns>Device discovery found. Null if printer not found.</returns>
        DeviceDiscoveryNetInfo DiscoverDriverlessPrinter(string printerId);

        /// <summary>
        /// Adds a driverless printer in the printer manager with the information stored in the device printer object received.
        /// </summary>
        /// <param name="newPrinter">Printer parameter.</param>
        void AddDriverlessPrinter(DevicePrinter newPrinter);

        /// <summary>
        /// Deletes a driverless printer in the printer manager.
        /// </summary>
        /// <param name="printer">Printer parameter.</param>
        void DeleteDriverlessPrinter(DevicePrinter printer);
    }
}
