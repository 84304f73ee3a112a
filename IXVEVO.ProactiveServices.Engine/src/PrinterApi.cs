using System;
using System.Runtime.InteropServices;
using System.Text;
using IXVEVO.ProactiveServices.DataAdaptors;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// Using the win32 API to access the TCP/IP port
    /// This class provides APIs related to the print spool
    /// </summary>
    internal static class PrinterApi
    {
        /// <summary>
        /// This constant is used to format the name of print spool's TCP/IP port
        /// </summary>
        private const string XcvPortFormatConstant = @",XcvPort {0}";

        /// <summary>
        /// This constant is used to create the data name when invoking the XcvData function of winspool.drv to get the IP address of a port
        /// </summary>
        private const string IPAddressDataConstant = @"IPAddress";

        /// <summary>
        /// This function has been added by the OEM PR who let RADAR have the ability to query the  property of a print spool TCP/IP port.
        /// </summary>
        /// <param name="printer">The printer name or IP address, depends on by what kind of device the solution was created.</param>
        /// <param name="hPrinter">A Unicode string that contains the name of a print spooler server, print spooler object, or printer object.</param>
        /// <param name="pDefault">Specifies default printer settings using a PRINTER_DEFAULTS structure.</param>
        /// <returns>If the function succeeds, the return value is TRUE. If the function fails, the return value is FALSE.</returns>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string printer, out IntPtr hPrinter, IntPtr pDefault);

        /// <summary>
        /// This function has been added by the OEM PR who let RADAR have the ability to query the  property of a print spool TCP/IP port.
        /// </summary>
        /// <param name="hPrinter">Handle to the xcv port. This handle is returned by the OpenPrinter function.</param>
        /// <param name="pszDataName">Address of a null-terminated string that specifies the data to be retrieved.</param>
        /// <param name="pInputData">Address of a buffer that contains additional data to be passed to the port monitor. This member may be NULL if no input data is required.</param>
        /// <param name="cbInputData">Size, in bytes, of the buffer pointed to by the pInputData parameter.</param>
        /// <param name="pOutputData">Address of a buffer to receive data being requested.</param>
        /// <param name="cbOutputData">Size, in bytes, of the buffer pointed to by pOutputData. The size of the buffer the spooler allocates for the pOutputData array.</param>
        /// <param name="pcbOutputNeeded">Bytes of data required to accommodate the full information set for the pszDataName string.</param>
        /// <param name="pwdStatus">Value indicated whether the call was completed successfully.</param>
        /// <returns>If the function succeed, the return value is TRUE. If the function fails, the return value is FALSE.</returns>
        [DllImport("winspool.drv", EntryPoint = "XcvData", CharSet = CharSet.Unicode)]
        private static extern bool XcvData(IntPtr hPrinter, string dataName, IntPtr inputData, int cbInputData, StringBuilder outputData, int cbOutputData, ref int cbOutputDataNeeded, ref int status);

        /// <summary>
        /// Closes a handle returned by the OpenPrinter function.
        /// </summary>
        /// <param name="hPrinter">Handle to be closed.</param>
        /// <returns>If the function succeeds, the return value is TRUE. If the function fails, the return value is FALSE.</returns>
        [DllImport("winspool.drv", EntryPoint = "ClosePrinter")]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Get IP address by printer name
        /// </summary>
        /// <param name="portName">The name of the printer port.</param>
        /// <returns>The IP address of the printer port if the port is a TCP/IP port; otherwise, an empty string.</returns>
        internal static string GetIPByPortName(string portName)
        {
            // The spooler opens a port monitor object through a name of the form ",XcvPort
            // <port>".
            string portIP = string.Format(XcvPortFormatConstant, portName);
            IntPtr hndl = IntPtr.Zero;
            string ipAddress = string.Empty;

            // On failure the empty string is returned. A handle that is opened is closed before
            // this method returns.
            if (OpenPrinter(portIP, out hndl, IntPtr.Zero) == true)
            {
                // The buffer holds 1024 characters, while XcvData is given 1024 as a byte count,
                // so at most 512 Unicode characters are accepted.
                StringBuilder buffer = new StringBuilder(1024);
                int cbOutBufferNeeded = 0;
                int status = 0;

                // Asks the port monitor for the port's IPAddress value; for a non-TCP/IP port the
                // call fails and the result stays empty.
                if (XcvData(hndl, IPAddressDataConstant, IntPtr.Zero, 0, buffer, 1024, ref cbOutBufferNeeded, ref status) == true)
                {
                    // The value may be a host name rather than a numeric address; the caller
                    // resolves it.
                    ipAddress = buffer.ToString();
                }

                ClosePrinter(hndl);
            }
            return ipAddress;
        }
    }
}
