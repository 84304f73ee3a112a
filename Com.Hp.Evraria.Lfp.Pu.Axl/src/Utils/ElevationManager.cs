namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Security.Principal;

    /// <summary>
    /// Tells whether the application runs as administrator, and starts it again as administrator.
    /// </summary>
    public static class ElevationManager
    {
        /// <summary>
        /// Tells whether the current user runs the application as administrator.
        /// </summary>
        public static bool IsRunAsAdmin()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Starts the application again as administrator, with the same command line, and closes
        /// this instance. When the user refuses the elevation, this instance goes on.
        /// </summary>
        public static void Elevate()
        {
            string[] arguments = Environment.GetCommandLineArgs();
            ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName)
            {
                Arguments = string.Join(" ", arguments, 1, arguments.Length - 1),
                UseShellExecute = true,
                Verb = "runas"
            };

            try
            {
                Process.Start(start);
            }
            catch (Win32Exception ex)
            {
                HPDesignjetUtilityLogger.Logger.Warn("ElevationManager.Elevate: the application was not started as administrator. " + ex.Message);
                return;
            }

            if (System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }
    }
}
