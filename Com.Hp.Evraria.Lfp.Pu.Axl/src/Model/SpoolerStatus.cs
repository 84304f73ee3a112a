using System;
using System.Runtime.InteropServices;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Model class for Spooler
    /// </summary>
    public static class SpoolerStatus
    {
        /// <summary>
        /// Checks if device is printing.
        /// </summary>
        /// <param name="queueName">Queue Name.</param>
        /// <returns>True if the device queue has jobs, else false.</returns>
        public static bool IsDevicePrintingByQueue(string queueName)           
        {
            // Every failure path (empty name, unknown queue, failed query) reports false, so false
            // means either an idle queue or that the queue could not be read.
            bool printing = false;

            if (string.IsNullOrEmpty(queueName))
            {
                HPDesignjetUtilityLogger.Logger.Warn("Invalid printer name");
                printing = false;
            }
            else
            {
                IntPtr pHandle = IntPtr.Zero;
                // OpenPrinterW returns zero on failure; no handle is obtained then, so nothing
                // must be closed.
                if (OpenPrinter(queueName, ref pHandle) == 0)
                {
                    HPDesignjetUtilityLogger.Logger.Warn("Printer " + queueName + " not found");
                }
                else
                {
                    // Retrieve the PRINTER_INFO_2 structure by calling GetPrinter
                    uint intSize = 0;
                    // The first call passes no buffer so that the spooler writes the required byte
                    // count into intSize; its return value is ignored because it is expected to
                    // fail with insufficient buffer.
                    UnsafeNativeMethods.GetPrinterW(pHandle, 2, IntPtr.Zero, 0, ref intSize);

                    // A size of zero means the query failed outright; the handle is still closed
                    // below.
                    if (intSize > 0)
                    {
                        // Allocate memory and call GetPrinter for real this time
                        IntPtr pPINFO2_j = Marshal.AllocHGlobal((int)intSize);

                        // The structure holds pointers to strings stored after it in the same
                        // block, so the buffer must be the full reported size, not just
                        // sizeof(PRINTER_INFO_2).
                        if (UnsafeNativeMethods.GetPrinterW(pHandle, 2, pPINFO2_j, intSize, ref intSize) != 0)
                        {
                            // PtrToStructure copies the strings out of the buffer, so the struct
                            // stays usable after the block is freed below.
                            PRINTER_INFO_2 pi_ti = (PRINTER_INFO_2)Marshal.PtrToStructure(pPINFO2_j, typeof(PRINTER_INFO_2));

                            // Any queued job counts, including paused or errored ones, so a stuck
                            // job keeps this returning true.
                            if (pi_ti.JobCount != 0)
                            {
                                printing = true;
                            }
                        }

                        // Freed on both success and failure of the second call; an exception from
                        // PtrToStructure would skip this and the ClosePrinter call.
                        Marshal.FreeHGlobal(pPINFO2_j);
                    }

                    // Closed once per successful OpenPrinterW, after the buffer is released.
                    UnsafeNativeMethods.ClosePrinter(pHandle);
                }
            }

            return printing;
        }

        /// <summary>
        /// Opens the queue; where there is no print spooler (not Windows) the queue is not found.
        /// </summary>
        private static int OpenPrinter(string queueName, ref IntPtr handle)
        {
            try
            {
                return UnsafeNativeMethods.OpenPrinterW(queueName, ref handle, IntPtr.Zero);
            }
            catch (DllNotFoundException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Printer info 2
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct PRINTER_INFO_2
        {
            /// <summary>
            /// Server name variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ServerName;

            /// <summary>
            /// Printer name variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string PrinterName;

            /// <summary>
            /// Share name variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ShareName;

            /// <summary>
            /// Port name variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string PortName;

            /// <summary>
            /// Driver name variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string DriverName;

            /// <summary>
            /// Comment variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Comment;

            /// <summary>
            /// Location variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Location;

            /// <summary>
            /// DevMode variable
            /// </summary>
            public IntPtr DevMode;

            /// <summary>
            /// SepFile variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string SepFile;

            /// <summary>
            /// PrintProcessor variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string PrintProcessor;

            /// <summary>
            /// Datatype variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Datatype;

            /// <summary>
            /// Parameters variable
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Parameters;

            /// <summary>
            /// Security Descriptor variable
            /// </summary>
            public IntPtr SecurityDescriptor;

            /// <summary>
            /// Attributes variable
            /// </summary>
            public uint Attributes;

            /// <summary>
            /// Priority variable
            /// </summary>
            public uint Priority;

            /// <summary>
            /// Default Priority variable
            /// </summary>
            public uint DefaultPriority;

            /// <summary>
            /// Start time variable
            /// </summary>
            public uint StartTime;

            /// <summary>
            /// Until time variable
            /// </summary>
            public uint UntilTime;

            /// <summary>
            /// Status variable
            /// </summary>
            public uint Status;

            /// <summary>
            /// Job Count variable
            /// </summary>
            public uint JobCount;

            /// <summary>
            /// Average pages per minute variable
            /// </summary>
            public uint AveragePPM;
        }

        /// <summary>
        /// Class providing marshaling internal methods.
        /// </summary>
        internal static class UnsafeNativeMethods
        {
            /// <summary>
            /// Native method for closing printer channel.
            /// </summary>
            /// <param name="hPrinter">Printer handle</param>
            /// <returns>Close result</returns>
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = false)]
            public static extern int ClosePrinter(IntPtr hPrinter);

            /// <summary>
            /// Native method for opening printer channel.
            /// </summary>
            /// <param name="printerName">printer name</param>
            /// <param name="hPrinter">Printer handle</param>
            /// <param name="defaults">Printer defaults</param>
            /// <returns>Open result</returns>
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern int OpenPrinterW([MarshalAs(UnmanagedType.LPWStr)]string printerName, ref IntPtr hPrinter, IntPtr defaults);

            /// <summary>
            /// Native method for retrieving printer information.
            /// </summary>
            /// <param name="printerHandle">printer handle</param>
            /// <param name="level">level</param>
            /// <param name="data">Data block</param>
            /// <param name="dataSize">Data block size</param>
            /// <param name="neededSize">Needed size</param>
            /// <returns>Non-zero on success</returns>
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern int GetPrinterW(IntPtr printerHandle, uint level, IntPtr data, uint dataSize, ref uint neededSize);
        }
    }
}
