using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IXVEVO.ProactiveServices.Session
{
    /// <summary>
    /// Defines PrinterApi functionality necessary for Automated Support
    /// </summary>
    static class PrinterApi
    {
        #region Constants
        private const string XcvPortFormatConstant = ",XcvPort {0}";
        private const string IPAddressDataConstant = "IPAddress";
        #endregion

        #region Api methods

        /// <summary>
        /// The call to open the printer for xcv commands
        /// MSDN reference: 
        /// http://msdn.microsoft.com/en-us/library/dd183467(VS.85).aspx
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool OpenPrinter(string printer, out IntPtr hPrinter, IntPtr pDefault);
        
        /// <summary>
        /// This call allows you to change the behaviour of the port you're talking to.
        /// MSDN reference: 
        /// http://msdn.microsoft.com/en-us/library/dd145191(VS.85).aspx
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "XcvData", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool XcvData(IntPtr hPrinter, string dataName, IntPtr inputData, Int32 cbInputData, System.Text.StringBuilder outputData, Int32 cbOutputData, ref Int32 cbOutputDataNeeded, ref Int32 status);

        /// <summary>
        /// Closes a handle obtained from OpenPrinter.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "ClosePrinter")]
        private static extern bool ClosePrinter(IntPtr hPrinter);
        #endregion

        #region Module Methods
        /// <summary>
        /// Using the open printer, open xcv comand, and the xcv data command it gets the IP Address from the Port name.
        /// </summary>
        internal static string GetIPByPortName(string portName)
        {
            // The port is opened through the spooler's ",XcvPort name" form so that XcvData can
            // query the port monitor directly, not a printer.
            string printerNameXcvPort = String.Format(XcvPortFormatConstant, portName);
            IntPtr hPrinter = System.IntPtr.Zero;
            string ipAddress = String.Empty;

            // On any failure the result is an empty string, never null. The handle from
            // OpenPrinter is closed after the query.
            if (OpenPrinter(printerNameXcvPort, out hPrinter, System.IntPtr.Zero))
            {
                // The output buffer size is passed as 1024 even though XcvData counts in bytes and
                // this buffer holds 1024 UTF-16 characters. A value longer than the byte limit
                // makes the call fail, and an empty string is returned.
                System.Text.StringBuilder portIpAddress = new System.Text.StringBuilder(1024);
                int bOutputSpaceNeeded = 0;
                int bOutputSpaceOk = 0;
                if (XcvData(hPrinter, IPAddressDataConstant, System.IntPtr.Zero, 0, portIpAddress, 1024, ref bOutputSpaceNeeded, ref bOutputSpaceOk))
                {
                    ipAddress = portIpAddress.ToString();
                }
                ClosePrinter(hPrinter);
            }
            return ipAddress;
        }
        #endregion
    }
}
