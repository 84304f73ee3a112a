/*
 * Installs and removes printer queues and drivers by running rundll32 printui.dll,PrintUIEntry
 * through RunPrintUI and then checking the outcome with WMI queries through CountInstances.
 * UpdateDriver uses PrintUI's exit code; the other changing methods judge success by querying WMI
 * again after the command (ExistQueue, ExistDriver). The two helpers log errors and turn them into
 * -1 or 0 rather than throwing.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    using System;
    using System.Diagnostics;
    using System.Management;
    using System.ServiceProcess;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    /// <summary>
    /// Installs and removes printer drivers and queues through the Windows spooler (PrintUI and
    /// WMI). Runs only on Windows.
    /// </summary>
    public class PrinterQueueManager
    {
        /// <summary>
        /// Five minutes; a PrintUI call still running after this is reported as -1 and is not
        /// killed.
        /// </summary>
        private const int PrintUITimeoutMilliseconds = 300000;

        /// <summary>
        /// Creates a standard TCP/IP port for the address and a queue on it with the driver from
        /// the .inf file. Returns the queue name when the queue exists afterwards, else null.
        /// </summary>
        public string AddTcpIPPrinter(string address, string queueName, string infPath, string driverName)
        {
            string portName = "IP_" + address;
            try
            {
                using (var portClass = new ManagementClass("Win32_TCPIPPrinterPort"))
                using (var port = portClass.CreateInstance())
                {
                    port["Name"] = portName;
                    port["HostAddress"] = address;
                    // Win32_TCPIPPrinterPort protocol 1 is raw printing, sent here to port 9100
                    // with SNMP off.
                    port["Protocol"] = 1;
                    port["PortNumber"] = 9100;
                    port["SNMPEnabled"] = false;
                    // If creating the port fails, the error is only logged and the queue is still
                    // attempted on that port name.
                    port.Put();
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("PrinterQueueManager:AddTcpIPPrinter() ---> Port " + portName + ": " + ex.Message);
            }

            return this.AddPrinter(queueName, portName, infPath, driverName);
        }

        /// <summary>
        /// Creates a queue that prints to a file (port FILE:). Returns the queue name when the queue
        /// exists afterwards, else null.
        /// </summary>
        public string AddFilePrinter(string queueName, string infPath, string driverName)
        {
            return this.AddPrinter(queueName, "FILE:", infPath, driverName);
        }

        public bool DeleteQueuePrinter(string queueName)
        {
            // /dl deletes the queue named by /n and /q suppresses PrintUI's messages; the result
            // comes from whether the queue is gone, not from the exit code.
            RunPrintUI("/dl /n \"" + queueName + "\" /q");
            return !this.ExistQueue(queueName);
        }

        public bool ExistDriver(string driverName)
        {
            // Win32_PrinterDriver names have the form "name,version,environment", so the LIKE with
            // ",%" matches driver "D" in any version or platform, e.g. "D,3,Windows x64".
            return CountInstances("SELECT Name FROM Win32_PrinterDriver WHERE Name LIKE '" + Escape(driverName) + ",%'") > 0;
        }

        public bool IsDriverInUse(string driverName)
        {
            // Counts queues whose DriverName equals the name exactly.
            return CountInstances("SELECT Name FROM Win32_Printer WHERE DriverName = '" + Escape(driverName) + "'") > 0;
        }

        public bool DeletePrinterDriver(string driverName)
        {
            RunPrintUI("/dd /m \"" + driverName + "\" /q");
            return !this.ExistDriver(driverName);
        }

        /// <summary>
        /// Restarts the spooler, which releases the driver files it holds, and deletes the driver.
        /// </summary>
        public bool DeletePrinterDriverStoppingSpooler(string driverName)
        {
            try
            {
                using (var spooler = new ServiceController("Spooler"))
                {
                    // Each wait lasts at most 30 seconds; if the spooler does not reach the state
                    // in time, WaitForStatus throws, the error is logged and the driver deletion
                    // below still runs.
                    spooler.Stop();
                    spooler.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    spooler.Start();
                    spooler.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("PrinterQueueManager:DeletePrinterDriverStoppingSpooler() ---> " + ex.Message);
            }

            return this.DeletePrinterDriver(driverName);
        }

        /// <summary>
        /// Installs the driver again from the new .inf file, which replaces the installed version.
        /// </summary>
        public bool UpdateDriver(string driverName, string infPath)
        {
            // /ia installs the driver /m from the .inf file /f; exit code 0 means success, while a
            // timeout or a failed start gives -1 and so false.
            return RunPrintUI("/ia /m \"" + driverName + "\" /f \"" + infPath + "\" /q") == 0;
        }

        private string AddPrinter(string queueName, string portName, string infPath, string driverName)
        {
            // A queue that already has this name is kept as it is and reported as success, without
            // checking its port or driver.
            if (!this.ExistQueue(queueName))
            {
                // /if installs a queue: /b names it, /f gives the .inf file, /r the port and /m
                // the driver model.
                RunPrintUI("/if /b \"" + queueName + "\" /f \"" + infPath + "\" /r \"" + portName + "\" /m \"" + driverName + "\" /q");
            }

            return this.ExistQueue(queueName) ? queueName : null;
        }

        private bool ExistQueue(string queueName)
        {
            return CountInstances("SELECT Name FROM Win32_Printer WHERE Name = '" + Escape(queueName) + "'") > 0;
        }

        private static int RunPrintUI(string arguments)
        {
            // CreateNoWindow only takes effect when UseShellExecute is false.
            var startInfo = new ProcessStartInfo("rundll32.exe", "printui.dll,PrintUIEntry " + arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };

            HPDIntegratedInstallerLogger.Logger.Info("PrinterQueueManager:RunPrintUI() ---> " + arguments);
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    if (!process.WaitForExit(PrintUITimeoutMilliseconds))
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("PrinterQueueManager:RunPrintUI() ---> Timed out.");
                        return -1;
                    }

                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("PrinterQueueManager:RunPrintUI() ---> " + ex.Message);
                return -1;
            }
        }

        private static int CountInstances(string query)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection results = searcher.Get())
                {
                    // A WMI error also returns 0, so callers read a failed query the same as "does
                    // not exist".
                    return results.Count;
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("PrinterQueueManager:CountInstances() ---> " + ex.Message);
                return 0;
            }
        }

        private static string Escape(string value)
        {
            // Doubles backslashes and escapes single quotes so the value fits inside a WQL string
            // literal, e.g. a\b becomes a\\b and it's becomes it\'s; null becomes the empty
            // string.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
