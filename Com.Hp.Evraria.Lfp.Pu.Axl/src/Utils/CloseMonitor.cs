using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Finds other running instances of the utility by process name and asks them to quit or kills
    /// them; the current process is always skipped.
    /// </summary>
    public static class CloseMonitor
    {
        /// <summary>
        /// Internal helper class for native call
        /// </summary>
        internal static class UnsafeNativeMethods
        {
            /// <summary>
            /// Platform INvoke for PostThreadMessageA
            /// </summary>
            [DllImport("user32", EntryPoint = "PostThreadMessage")]
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "msdn, ff, vs and aspx has been reviewed. It is OK")]
#pragma warning disable 1591 // No comments for DllInport
            public static extern int PostThreadMessageA(int idThread, int msg, IntPtr wordParam, IntPtr longParam);
#pragma warning restore 1591 // No comments for DllInport
        }
        /// <summary>
        /// Function to close the application by kill or asking him to exit
        /// </summary>
        /// <param name="forceKill">Force to kill (forceKill=true) or Post message (forceKill=false)</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Com.Hp.Evraria.Lfp.Pu.Axl.Utils.CloseMonitor+UnsafeNativeMethods.PostThreadMessageA(System.Int32,System.Int32,System.IntPtr,System.IntPtr)", Justification = "The result is not necessary in this case")]
        private static void CloseHPDesignjetUtilityAndMonitor(bool forceKill = false)
        {
            // Scans again while another instance was found, for at most 5 attempts in total across
            // all processes found, so instances still running after that are left alone.
            bool loop = true;
            // i counts down once per other process handled, not once per scan, so several
            // instances found in one scan use up attempts faster.
            int i = 5;
            do
            {
                loop = false;
                // Get HPDesignjet Utility processes
                foreach (Process allp in Process.GetProcessesByName("HPDesignJetUtility"))
                {
                    // Kill them (not kill the process of this code)
                    if (allp.Id != Process.GetCurrentProcess().Id)
                    {
                        if (forceKill)
                        {
                            allp.Kill();
                        }
                        else
                        {
                            // WM_QUIT is posted to every thread because it is not known which
                            // thread runs the message loop; the return value is ignored, and
                            // threads with no message queue just drop it.
                            foreach (ProcessThread thread in allp.Threads)
                            {
                                // 18 is WM_QUIT
                                UnsafeNativeMethods.PostThreadMessageA(thread.Id, 18, IntPtr.Zero, IntPtr.Zero);
                            }
                        }
                        // Only a 2 ms pause before rescanning, so a process that is still shutting
                        // down is likely found again and counted as another attempt.
                        Thread.Sleep(2);
                        loop = true;
                        i--;
                    }
                }
            } while (loop && i > 0);
        }

        /// <summary>
        /// Function to detect whether another HPDesignjet Utility instance is running.
        /// </summary>
        /// <returns>State of HPDesignjet Utility</returns>
        public static bool DetectHPDesignjetUtilityRunning()
        {
            // True as soon as any process with the same name but a different id exists; the result
            // does not depend on how many there are.
            bool stateProcess = false;
            // Get HPDesignjet Utility processes
            foreach (Process allp in Process.GetProcessesByName("HPDesignJetUtility"))
            {
                // Ignore the process of this code
                if (allp.Id != Process.GetCurrentProcess().Id)
                {
                    stateProcess = true;
                }
            }

            return stateProcess;
        }

        /// <summary>
        /// Function to close all application instances
        /// </summary>
        public static void CloseApplicationInstances()
        {
            // Uses the default forceKill=false, so other instances are only asked to quit, never
            // killed, through this entry point.
            CloseHPDesignjetUtilityAndMonitor();
        }
    }
}
