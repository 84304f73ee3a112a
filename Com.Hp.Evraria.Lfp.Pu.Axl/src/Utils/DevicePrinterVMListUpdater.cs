#region

using System.Collections.Generic;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

#endregion

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    ///     DevicePrinterVMListUpdater class to manage a list
    /// </summary>
    public class DevicePrinterVMListUpdater : ListUpdater<PrinterVM, DevicePrinter>
    {
        /// <summary>
        ///     Adds an item to list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        public override void Add(ICollection<PrinterVM> list, DevicePrinter item)
        {
            if ((list != null) && (item != null))
            {
                // Each DevicePrinter is wrapped in a new PrinterVM, so the list never holds the
                // DevicePrinter itself.
                list.Add(new PrinterVM(item));
            }
        }

        /// <summary>
        ///     Removes an item from the list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        public override void Remove(ICollection<PrinterVM> list, PrinterVM item)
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
        public override bool ContainsReverse(ICollection<DevicePrinter> list, PrinterVM item)
        {
            // Answers whether any DevicePrinter in the list matches the view model, using the view
            // model's CompareDevice.
            bool result = false;

            if ((list != null) && (item != null))
            {
                foreach (DevicePrinter iterationItem in list)
                {
                    if (item.CompareDevice(iterationItem))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Finds a device
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        /// <returns>true if the item exists in the list, false othewise</returns>
        public override bool FindADevice(ICollection<PrinterVM> list, DevicePrinter item)
        {
            bool result = false;

            if ((list != null) && (item != null))
            {
                // Matching is by model and network connection only, not by the full device
                // comparison used in Contains.
                foreach (PrinterVM iterationItem in list)
                {
                    if (iterationItem.CompareADeviceByModelAndNetworkConnection(item))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }


        /// <summary>
        ///     Finds a device
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="item">An item.</param>
        /// <returns>true if the item exists in the list, false othewise</returns>
        public override bool Contains(ICollection<PrinterVM> list, DevicePrinter item)
        {
            bool result = false;

            if ((list != null) && (item != null))
            {
                foreach (PrinterVM iterationItem in list)
                {
                    if (iterationItem.CompareDevice(item))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Adds the list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="list2">The list2 used to add.</param>
        public override void AddList(ICollection<PrinterVM> list, ICollection<DevicePrinter> list2)
        {
            if ((list != null) && (list2 != null))
            {
                // Wraps each device in a new PrinterVM with no duplicate check.
                foreach (DevicePrinter val in list2)
                {
                    list.Add(new PrinterVM(val));
                }
            }
        }
    }
}
