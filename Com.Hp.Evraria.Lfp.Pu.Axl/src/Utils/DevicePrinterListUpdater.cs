#region

using System.Collections.Generic;
using System.Linq;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     DevicePrinterListUpdater class that updates a list
    /// </summary>
    public class DevicePrinterListUpdater : ListUpdater<DevicePrinter, DevicePrinter>
    {
        /// <summary>
        ///     Adds an item to list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        public override void Add(ICollection<DevicePrinter> list, DevicePrinter item)
        {
            // Null lists or items are ignored silently, here and in the other members, instead of
            // throwing.
            if ((list != null) && (item != null))
            {
                list.Add(item);
            }
        }

        /// <summary>
        ///     Removes an item from the list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        public override void Remove(ICollection<DevicePrinter> list, DevicePrinter item)
        {
            if ((list != null) && (item != null))
            {
                list.Remove(item);
            }
        }

        /// <summary>
        ///     Finds the reverse.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        /// <returns>true if the item exists in the list, false othewise</returns>
        public override bool ContainsReverse(ICollection<DevicePrinter> list, DevicePrinter item)
        {
            // For this updater both element types are DevicePrinter, so ContainsReverse and
            // Contains are the same equality check.
            return (list != null) && (item != null) && (list.Contains(item));
        }

        /// <summary>
        ///     Finds a device
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        /// <returns>true if the item exists in the list, false othewise</returns>
        public override bool FindADevice(ICollection<DevicePrinter> list, DevicePrinter item)
        {
            bool result = false;

            if ((list != null) && (item != null))
            {
                // Matches only driverless printers with the same network connection and model, so
                // a driver-installed entry for the same device does not count as found.
                result = list.FirstOrDefault(
                    iterationItem =>
                    iterationItem.IsDriverlessPrinter
                    && iterationItem.NetworkConnection == item.NetworkConnection
                    && iterationItem.Model == item.Model)
                         != null;
            }

            return result;
        }

        /// <summary>
        ///     Finds a device
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        /// <returns>true if the item exists in the list, false othewise</returns>
        public override bool Contains(ICollection<DevicePrinter> list, DevicePrinter item)
        {
            return (list != null) && (item != null) && (list.Contains(item));
        }

        /// <summary>
        ///     Adds the list which type is the same type of the result List.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="list2">The list2 used to add.</param>
        public override void AddList(ICollection<DevicePrinter> list, ICollection<DevicePrinter> list2)
        {
            if ((list != null) && (list2 != null))
            {
                // No duplicate check is made; every item of list2 is appended even if it is
                // already in list.
                foreach (DevicePrinter val in list2)
                {
                    list.Add(val);
                }
            }
        }
    }
}
