/*
 * Drives the install, uninstall and upgrade of a single app, as a view model derived from
 * InstallConfigurationBase. Each public Run method sets ProcessStatus to in progress, raises the
 * installation-process event, pauses, does the work, maps the result to a final status and raises
 * the event again, so listeners see both the start and the end state. Install and upgrade both go
 * through LaunchAppProcess, which resolves FilePath against the folder above the entry assembly's
 * directory, runs that file elevated and waits for its exit code. Uninstall instead finds the
 * app's record by Id under the product's Apps Installed registry key, runs msiexec on the stored
 * product UUID and deletes the record. Every path returns an HPDIIProcessError, which starts as
 * ErrorOnInstallation until a step reports success.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Class to manage installation configuration for one APP
    /// </summary>
    public class InstallAppConfigurationVM : InstallConfigurationBase
    {
        /// <summary>
        /// Retray Time App Installing Status
        /// </summary>
        private const int RetrayTimeAppInstallingStatus = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallAppConfigurationVM" /> class.
        /// </summary>
        public InstallAppConfigurationVM()
            : base()
        {
            // Sets the inherited IsApp flag on every instance, whatever configuration is later
            // assigned.
            this.IsApp = true;
        }

        /// <summary>
        /// Method to Run Install
        /// </summary>
        /// <returns>a <see cref="HPDIIProcessError" /></returns>
        public override HPDIIProcessError RunInstall()
        {
            // Starts as a failure, so a cancelled run returns ErrorOnInstallation even though
            // nothing was attempted.
            HPDIIProcessError resultInstall = HPDIIProcessError.ErrorOnInstallation;

            // Cancellation is checked only once, before any work starts; a cancel raised after
            // this point does not stop the launched installer.
            if (this.IsCancelled)
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessCancelled;
            }
            else
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessInProgress;
                this.LaunchInstallationProcessEvent();
                // Pauses between publishing the in-progress status and starting the work, using
                // the class constant as the argument; the unit is defined by WaitForSpecifiedTime.
                this.WaitForSpecifiedTime(RetrayTimeAppInstallingStatus);
                resultInstall = this.StartAppInstallation();
                // Only NoError maps to ProcessSuccessful; every other error value, including
                // ErrorOnInstallation, becomes ProcessWithErrors.
                this.ProcessStatus = resultInstall == HPDIIProcessError.NoError ? HPDIICheckProcessStatus.ProcessSuccessful : HPDIICheckProcessStatus.ProcessWithErrors;

                this.WaitForSpecifiedTime(RetrayTimeAppInstallingStatus);
            }

            // Raised on both branches, so listeners always receive the final status, either
            // ProcessCancelled or the success or error status set above.
            this.LaunchInstallationProcessEvent();

            return resultInstall;
        }

        /// <summary>
        /// Same sequence as RunInstall, but the work is done by StartAppUninstallation, which
        /// removes the app through msiexec and its registry record.
        /// </summary>
        public override HPDIIProcessError RunUninstall()
        {
            HPDIIProcessError resultInstall = HPDIIProcessError.ErrorOnInstallation;

            if (this.IsCancelled)
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessCancelled;
            }
            else
            {
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessInProgress;
                this.LaunchInstallationProcessEvent();
                this.WaitForSpecifiedTime(RetrayTimeAppInstallingStatus);
                resultInstall = this.StartAppUninstallation();
                this.ProcessStatus = resultInstall == HPDIIProcessError.NoError ? HPDIICheckProcessStatus.ProcessSuccessful : HPDIICheckProcessStatus.ProcessWithErrors;
                this.WaitForSpecifiedTime(RetrayTimeAppInstallingStatus);
            }

            this.LaunchInstallationProcessEvent();

            return resultInstall;
        }

        /// <summary>
        /// Unlike the install and uninstall methods, this has no cancellation branch, and it raises
        /// the final event before the closing pause rather than after it.
        /// </summary>
        public override HPDIIProcessError RunUpgrade()
        {
            HPDIIProcessError resultInstall = HPDIIProcessError.ErrorOnInstallation;
             
                this.ProcessStatus = HPDIICheckProcessStatus.ProcessInProgress;
                this.LaunchInstallationProcessEvent();
                this.WaitForSpecifiedTime(RetrayTimeAppInstallingStatus);
                // Upgrade runs the same file with the same arguments as installation, so the
                // installer itself has to handle an existing version.
                resultInstall = this.StartAppUpgrade();
                this.ProcessStatus = resultInstall == HPDIIProcessError.NoError ? HPDIICheckProcessStatus.ProcessSuccessful : HPDIICheckProcessStatus.ProcessWithErrors;
                this.LaunchInstallationProcessEvent();
                this.WaitForSpecifiedTime(RetrayTimeAppInstallingStatus);

            return resultInstall;
        }

        /// <summary>
        /// Unregister APP uninstalled
        /// </summary>
        /// <param name="appName"><see cref="string" /> APP name</param>
        private static void UnRegisterAppUnInstalled(string appName)
        {
            bool status = false;

            // The path is built from the configured product name, so it matches the key that
            // StartAppUninstallation enumerates.
            string pathAppInstalled = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product
                                      + "\\Apps Installed";
            // Deletes the subkey named after the app, including its subtree; the status is only
            // logged, so callers cannot tell whether the record was removed.
            status = HPDesignjetModifyRegistry.DeleteKeyTreeRegister(appName, pathAppInstalled, HPDesignjetTypeOfRegistryBase.HpSW);

            if (status)
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:UnRegisterAppUnInstalled() ---> Key: " + appName + " deleted in key Path: " + pathAppInstalled + " --> Sucessfully");
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:UnRegisterAppUnInstalled()  ---> ERROR Deleting Key " + appName + " in key Path: " + pathAppInstalled);
            }
        }

        /// <summary>
        /// Method to instal APP
        /// </summary>
        /// <returns>a <see cref="HPDIIProcessError" /></returns>
        private HPDIIProcessError StartAppInstallation()
        {
            HPDIIProcessError resultInstall = HPDIIProcessError.ErrorOnInstallation;

            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppInstallation() ---> Start install App process.");
            // A null or empty FilePath fails at once without trying to launch anything.
            if (!string.IsNullOrEmpty(this.FilePath))
            {
                HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppInstallation() ---> Runing.-->" + this.FilePath);
                resultInstall = this.LaunchAppProcess();
             }
            else
            {
                resultInstall = HPDIIProcessError.ErrorOnInstallation;
                HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:StartAppInstallation() ---> The path is null or empty.");
            }

            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppInstallation() ---> End install App process.");
            return resultInstall;
        }

        /// <summary>
        /// Method to Start APP Uninstallation.
        /// </summary>
        /// <returns>a <see cref="HPDIIProcessError" /></returns>
        private HPDIIProcessError StartAppUninstallation()
        {
            HPDIIProcessError resultInstall = HPDIIProcessError.ErrorOnInstallation;

            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppUninstallation() ---> Start uninstall apps process.");

            // The path is always non-empty because it is a concatenation with constant text, so
            // the else branch below is reached only if this construction changes.
            string appsInstalledkeyPath = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product
                                          + "\\Apps Installed";

            try
            {
                if (!string.IsNullOrEmpty(appsInstalledkeyPath))
                {
                    // The key is read in full and then matched by name; it is closed at the end of
                    // the try. If an exception is thrown before that, the close is skipped.
                    RegistryKey regKey = HPDesignjetModifyRegistry.GetKeyRegister(appsInstalledkeyPath, HPDesignjetTypeOfRegistryBase.HpSW);

                    // Compares each subkey name with Id using exact, case-sensitive string
                    // equality. If no subkey matches, nothing is run and the result stays
                    // ErrorOnInstallation.
                    foreach (string appUuidKey in regKey.GetSubKeyNames())
                    {
                        if (appUuidKey.Equals(this.Id))
                        {
                            string registryPathApp = appsInstalledkeyPath + "\\" + appUuidKey;

                            // Both values are read through the 32-bit registry view. If either
                            // entry is null, ToString throws and the general catch below reports
                            // ErrorOnInstallation.
                            string productId = HPDesignjetModifyRegistry.ReadRegisterEntry("App Product UUID", registryPathApp, HPDesignjetTypeOfRegistryBase.HpSW, RegistryView.Registry32).ToString();
                            string appHpsuPath = HPDesignjetModifyRegistry.ReadRegisterEntry("App Registry Path", registryPathApp, HPDesignjetTypeOfRegistryBase.HpSW, RegistryView.Registry32).ToString();

                            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppUninstallation()  ---> unistalling App: " + appUuidKey);
                            // The App Registry Path is checked in the view that matches the OS
                            // architecture, which differs from the 32-bit view used for the reads
                            // above.
                            RegistryView registryView = ArchitectureOS.Is64Architecture() ? RegistryView.Registry64 : RegistryView.Registry32;
                            Guid productGuid;
                            // msiexec runs only when all three conditions hold: the stored path is
                            // non-empty, that key exists, and the product UUID parses as a Guid.
                            if (!string.IsNullOrEmpty(appHpsuPath) && HPDesignjetModifyRegistry.ExistKeyRegister(appHpsuPath, registryView, HPDesignjetTypeOfRegistryBase.HpSW) && Guid.TryParse(productId, out productGuid))
                            {
                                // Wraps the UUID in braces and double quotes. For example,
                                // productId 01234567-89ab-cdef-0123-456789abcdef gives the
                                // argument string   /x  "{01234567-89ab-cdef-0123-456789abcdef}"
                                // /quiet, meaning uninstall that product code with no UI.
                                string productCode = '"' + "{" + productId + "}" + '"';
                                string command = "  /x  " + productCode + " /quiet";
                                // msiexec is started and waited for; the uninstall result reported
                                // here is NoError only when msiexec exits successfully.
                                Process proc = Process.Start(new ProcessStartInfo("msiexec", command));
                                // The registry record is removed only after msiexec has finished
                                // and reported success.
                                proc.WaitForExit();
                                // Only exit code 0 counts as success here; any other code leaves
                                // the registry record in place so that uninstall can be retried.
                                if (proc.ExitCode == 0)
                                {
                                    UnRegisterAppUnInstalled(appUuidKey);
                                    resultInstall = HPDIIProcessError.NoError;
                                    HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppUninstallation()  --->  " + appUuidKey + "Has been uninstalled");
                                }
                                else
                                {
                                    resultInstall = HPDIIProcessError.ErrorOnInstallation;
                                    HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:StartAppUninstallation()  ---> msiexec failed for " + appUuidKey + " with exit code " + proc.ExitCode);
                                }
                            }
                            else
                            {
                                // When the app's own registry path is missing, the record is
                                // treated as stale and deleted anyway, but the method still
                                // reports ErrorOnInstallation.
                                UnRegisterAppUnInstalled(appUuidKey);
                                resultInstall = HPDIIProcessError.ErrorOnInstallation;
                                HPDIntegratedInstallerLogger.Logger.Warn("InstallAppConfigurationVM:StartAppUninstallation()  ---> The APP Registry Path NOT EXIST:" + appHpsuPath + "  Probably it has been uninstalled manually");
                                HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppUninstallation()  ---> The APP Registry Path:" + appUuidKey + "  has been deleted");
                            }
                        }
                    }

                    // Runs after every matching subkey has been handled, so the result reflects
                    // the last match processed.
                    regKey.Close();
                    HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppUninstallation()  ---> END");
                }
                else
                {
                    resultInstall = HPDIIProcessError.ErrorOnInstallation;
                    HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:StartAppUninstallation() ---> The key path is null or empty.");
                }
            }
            catch (InvalidOperationException exception)
            {
                resultInstall = HPDIIProcessError.ErrorOnInstallation;
                HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:StartAppUnInstallation() ---> Error in the software UnInstallation process.");
                HPDIntegratedInstallerLogger.Logger.Error(exception.Message);
            }
            catch (Exception exception)
            {
                resultInstall = HPDIIProcessError.ErrorOnInstallation;
                HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:StartAppUnInstallation() ---> Error in the software UnInstallation process.");
                HPDIntegratedInstallerLogger.Logger.Error(exception.Message);
            }

            return resultInstall;
        }

        /// <summary>
        /// Start APP when it is required to UPGRADE it
        /// </summary>
        /// <returns>a <see cref="HPDIIProcessError" /></returns>
        private HPDIIProcessError StartAppUpgrade()
        {
            HPDIIProcessError resultInstall = HPDIIProcessError.ErrorOnInstallation;

            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:StartAppUpgrade() ---> Start upgrade apps process.");

            // Same guard as StartAppInstallation; a null or empty FilePath fails before
            // LaunchAppProcess is reached.
            if (!string.IsNullOrEmpty(this.FilePath))
            {
                resultInstall = this.LaunchAppProcess();
            }
            else
            {
                resultInstall = HPDIIProcessError.ErrorOnInstallation;
                HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:StartAppUpgrade() ---> The path is null or empty.");
            }
            return resultInstall;
        }

        /// <summary>
        /// Launch required process to APP instalation
        /// </summary>
        /// <returns>a<see cref="HPDIIProcessError" /></returns>
        private HPDIIProcessError LaunchAppProcess()
        {
            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:LaunchAppProcess() ---> BEGIN");
            HPDIIProcessError resultProcess = HPDIIProcessError.ErrorOnInstallation;

            Process p = null;

            // These two lines run outside the try, so exceptions raised here go to the caller. For
            // example, with the entry assembly at C:\Setup\bin\app.exe the base folder is
            // C:\Setup, and a FilePath of Apps\x.exe gives C:\Setup\Apps\x.exe; a rooted FilePath
            // replaces the base entirely.
            string exeLocation = Directory.GetParent(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)).FullName;
            string appInstallPath = Path.Combine(exeLocation, this.FilePath);
            // Starts as InternalError, so it still maps to ErrorOnInstallation if the process
            // cannot be started and an exception skips the assignment.
            CommandResultCodes retCode = CommandResultCodes.InternalError;
            try
            {
                if (File.Exists(appInstallPath))
                {
                    HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:LaunchAppProcess() --->AppPath Exist");
                    // The exit code is read inside the using block, because Process.ExitCode
                    // throws once the process object has been disposed.
                    using (p = new Process())
                    {
                        p.StartInfo.FileName = appInstallPath;
                        p.StartInfo.Arguments = "/S /v/qn";
                        // Shell execute is needed for the runas verb to request elevation, and it
                        // requires standard output redirection to stay false.
                        p.StartInfo.UseShellExecute = true;
                        p.StartInfo.CreateNoWindow = true;
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        p.StartInfo.RedirectStandardOutput = false;
                        p.StartInfo.Verb = "runas";

                        p.Start();
                        // Blocks the calling thread until the installer exits; there is no
                        // timeout, so a hung installer stalls the whole Run call.
                        p.WaitForExit();

                        // Casts the raw exit code to the enum; any code without a named value
                        // falls to the default case.
                        retCode = (CommandResultCodes)p.ExitCode;
                    }

                    switch (retCode)
                    {
                        // Only the Success value yields NoError; every other exit code is reported
                        // as a failure.
                        case CommandResultCodes.Success:
                        {
                            resultProcess = HPDIIProcessError.NoError;
                            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:LaunchAppProcess() ---> The process has finished correctly.");
                            break;
                        }

                        case CommandResultCodes.InternalError:
                        {
                            resultProcess = HPDIIProcessError.ErrorOnInstallation;
                            HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:LaunchAppProcess() ---> The process has not finished correctly.");
                            break;
                        }

                        // An unrecognised code is logged with its value, and resultProcess keeps
                        // its initial ErrorOnInstallation.
                        default:
                        {
                            HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:LaunchAppProcess() ---> UNKNOWN RESULT -->" + retCode.ToString());
                            break;
                        }
                    }
                }
                else
                {
                    // A missing file is reported as an installation error without starting any
                    // process.
                    resultProcess = HPDIIProcessError.ErrorOnInstallation;
                    HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:LaunchAppProcess() ---> The file is not found.");
                }
            }
            catch (InvalidOperationException exception)
            {
                resultProcess = HPDIIProcessError.ErrorOnInstallation;
                HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:LaunchAppProcess() ---> Error in the software installation or upgrade process.");
                HPDIntegratedInstallerLogger.Logger.Error(exception.Message);
            }
            catch (Exception exception)
            {
                resultProcess = HPDIIProcessError.ErrorOnInstallation;
                HPDIntegratedInstallerLogger.Logger.Error("InstallAppConfigurationVM:LaunchAppProcess() ---> Error in the software installation or upgrade process.");
                HPDIntegratedInstallerLogger.Logger.Error(exception.Message);
            }

            HPDIntegratedInstallerLogger.Logger.Info("InstallAppConfigurationVM:LaunchAppProcess() ---> END");

            return resultProcess;
        }
    }
}
