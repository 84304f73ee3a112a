/*
 * Drives a printer driver component through install, uninstall and upgrade. Each public Run method
 * sets ProcessStatus, raises the progress event through LaunchInstallationProcessEvent, waits,
 * calls a private Start method, then maps its HPDIIProcessError to Complete or Error and raises
 * the event again. Installation creates one print queue through PrinterQueueManager, on a TCP/IP
 * or a file port. Uninstall and upgrade instead walk the subkeys of the product's installed-queues
 * registry key in the 32-bit HKLM view. They act only on entries whose driver type equals this
 * component's Id.
 */
using System;
using System.Collections.Generic;
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    using System.IO;
    using Infrastructure.Application;
    using Infrastructure.Services;
    using Infrastructure.Utilities;
    using Presentation.Enumerators;
    using Model.AppSettings;
    using HPDIIProcessError = Model.Enumerators.HPDIIProcessError;

    /// <summary>
    /// Driver component ViewModel class
    /// </summary>
    public class InstallDriverConfigurationVM : InstallConfigurationBase
    {
        /// <summary>
        /// The retrays time for driver installation
        /// </summary>
        private const int RetrayTimeDriverInstallingStatus = 4;

        /// <summary>
        /// The retrays time for driver uninstallation
        /// </summary>
        private const int RetrayTimeDriverUninstallingStatus = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallDriverConfigurationVM" /> class.
        /// </summary>
        public InstallDriverConfigurationVM()
        {
            // Marks this instance as a driver component for any code that reads IsDriver.
            this.IsDriver = true;
        }

        /// <summary>
        /// Runs the installation.
        /// </summary>
        /// <returns>The operation result</returns>
        public override Model.Enumerators.HPDIIProcessError RunInstall()
        {
            // Stays ErrorGeneric when the run is cancelled, because StartDriversInstallation is
            // then never called.
            var result = HPDIIProcessError.ErrorGeneric;
            
            // Cancellation is checked only once, before any work starts. A cancelled run skips
            // both waits and raises a single event carrying ProcessCancelled.
            if (this.IsCancelled)
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessCancelled;
            }
            else
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessInProgress;

                // Announces ProcessInProgress before the wait, so listeners see the component
                // start before the queue is created.
                this.LaunchInstallationProcessEvent();

                // Waiting for installing driver
                this.WaitForSpecifiedTime(RetrayTimeDriverInstallingStatus);

                // The status below is derived only from this result. Successful gives Complete,
                // and every other value, including ErrorInstallation, gives Error.
                result = this.StartDriversInstallation();

                this.ProcessStatus = result == HPDIIProcessError.Successful ? HPDIICheckProcessStatus.Complete : HPDIICheckProcessStatus.Error;

                this.WaitForSpecifiedTime(RetrayTimeDriverInstallingStatus);
            }

            // Raised on both branches. On the normal path it comes after the second wait and
            // carries Complete or Error. On the cancelled path it carries ProcessCancelled.
            this.LaunchInstallationProcessEvent();

            return result;
        }

        /// <summary>
        /// Uninstall the driver
        /// </summary>
        /// <returns>Uninstall process result</returns>
        public override Model.Enumerators.HPDIIProcessError RunUninstall()
        {
            var result = HPDIIProcessError.ErrorGeneric;

            // Same cancellation rule as RunInstall: the queues and the registry are left untouched
            // and ErrorGeneric is returned.
            if (this.IsCancelled)
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessCancelled;
            }
            else
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessInProgress;

                this.LaunchInstallationProcessEvent();

                // Waiting for uninstalling
                this.WaitForSpecifiedTime(RetrayTimeDriverUninstallingStatus);

                // Walks the registry and removes every matching queue, its driver where possible,
                // and its registry entry.
                result = this.StartDriversUninstallation();

                this.ProcessStatus = result == HPDIIProcessError.Successful ? HPDIICheckProcessStatus.Complete : HPDIICheckProcessStatus.Error;

            // Waiting for uninstalling driver
            this.WaitForSpecifiedTime(RetrayTimeDriverUninstallingStatus);
            }

            // Reports the final ProcessCancelled, Complete or Error status after the trailing
            // wait.
            this.LaunchInstallationProcessEvent();
            return result;
        }

        /// <summary>
        /// Upgrade the driver.
        /// </summary>
        /// <returns>Uninstall process result.</returns>
        public override Model.Enumerators.HPDIIProcessError RunUpgrade()
        {
            var result = HPDIIProcessError.ErrorGeneric;

            // Unlike install and uninstall, upgrade does not check IsCancelled, so it always runs
            // StartDriversUpgrade.
            this.ProcessStatus = HPDIICheckProcessStatus.ProcessInProgress;
            this.LaunchInstallationProcessEvent();
            this.WaitForSpecifiedTime(RetrayTimeDriverInstallingStatus);
            result = this.StartDriversUpgrade();
            this.ProcessStatus = result == HPDIIProcessError.Successful ? HPDIICheckProcessStatus.Complete : HPDIICheckProcessStatus.Error;
            // Here the final event is raised before the trailing wait, not after it as in
            // RunInstall and RunUninstall.
            this.LaunchInstallationProcessEvent();
            this.WaitForSpecifiedTime(RetrayTimeDriverInstallingStatus);

            return result;
        }

        /// <summary>
        /// Remove the QueueName From Registry . Function called from RunUninstall
        /// </summary>
        /// <param name="queuename">Queue Name to delete from Registry</param>
        private static void UnRegisterQueueUnInstalled(string queuename)
        {
            var bolResult = false;
            // Same key path that StartDriversUninstallation enumerates, built from the configured
            // product name.
            var queuesKeyPath = @"SOFTWARE\HP\HP Large Format Installer\Products\" + ConfigManager.ConfigData.Product + @"\Queues Installed";
            // Deletes the subkey named after the queue, with its whole tree, in the 32-bit HKLM
            // view. The caller passes the value read from "Installed Queue Name", not the
            // enumerated subkey name.
            bolResult = HPDesignjetModifyRegistry.DeleteKeyTreeRegister(queuename, queuesKeyPath, HPDesignjetTypeOfRegistryBase.HKLM32);
            // Success and failure are only logged. The method returns nothing, so the uninstall
            // result is not affected by this step.
            if (bolResult)
            {
                HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:UnRegisterQueueUnInstalled() ---> Key: " + queuename + " deleted in key Path: " + queuesKeyPath + " --> Sucessfully");
                return;
            }

            HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:UnRegisterQueueUnInstalled()  ---> ERROR Deleting Key " + queuename + " in key Path: " + queuesKeyPath);
        }

        /// <summary>
        /// Starts the driver installation.
        /// </summary>
        /// <returns>The <see cref="HPDIIProcessError" />.</returns>
        private HPDIIProcessError StartDriversInstallation()
        {
            // Every failure path below overwrites this with ErrorInstallation. Only a non-null
            // queue name from the manager yields Successful.
            var result = HPDIIProcessError.ErrorGeneric;

            HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversInstallation() ---> Start install drivers process.");
            var printerQueueMgr = new PrinterQueueManager();

            if (printerQueueMgr != null)
            {
                // An empty FilePath fails at once, without touching the file system or the queue
                // manager.
                if (!string.IsNullOrEmpty(this.FilePath))
                {
                    // Resolves FilePath against the parent of the entry assembly's folder. For
                    // example, an executable in C:\App\bin with FilePath Drivers\d.inf gives
                    // C:\App\Drivers\d.inf. This runs before the try block, so an exception here
                    // reaches the caller of RunInstall.
                    var pathToApp = Directory.GetParent(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location)).FullName;
                    var installerPath = Path.Combine(pathToApp, this.FilePath);

                    var driverName = this.DriverName;
                    var printerIp = this.Address;

                    // The queue is requested under the driver name itself.
                    var printerQueueName = this.DriverName;

                    try
                    {
                        // A missing installer file gives ErrorInstallation without calling the
                        // queue manager.
                        if (File.Exists(installerPath))
                        {
                            string addedQueueName = null;

                            // Any port type other than TcpIpPort or File leaves addedQueueName
                            // null, which ends in ErrorInstallation below.
                            if (this.PortType == HPDIIPortType.TcpIpPort)
                            {
                                addedQueueName = printerQueueMgr.AddTcpIPPrinter(printerIp, printerQueueName, installerPath, driverName);
                            }
                            else if (this.PortType == HPDIIPortType.File)
                            {
                                addedQueueName = printerQueueMgr.AddFilePrinter(printerQueueName, installerPath, driverName);
                            }

                            // A non-null return is the only success signal from the queue manager.
                            if (addedQueueName != null)
                            {
                                HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversInstallation() ---> The queue " + printerQueueName + " already exists.");
                                result = HPDIIProcessError.Successful;
                                // Stores the name the manager returned, not the requested one, so
                                // later steps use the actual queue name.
                                this.QueueName = addedQueueName;
                            }
                            else
                            {
                                HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversInstallation() ---> The queue doesn't exist.");
                                result = HPDIIProcessError.ErrorInstallation;
                            }
                        }
                        else
                        {
                            result = HPDIIProcessError.ErrorInstallation;
                            HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversInstallation() ---> The file to install the driver is not found.");
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any exception while creating the queue is reduced to ErrorInstallation,
                        // and only its message is logged.
                        result = HPDIIProcessError.ErrorInstallation;
                        HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversInstallation() ---> Error installing drivers.");
                        HPDIntegratedInstallerLogger.Logger.Error(exc.Message);
                    }
                }
                else
                {
                    result = HPDIIProcessError.ErrorInstallation;
                    HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversInstallation() ---> The path is null or empty.");
                }
            }

            return result;
        }

        /// <summary>
        /// Starts the driver uninstallation.
        /// </summary>
        /// <returns>The operation result</returns>
        private HPDIIProcessError StartDriversUninstallation()
        {
            // Only a successful driver deletion sets Successful. If no subkey matches, or every
            // matching driver is missing or in use, the method returns ErrorGeneric.
            var result = HPDIIProcessError.ErrorGeneric;
            HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation() ---> Start uninstall drivers process.");

            var printerQueueMgr = new PrinterQueueManager();
            var queuesKeyPath = @"SOFTWARE\HP\HP Large Format Installer\Products\" + ConfigManager.ConfigData.Product + @"\Queues Installed";

            try
            {
                if (!string.IsNullOrEmpty(queuesKeyPath))
                {
                    // Opened here and closed after the loop. An exception inside the loop jumps to
                    // the catch blocks before that Close call.
                    var queueKeys = HPDesignjetModifyRegistry.GetKeyRegister(queuesKeyPath, HPDesignjetTypeOfRegistryBase.HKLM32);

                    // Each subkey is one installed-queue record holding the queue name, the driver
                    // name and the driver type.
                    foreach (var queueKey in queueKeys.GetSubKeyNames())
                    { 
                        var keyPath = queuesKeyPath + "\\" + queueKey;
                        // All three values are read from the 32-bit registry view and converted
                        // with ToString, so any exception raised while reading them is handled by
                        // the catch blocks below.
                        var queueName = HPDesignjetModifyRegistry.ReadRegisterEntry("Installed Queue Name", keyPath, HPDesignjetTypeOfRegistryBase.HKLM32, Microsoft.Win32.RegistryView.Registry32).ToString();
                        var queueDriverName = HPDesignjetModifyRegistry.ReadRegisterEntry("Installed Queue Driver", keyPath, HPDesignjetTypeOfRegistryBase.HKLM32, Microsoft.Win32.RegistryView.Registry32).ToString();
                        var queueDriverType = HPDesignjetModifyRegistry.ReadRegisterEntry("Installed Queue Driver Type", keyPath, HPDesignjetTypeOfRegistryBase.HKLM32, Microsoft.Win32.RegistryView.Registry32).ToString();
                        // A record is handled only when all three values are non-empty and its
                        // driver type equals this component's Id. Other components' queues are
                        // skipped.
                        if (!string.IsNullOrEmpty(queueName) && !string.IsNullOrEmpty(queueDriverName) && !string.IsNullOrEmpty(queueDriverType) && queueDriverType.Equals(this.Id))
                        {
                            HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation()  ---> Deleting Queue: " + queueName);

                            printerQueueMgr.DeleteQueuePrinter(queueName);

                            // Pauses three seconds after the queue delete, so the in-use check
                            // below runs only after that delay.
                            System.Threading.Thread.Sleep(3000);

                            // The driver is removed only when it exists and no remaining queue
                            // uses it. Otherwise the event is only logged and the result keeps its
                            // previous value.
                            if (printerQueueMgr.ExistDriver(queueDriverName) && !printerQueueMgr.IsDriverInUse(queueDriverName))
                            {
                                HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation()  ---> Deleting driver: " + queueDriverName);
                                bool deleteDriver = printerQueueMgr.DeletePrinterDriver(queueDriverName);

                                if (deleteDriver)
                                {
                                    result = HPDIIProcessError.Successful;
                                    HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation()  ---> Driver: " + queueDriverName + " Uninstalled");
                                }
                                else
                                {
                                    // Second attempt, made only after the plain
                                    // DeletePrinterDriver call returns false.
                                    var deleteDriverSecondTime = printerQueueMgr.DeletePrinterDriverStoppingSpooler(queueDriverName);

                                    if (deleteDriverSecondTime)
                                    {
                                        result = HPDIIProcessError.Successful;
                                        HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation()  ---> Driver: " + queueDriverName + " Uninstalled in the second attempt");
                                    }
                                    else
                                    {
                                        // Each matching record overwrites the result, so the last
                                        // driver deletion attempted decides what the method
                                        // returns.
                                        result = HPDIIProcessError.ErrorGeneric;
                                        HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUninstallation()  --->ERROR  Deleting driver: " + queueDriverName);
                                    }
                                }
                            }
                            else
                            {
                                HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation()  ---> Driver: " + queueName + " IN USE");
                            }

                            // Runs for every matching record, whatever happened to the driver, so
                            // the registry entry is dropped even when the driver stays installed.
                            UnRegisterQueueUnInstalled(queueName);
                        }
                    }

                    queueKeys.Close();

                    HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUninstallation()  ---> END");
                }
                else
                {
                    result = HPDIIProcessError.ErrorGeneric;
                    HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUninstallation() ---> The key path is null or empty.");
                }
            }
            catch (System.InvalidOperationException exc)
            {
                // Both catch blocks behave the same: ErrorGeneric plus a logged message.
                result = HPDIIProcessError.ErrorGeneric;
                HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUninstallation() ---> Error in the software uninstallation process.");
                HPDIntegratedInstallerLogger.Logger.Error(exc.Message);
            }
            catch (Exception exc)
            {
                result = HPDIIProcessError.ErrorGeneric;
                HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUninstallation() ---> Error in the software uninstallation process.");
                HPDIntegratedInstallerLogger.Logger.Error(exc.Message);
            }

            return result;
        }

        /// <summary>
        /// Upgrades the driver.
        /// </summary>
        /// <returns>The operation result</returns>
        private HPDIIProcessError StartDriversUpgrade()
        {
            // Stays ErrorGeneric when no record matches. Otherwise it holds the outcome of the
            // last update attempted.
            var result = HPDIIProcessError.ErrorGeneric;
            HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUpgrade() ---> Start uninstall drivers process.");

            var printerQueueMgr = new PrinterQueueManager();
            var queuesKeyPath = @"SOFTWARE\HP\HP Large Format Installer\Products\" + ConfigManager.ConfigData.Product + @"\Queues Installed";

            try
            {
                if (!string.IsNullOrEmpty(queuesKeyPath))
                {
                    var queueKeys = HPDesignjetModifyRegistry.GetKeyRegister(queuesKeyPath, HPDesignjetTypeOfRegistryBase.HKLM32);
                    // Holds driver names already updated, so a driver shared by several queues is
                    // updated only once.
                    var driversInstalled = new List<string>();

                    foreach (var queueKey in queueKeys.GetSubKeyNames())
                    {
                        // Recomputed for every subkey from the same FilePath. An empty FilePath
                        // makes every record fail the check below without any error being logged.
                        var pathToApp = Directory.GetParent(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location)).FullName;
                        var installerPath = Path.Combine(pathToApp, this.FilePath);

                        var keyPath = queuesKeyPath + "\\" + queueKey;
                        var queueDriverName = HPDesignjetModifyRegistry.ReadRegisterEntry("Installed Queue Driver", keyPath, HPDesignjetTypeOfRegistryBase.HKLM32, Microsoft.Win32.RegistryView.Registry32).ToString();
                        var queueDriverType = HPDesignjetModifyRegistry.ReadRegisterEntry("Installed Queue Driver Type", keyPath, HPDesignjetTypeOfRegistryBase.HKLM32, Microsoft.Win32.RegistryView.Registry32).ToString();

                        // Records missing a driver name or driver type are skipped silently and
                        // leave the result unchanged.
                        if (!string.IsNullOrEmpty(this.FilePath) && !string.IsNullOrEmpty(queueDriverName) && !string.IsNullOrEmpty(queueDriverType) && !string.IsNullOrEmpty(installerPath))
                        {
                            // A name is recorded only after a successful update. For example, if
                            // queues A and B both use driver D and the update for A fails, D is
                            // tried again for B.
                            if (queueDriverType.Equals(this.Id) && !driversInstalled.Contains(queueDriverName))
                            {
                                if (File.Exists(installerPath))
                                {
                                    HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUpgrade()  ---> Upgrading driver: " + queueDriverName);
                                    // Updates the existing driver in place from installerPath;
                                    // queues and registry entries are not changed.
                                    bool upgradeDriver = printerQueueMgr.UpdateDriver(queueDriverName, installerPath);
                                    if (upgradeDriver)
                                    {
                                        driversInstalled.Add(queueDriverName);
                                        // Overwritten on each attempt. For example, a success for
                                        // D1 followed by a failure for D2 returns ErrorGeneric.
                                        result = HPDIIProcessError.Successful;
                                        HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUpgrade()  ---> Driver: " + queueDriverName + " Upgraded");
                                    }
                                    else
                                    {
                                        result = HPDIIProcessError.ErrorGeneric;
                                        HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUpgrade()  --->ERROR  Upgrading driver: " + queueDriverName);
                                    }
                                }
                                else
                                {
                                    result = HPDIIProcessError.ErrorGeneric;
                                    HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUpgrade() ---> The Driver file is not found.");
                                }
                            }
                        }
                       
                    }

                    // The list is local, so this only empties it before the method returns.
                    driversInstalled.Clear();
                    queueKeys.Close();

                    HPDIntegratedInstallerLogger.Logger.Info("InstallDriverConfigurationVM:StartDriversUpgrade()  ---> END");
                }
                else
                {
                    result = HPDIIProcessError.ErrorGeneric;
                    HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUpgrade() ---> The key path is null or empty.");
                }

            }
            catch (System.InvalidOperationException exc)
            {
                result = HPDIIProcessError.ErrorGeneric;
                HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUpgrade() ---> Error in the software upgrade process.");
                HPDIntegratedInstallerLogger.Logger.Error(exc.Message);
            }
            catch (Exception exc)
            {
                result = HPDIIProcessError.ErrorGeneric;
                HPDIntegratedInstallerLogger.Logger.Error("InstallDriverConfigurationVM:StartDriversUpgrade() ---> Error in the software upgrade process.");
                HPDIntegratedInstallerLogger.Logger.Error(exc.Message);
            }

            return result;
        }
    }
}
