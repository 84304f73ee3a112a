using System;
using System.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    /// <summary>
    /// The ApplicationStartup class: entry point for the Client Utility with command line arguments.
    /// </summary>
    public static class ApplicationStartup
    {
        /// <summary>
        /// Defines application's entry point.
        /// </summary>
        /// <param name="arguments">String Array containing command line arguments</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "ApplicationInstance mus not be disposed here.")]
        [STAThread]
        public static void Main(string[] arguments)
        {
            // With -delay, startup waits until the running copy has gone, so a restarted utility
            // does not hand its arguments to the old instance that is about to close.
            if (ParameterParser.ParseParameters(arguments).Delay)
            {
                while (CloseMonitor.DetectHPDesignjetUtilityRunning())
                {
                    // Polls every two seconds with no upper bound; if the other copy never exits,
                    // this process never gets past here.
                    Thread.Sleep(2000);
                }
            }
            // The constructor may end the process before Run is reached, for the unregister,
            // close-monitor and orphan-job switches.
            SingleInstanceApplication sia = new SingleInstanceApplication();
            sia.Run(arguments);
        }
    }
}
