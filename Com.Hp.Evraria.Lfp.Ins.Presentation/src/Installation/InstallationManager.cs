/*
 * Runs first installs, maintenance installs, uninstalls and upgrades over a list of driver and app
 * components, and records the results in a machine registry tree. Each Start method attaches
 * OnInstallationProcessStatus to every component before running it. Status events from a component
 * then update its flags, and completion states raise ProcessIsCompletedStatusChanged to
 * subscribers. After a component succeeds, the manager writes a product key holding the installer
 * name, version and path, plus one subkey per driver queue under "Queues Installed" or per app
 * under "Apps Installed". Query methods read that tree and ConfigManager.ConfigData to list
 * installed drivers, map driver names to configuration ids and count components whose configured
 * version is newer.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
  using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
  using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
  using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
  using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
  using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
  using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
  using Microsoft.Win32;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Threading;

  /// <summary>
  /// Installation Manager Class
  /// </summary>
  public sealed class InstallationManager
  {
    /// <summary>
    /// Variable to resolve event about installation complete.
    /// </summary>
    private EventHandler<EventArgs> componentInstallationCompleted;

    /// <summary>
    /// Event definition when the selected install in the screen (Single or Manual) has completed. 
    /// </summary>
    public event EventHandler<EventArgs> ProcessIsCompletedStatusChanged
    {
      // The add accessor subscribes without a lock. It combines the list it read with the new
      // handler and stores the result only if the field still holds that same list. Otherwise it
      // retries with the newer list, so concurrent subscribers are not lost.
      add
      {
        EventHandler<EventArgs> temp = this.componentInstallationCompleted;
        EventHandler<EventArgs> compare;
        do
        {
          compare = temp;
          EventHandler<EventArgs> combined = (EventHandler<EventArgs>)System.Delegate.Combine(compare, value);
          // CompareExchange returns the value the field held before the call. Example: thread A
          // reads list L while thread B stores L+h2. A's exchange then returns L+h2, which differs
          // from compare, so A loops and combines again starting from L+h2.
          temp = Interlocked.CompareExchange(ref this.componentInstallationCompleted, combined, compare);
        }
        while (temp != compare);
      }

      // Same retry loop as add, but it uses Delegate.Remove. Removing a handler that is not in the
      // list leaves the list unchanged, and removing the last handler leaves the field null.
      remove
      {
        EventHandler<EventArgs> temp = this.componentInstallationCompleted;
        EventHandler<EventArgs> compare;
        do
        {
          compare = temp;
          EventHandler<EventArgs> removed = (EventHandler<EventArgs>)System.Delegate.Remove(compare, value);
          temp = Interlocked.CompareExchange(ref this.componentInstallationCompleted, removed, compare);
        }
        while (temp != compare);
      }
    }

    /// <summary>
    /// Wrapper to get driver information between a few of them supported by IXVEVO-DII.
    /// </summary>
    /// <param name="driverId">Driver Id.</param>
    /// <returns>driverId</returns>
    public static OsIdDriver SelectAnyDriverIdFromConfigFile(string driverId)
    {
      // Stays null when the id is absent or duplicated, the driver has no OS entries, or no entry
      // fits this machine. Every caller must check for null.
      OsIdDriver osIdDriver = null;

      try
      {
        // Single throws when no driver has this id and also when several do. Either case is caught
        // below, logged, and null is returned.
        var driver = ConfigManager.ConfigData.DriverList.Single(x => x.Id == driverId);

        if (driver != null)
        {
          if (driver.OSList.Count > 0)
          {
            // Matches the current architecture or "All". Because this uses Single, a driver
            // listing both "x64" and "All" on a 64-bit machine throws and yields null instead of
            // one of the two entries.
            osIdDriver = driver.OSList.Single(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");
          }
        }
      }
      catch (InvalidOperationException)
      {
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:SelectAnyDriverIdFromConfigFile()  ---> This collection is empty.");
      }
      catch (Exception)
      {
        // Any other exception is also logged and swallowed, so this method never throws to its
        // callers.
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:SelectAnyDriverIdFromConfigFile()  ---> We found more than one record matching the criteria.");
      }

      return osIdDriver;
    }

    /// <summary>
    /// Starts the installation process for product.
    /// </summary>
    /// <param name="componentsToInstall">Components to Install List.</param>
    /// <param name="typeOfInstallation">Type of Installation: First Installation, Maintenance Installation.</param>
    /// <returns>
    ///     Code Error HPDIIProcessError Type 
    ///         OK = 1,
    ///       WrongParameters = 7
    /// </returns>
    public HPDIIProcessError StartInstallation(ICollection<InstallConfigurationBase> componentsToInstall, HPDesignjetTypeOfInstallation typeOfInstallation)
    {
      // Changes only when the list is null. Per-component failures are logged and skip
      // registration, but they never alter the returned value.
      HPDIIProcessError result = HPDIIProcessError.OK;
      HPDIIProcessError processResult = HPDIIProcessError.OK;
      // Makes RegisterInstaller run once per call, at the first component that passes the
      // registration check below. In a first install that component is always a driver, because
      // apps run only after a driver succeeds.
      bool isFirstDriver = true;

      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:StartInstallation() ---> Start components to install process.");

      // Despite its name, this becomes true once any driver installs OK. From then on, apps in the
      // list are allowed to run.
      bool cancelInstallationProcess = false;
      if (componentsToInstall == null)
      {
        result = HPDIIProcessError.WrongParameters;
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:StartInstallation() ---> Error in parameters.");
      }
      else
      {
        // List order matters for first installs. Example: [DriverA returns OK, App1] installs
        // App1, but [App1, DriverA returns OK] flags App1 as cancelled and never runs it.
        foreach (InstallConfigurationBase item in componentsToInstall)
        {
          // Attached before the run so status events raised during RunInstall reach
          // OnInstallationProcessStatus. Each Start call adds the handler again.
          item.InstallationProcessStatusChanged += this.OnInstallationProcessStatus;

          switch (typeOfInstallation)
          {
            case HPDesignjetTypeOfInstallation.FirstInstallation:
              // Drivers always run, while an app runs only after some earlier driver succeeded.
              if (item.IsDriver || (item.IsApp && cancelInstallationProcess))
              {
                processResult = item.RunInstall();
              }

              // A driver that succeeds opens the way for every app that follows it in the list.
              if (item.IsDriver && processResult == HPDIIProcessError.OK)
              {
                cancelInstallationProcess = true;
              }
              else if (item.IsApp && !cancelInstallationProcess)
              {
                // An app met before any driver success is marked so the registration block below
                // skips it.
                item.IsCanceledByInstallation = true;
              }
              else
              {
                HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:StartInstallation() ---> The installation of the driver " + item.Title + " has failed.");
              }

              // Registration needs the latest RunInstall to return OK and the component to be
              // unflagged.
              if (processResult == HPDIIProcessError.OK && (!item.IsCanceledByInstallation))
              {
                if (isFirstDriver)
                {
                  RegisterInstaller();
                  isFirstDriver = false;
                }

                if (item.IsDriver)
                {
                  RegisterDriversInstalled(item);
                }
                else if (item.IsApp)
                {
                  // Any app reaching this point was run after a driver success, so this check
                  // holds whenever it is evaluated.
                  if (cancelInstallationProcess)
                  {
                    RegisterAppInstalled(item);
                  }
                }
              }

              break;
            // Maintenance runs every component regardless of kind or order and registers each one
            // that returns OK. This path never calls RegisterInstaller.
            case HPDesignjetTypeOfInstallation.MaintenanceInstallation:
              processResult = item.RunInstall();
              if (processResult == HPDIIProcessError.OK)
              {
                if (item.IsDriver)
                {
                  RegisterDriversInstalled(item);
                }
                else
                {
                  // Any non-driver lands here, but RegisterAppInstalled writes nothing unless the
                  // component is an app with Uninstall set.
                  RegisterAppInstalled(item);
                }
              }

              break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Starts the UnInstallation process for product.
    /// </summary>
    /// <param name="componentsToUninstall">Components to Uninstall List.</param>
    /// <returns>
    ///     Code Error HPDIIProcessError Type 
    ///         OK = 1,
    ///       WrongParameters = 7
    /// </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "It is used in maintenance viewmodel.")]
    public HPDIIProcessError StartUninstallation(ICollection<InstallConfigurationBase> componentsToUninstall)
    {
      // Each RunUninstall overwrites this, so after the loop it holds only the last component's
      // result. A CancelByUser from any component is remembered in cancelProcess instead.
      HPDIIProcessError result = HPDIIProcessError.OK;
      bool cancelProcess = false;
      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:StartUninstallation() ---> Start components to uninstall process.");

      if (componentsToUninstall == null)
      {
        result = HPDIIProcessError.WrongParameters;
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:StartUninstallation() ---> Error in parameters.");
      }
      else
      {
        try
        {
          // Every component is uninstalled, even after an earlier one failed or was cancelled.
          foreach (InstallConfigurationBase item in componentsToUninstall)
          {
            item.InstallationProcessStatusChanged += this.OnInstallationProcessStatus;
            result = item.RunUninstall();
            if (result == HPDIIProcessError.CancelByUser)
            {
              cancelProcess = true;
            }
          }

          // Runs whatever the loop produced. Keys are deleted only when the subkey counts checked
          // inside this method are zero.
          DeleteInstallerRegisterkeys();
          // Example: results [OK, CancelByUser, OK] leave result OK but cancelProcess true, so the
          // call reports ErrorManagingRegisters. Results [OK, OK] report OK.
          if (result == HPDIIProcessError.OK && (!cancelProcess))
          {
            HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:StartUninstallation() ---> Uninstalling process has finished successfully.");
            result = HPDIIProcessError.OK;
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:StartUninstallation() ---> Uninstalling process has failed.");
            result = HPDIIProcessError.ErrorManagingRegisters;
          }
        }
        catch (Exception exc)
        {
          HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:StartUninstallation() ---> Unistalling process has failed. Exception: " + exc.Message);
          // Any exception from a component or from the key cleanup reaches the caller as
          // CancelByUser.
          result = HPDIIProcessError.CancelByUser;
        }
      }

      return result;
    }

    /// <summary>
    /// Starts the upgrade process for product.
    /// Uninstalls the old version and install the new one in only one operation.
    /// </summary>
    /// <param name="componentsToUpgrade">Components to Install List (Apps and Drivers to Install).</param>
    /// <returns>
    ///     Code Error HPDIIProcessError Type 
    ///         OK = 1,
    ///       WrongParameters = 7
    /// </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "It is used in maintenance viewmodel.")]
    public HPDIIProcessError StartUpgrade(ICollection<InstallConfigurationBase> componentsToUpgrade)
    {
      // As in StartInstallation, the method returns OK unless the list is null. Upgrades that fail
      // are only left unregistered.
      HPDIIProcessError result = HPDIIProcessError.OK;
      HPDIIProcessError processResult = HPDIIProcessError.OK;

      bool isFirstDriver = true;
      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:StartUpgrade() ---> Start components to upgrade process.");
      if (componentsToUpgrade == null)
      {
        result = HPDIIProcessError.WrongParameters;
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:StartUpgrade() ---> Error in parameters.");
      }
      else
      {
        foreach (InstallConfigurationBase item in componentsToUpgrade)
        {
          item.InstallationProcessStatusChanged += this.OnInstallationProcessStatus;
          // Every component is upgraded in list order, regardless of earlier failures.
          processResult = item.RunUpgrade();
          if (processResult == HPDIIProcessError.OK)
          {
            // The first successful upgrade calls RegisterInstaller once, rewriting the installer
            // name, version and path on the product key.
            if (isFirstDriver)
            {
              /***** Component managed here are only APPs, never Drivers *****/
              RegisterInstaller();
              isFirstDriver = false;
            }

            // Rewrites version, registry path and product UUID for apps with Uninstall set. It
            // does not write the "App Id" entry.
            RegisterAppVersionUpgrade(item);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the printers drivers that were installed on the machine.
    /// </summary>
    /// <returns>List of drivers installed.</returns>
    public ICollection<string> GetPrintersDriversInstalled()
    {
      // Each subkey of "Queues Installed" is one queue created by RegisterDriversInstalled. Two
      // queues that use the same driver add that driver name twice.
      ICollection<string> driverList = new Collection<string>();
      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetPrintersDriversInstalled()  ---> BEGIN");
      // The product segment comes from configuration, so each product keeps its own "Queues
      // Installed" key.
      string path = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Queues Installed";

      ////i.e.: path -> SOFTWARE\HP\HP Large Format Installer\Products\HPZ6200_v2-0-0-XX_XX-XX-XXXX-XXXX\Queues Installed
      RegistryKey registerKey = HPDesignjetModifyRegistry.GetKeyRegister(path, HPDesignjetTypeOfRegistryBase.Machine);
      // Null when the key cannot be opened, and then the empty collection is returned.
      if (registerKey != null)
      {
        string[] keys = registerKey.GetSubKeyNames();
        foreach (string val in keys)
        {
          string newKeyPath = path + "\\" + val;
          // Reads the value RegisterDriversInstalled stored from the component's DriverName, using
          // the 32-bit registry view.
          string driverName = HPDesignjetModifyRegistry.ReadRegisterEntry("Installed Queue Driver", newKeyPath, HPDesignjetTypeOfRegistryBase.Machine, RegistryView.Registry32).ToString();

          driverList.Add(driverName);
        }

        // Releases the handle obtained from GetKeyRegister.
        registerKey.Close();
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetPrintersDriversInstalled()  ---> There is none driver installed and registered.");
      }

      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetPrintersDriversInstalled()  ---> END");

      return driverList;
    }

    /// <summary>
    /// Returns the IDs of the Apps managed by the distribution configuration.
    /// </summary>
    /// <returns>List of ID's of the Apps.</returns>
    public ICollection<string> GetAppsIdsToInstall()
    {
      // Apps to upgrade are the Apps managed by the distribution file.
      ICollection<string> appsInstalled = new Collection<string>();
      // Lists every configured app id, whether installed or not. CountComponentsToUpgrade filters
      // these by OS entry and version.
      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetAppsIdsToInstall()  ---> BEGIN");

      foreach (var item in ConfigManager.ConfigData.AppList)
      {
        appsInstalled.Add(item.Id);
      }

      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetAppsIdsToInstall()  ---> END");

      return appsInstalled;
    }

    /// <summary>
    /// Count the number of components that you need to be updated from what is in the computer.
    /// </summary>
    /// <returns>count of components to upgrade.</returns>
    public int CountComponentsToUpgrade()
    {
      // Adds one for each installed driver and each configured app whose registry version
      // IsNewVersionAvailable judges older than the configured one.
      int countComponents = 0;
      ////version in register < version install.
      foreach (string driverName in GetPrintersDriversInstalled())
      {
        // Maps the installed driver name to its configuration id so its OS entry can be found. The
        // result is null when no SKU lists the name.
        string originalDriver = GetInfoRequired(driverName, HPDIIMaintenanceComponentsToInstall.Drivers);
        OsIdDriver osDriver = SelectAnyDriverIdFromConfigFile(originalDriver);

        // Defaults to the 32-bit view. The 64-bit view is used only when the driver has a matching
        // OS entry and the machine reports "x64".
        RegistryView architecture = RegistryView.Registry32;

        if (osDriver != null)
        {
          architecture = ArchitectureOS.ArchitectureValue == "x64" ? RegistryView.Registry64 : RegistryView.Registry32;
        }

        // The installed version comes from the "DriverVersion" value under the Windows print
        // driver key built by GetRegistryDriverPath.
        string oldVersion = HPDesignjetVersion.GetVersionFromRegistry("DriverVersion", GetRegistryDriverPath(driverName), HPDesignjetTypeOfRegistryBase.Machine, architecture);
        // GetVersionFromConfigFile repeats the name-to-id lookup done above and returns empty when
        // that lookup fails.
        string newVersion = GetVersionFromConfigFile(ElementType.Driver, driverName);
        if (HPDesignjetVersion.IsNewVersionAvailable(oldVersion, newVersion))
        {
          countComponents++;
        }
      }

      // Apps come from configuration, not from "Apps Installed", so an app never installed is
      // still compared. Whether it counts depends on how IsNewVersionAvailable treats its registry
      // version.
      foreach (string componentId in GetAppsIdsToInstall())
      {
        OsIdApp osApp = SelectAnyAppIdFromConfigFile(componentId);
        // Apps with no entry for this OS are skipped entirely.
        if (osApp == null)
        {
          continue;
        }

        RegistryView architecture = RegistryView.Registry32;

        // Always true after the check above.
        if (osApp != null)
        {
          // Follows the entry's own OSType, so an entry marked "All" is read from the 32-bit view
          // even on a 64-bit machine.
          architecture = osApp.OSType == "x64" ? RegistryView.Registry64 : RegistryView.Registry32;
        }

        // The installed version is read from "AppVersion" under the registry path that the
        // configuration gives for this app.
        string oldVersion = HPDesignjetVersion.GetVersionFromRegistry("AppVersion", osApp.RegistryPath, HPDesignjetTypeOfRegistryBase.Machine, architecture);
        string newVersion = GetVersionFromConfigFile(ElementType.App, componentId);
        if (HPDesignjetVersion.IsNewVersionAvailable(oldVersion, newVersion))
        {
          countComponents++;
        }
      }

      return countComponents;
    }

    /// <summary>
    /// Get the printer driver Id or the App Id from the IXVEVO DII distribution.
    /// </summary>
    /// <param name="componentId">Component Id.</param>
    /// <param name="typeOfComponent">Drivers or Apss</param>
    /// <returns>ID of the driver or the App</returns>
    public string GetInfoRequired(string componentId, HPDIIMaintenanceComponentsToInstall typeOfComponent)
    {
      // The app type returns this empty string unchanged, because only the driver branch assigns a
      // value. Null means the driver lookup failed.
      string driverId = string.Empty;
      try
      {
        if (typeOfComponent == HPDIIMaintenanceComponentsToInstall.Drivers)
        {
          // This object only carries the name into the predicates below.
          var driverSupported = new RefSupportedDriver()
          {
            DriverName = componentId
          };

          // First searches for a SKU whose main supported-driver list names this driver. Only if
          // none is found does it fall back to the V4 lists.
          var skuDriver = ConfigManager.ConfigData.SKUConfigurationList.FirstOrDefault(delegate(SKUConfigurationData y)
          {
            return y.RefSupportedDriverList.Any(x => x.DriverName == driverSupported.DriverName);
          });

          if (skuDriver == null)
          {
            // First throws when no SKU lists the name in either list, and the catch below turns
            // that into null.
            skuDriver = ConfigManager.ConfigData.SKUConfigurationList.First(delegate(SKUConfigurationData y)
            {
              return y.RefSupportedDriverListV4.Any(x => x.DriverName == driverSupported.DriverName);
            });
          }

          // Uses the same order inside the chosen SKU. Example: if the SKU lists "X" only in its
          // V4 list, FirstOrDefault returns null here and First then finds "X" in
          // RefSupportedDriverListV4.
          var driver = skuDriver.RefSupportedDriverList.FirstOrDefault(x => x.DriverName == driverSupported.DriverName);
          if (driver == null)
          {
            driver = skuDriver.RefSupportedDriverListV4.First(x => x.DriverName == driverSupported.DriverName);
          }

          driverId = driver.IdRefSupportedDriver;
        }
      }
      catch (Exception exc)
      {
        // Every exception from the lookup ends here, is logged at Info level and gives null.
        HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetInfoRequired() ---> The object is null." + exc.Message);
        driverId = null;
      }

      return driverId;
    }

    /// <summary>
    /// Returns the version display in the configuration file of the specified ID (driver or app).
    /// </summary>
    /// <param name="elementType">Type of the element: App or Driver.</param>
    /// <param name="id">Driver name or AppID</param>
    /// <returns>Version of the Driver or App; empty when the configuration has no entry for it.</returns>
    public string GetVersionFromConfigFile(ElementType elementType, string id)
    {
      // Empty when the id cannot be resolved or has no OS entry for this machine. That empty
      // string then reaches IsNewVersionAvailable in CountComponentsToUpgrade.
      string version = string.Empty;

      if (elementType == ElementType.Driver)
      {
        // For drivers, the id argument is a driver name and is first mapped to the configuration
        // driver id.
        string originalDriver = this.GetInfoRequired(id, HPDIIMaintenanceComponentsToInstall.Drivers);
        OsIdDriver osDriver = SelectAnyDriverIdFromConfigFile(originalDriver);
        version = osDriver == null ? string.Empty : osDriver.VersionNumber;
      }
      else
      {
        // For apps, the id is already the configuration app id.
        OsIdApp osApp = SelectAnyAppIdFromConfigFile(id);
        version = osApp == null ? string.Empty : osApp.VersionNumber;
      }

      return version;
    }

    /// <summary>
    /// Wrapper to get application information between a few of them supported by IXVEVO-DII relation Id.
    /// </summary>
    /// <param name="appId">Application Id.</param>
    /// <returns>appId</returns>
    public OsIdApp SelectAnyAppIdFromConfigFile(string appId)
    {
      // Null when no app or several apps have the id, the app lists no OS entries, or none matches
      // this machine.
      OsIdApp osIdApp = null;

      try
      {
        // Single throws on zero or several matches, and the catch blocks below turn either case
        // into null.
        var app = ConfigManager.ConfigData.AppList.Single(x => x.Id == appId);

        if (app != null)
        {
          if (app.OSList.Count > 0)
          {
            // Unlike the driver lookup, First accepts several matching entries and returns the
            // earliest in OSList order. Example: with "All" listed before "x64", the "All" entry
            // wins.
            osIdApp = app.OSList.First(x => x.OSType == ArchitectureOS.ArchitectureValue || x.OSType == "All");
          }
        }
      }
      catch (InvalidOperationException)
      {
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:SelectAnyAppIdFromConfigFile()  ---> This collection is empty.");
      }
      catch (Exception)
      {
        HPDIntegratedInstallerLogger.Logger.Error("InstallationManager:SelectAnyAppIdFromConfigFile()  ---> We found more than one record matching the criteria.");
      }

      return osIdApp;
    }

    /// <summary>
    /// Get Driver Complete Registry Path
    /// </summary>
    /// <param name="driverName">driver Name.</param>
    /// <returns>The driver path registry prepared to use.</returns>
    public string GetRegistryDriverPath(string driverName)
    {
      ////Driver Registry Path:
      ////HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Print\\Environments\\Windows NT x86 or Windows x64\\Drivers\\Version-3\\IXVEVO Designjet XXX

      string result = string.Empty;

      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetRegistryDriverCompletePath()  ---> BEGIN");

      // Example: driver "D" on a 64-bit system yields
      // SYSTEM\CurrentControlSet\Control\Print\Environments\Windows x64\Drivers\Version-3\D. Only
      // Version-3 driver keys are looked up.
      result = "SYSTEM\\CurrentControlSet\\Control\\Print\\Environments\\" + this.GetArchitectureFolderForDriver() + @"\Drivers\Version-3\" + driverName;

      HPDIntegratedInstallerLogger.Logger.Info("InstallationManager:GetRegistryDriverCompletePath()  ---> END");

      return result;
    }

    /// <summary>
    /// Get the print environment folder of the current architecture used in the driver registry path.
    /// </summary>
    /// <returns>The environment folder name.</returns>
    public string GetArchitectureFolderForDriver()
    {
      string result = string.Empty;

      // These are the print environment names Windows uses for 64-bit and 32-bit x86 drivers.
      if (ArchitectureOS.Is64Architecture())
      {
        result = "Windows x64";
      }
      else
      {
        result = "Windows NT x86";
      }

      return result;
    }

    /// <summary>
    /// Deletes the product registry key and the installer registry key when they no longer hold installed components or products.
    /// </summary>
    private static void DeleteInstallerRegisterkeys()
    {
      // Holds the result of whichever delete ran last and is used only for logging.
      bool result = false;
      string appsInstalled = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Apps Installed";
      string queuesInstalled = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Queues Installed";

      // The product key is removed only when both "Apps Installed" and "Queues Installed" have
      // zero subkeys. A single remaining app or queue keeps the whole product tree.
      if (HPDesignjetModifyRegistry.CountRegistrySonKeys(appsInstalled, HPDesignjetTypeOfRegistryBase.Machine) == 0
        && HPDesignjetModifyRegistry.CountRegistrySonKeys(queuesInstalled, HPDesignjetTypeOfRegistryBase.Machine) == 0)
      {
        // Deletes the product key and everything under it, including the installer name, version
        // and path entries.
        result = HPDesignjetModifyRegistry.DeleteKeyTreeRegister(ConfigManager.ConfigData.Product, "SOFTWARE\\HP\\HP Large Format Installer\\Products", HPDesignjetTypeOfRegistryBase.Machine);

        if (result == true)
        {
          HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DeleteInstallerRegisterkeys() ---> Key: " + ConfigManager.ConfigData.Product + " deleted in key Path: SOFTWARE\\HP\\HP Large Format Installer\\Products --> Sucessfully");
        }
        else
        {
          HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DeleteInstallerRegisterkeys()  ---> ERROR Deleting Key " + ConfigManager.ConfigData.Product + " in key Path: SOFTWARE\\HP\\HP Large Format Installer\\Products");
        }
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DeleteInstallerRegisterkeys()  ---> Key register " + ConfigManager.ConfigData.Product + " in key Path: SOFTWARE\\HP\\HP Large Format Installer\\Products has not been erased because exist App subkeys or Queues subKeys.");
      }

      // Runs after the product step. The installer root is removed only if Products now has no
      // subkeys and the root holds exactly one subkey. Another registered product, or any extra
      // key under the root, keeps it.
      if (HPDesignjetModifyRegistry.CountRegistrySonKeys("SOFTWARE\\HP\\HP Large Format Installer\\Products", HPDesignjetTypeOfRegistryBase.Machine) == 0
        && HPDesignjetModifyRegistry.CountRegistrySonKeys("SOFTWARE\\HP\\HP Large Format Installer", HPDesignjetTypeOfRegistryBase.Machine) == 1)
      {
        // Removes the whole installer root tree from under SOFTWARE.
        result = HPDesignjetModifyRegistry.DeleteKeyTreeRegister("HP Large Format Installer", "SOFTWARE\\HP", HPDesignjetTypeOfRegistryBase.Machine);

        if (result == true)
        {
          HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DeleteInstallerRegisterkeys() ---> Key: HP Large Format Installer deleted in key Path: SOFTWARE\\HP --> Sucessfully");
        }
        else
        {
          HPDIntegratedInstallerLogger.Logger.Error("WizardMaintenanceInstallationVM:DeleteInstallerRegisterkeys()  ---> ERROR Deleting Key HP Large Format Installer in key Path: SOFTWARE\\HP");
        }
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Info("WizardMaintenanceInstallationVM:DeleteInstallerRegisterkeys()  ---> Key register HP Large Format Installer in key Path: SOFTWARE\\HP has not been erased because some installer product installed exist.");
      }
    }

    /// <summary>
    /// Register component driver installed in registry. This register contains info about the
    /// component managed by HPDesignjetTSD Solution and will be used in maintenance and installation control races.
    /// </summary>
    /// <param name="component">Component to install.</param>
    private static void RegisterDriversInstalled(InstallConfigurationBase component)
    {
      bool result = false;
      // GetPrintersDriversInstalled and DeleteInstallerRegisterkeys read this key back.
      string path = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Queues Installed";
      // Null and non-driver components are ignored without logging.
      if (component != null && component.IsDriver)
      {
        // Registry in: HKLM Software HP Large Format Installer Products InstallerVersion Queues Installed Driver Key
        result = HPDesignjetModifyRegistry.CreateKeyRegister(component.QueueName, path, HPDesignjetTypeOfRegistryBase.Machine);
        // Entries are written only if the queue key, named after QueueName, was created. Two
        // components with the same queue name use the same key.
        if (result == true)
        {
          HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterDriversInstalled() ---> Key Queues Installed in key Path: " + path + " --> Created Sucessfully");
          string queuesDriverPath = path + "\\" + component.QueueName;

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Name", component.QueueName, queuesDriverPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterDriversInstalled() ---> Entry Installed Queue Name in " + queuesDriverPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> ERROR Creating entry Installed Queue Name in " + queuesDriverPath);
          }

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Address", component.Address, queuesDriverPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterDriversInstalled() ---> Entry Installed Queue Address in " + queuesDriverPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> ERROR Creating entry Installed Queue Address in " + queuesDriverPath);
          }

          // This value is what GetPrintersDriversInstalled returns and what
          // CountComponentsToUpgrade maps back to a configuration id.
          result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Driver", component.DriverName, queuesDriverPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterDriversInstalled() ---> Entry Installed Queue Driver in " + queuesDriverPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> ERROR Creating entry Installed Queue Driver in " + queuesDriverPath);
          }

          // The SKU entry is written only when Model is neither null nor empty.
          if (component.Model != null && string.Compare(component.Model, string.Empty, StringComparison.CurrentCulture) != 0)
          {
            result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installed SKU Name", component.Model, queuesDriverPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> There is not Internet Conexion. SelectedPrinter is null.");
          }

          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterDriversInstalled() ---> Entry Installed SKU Name in " + queuesDriverPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> ERROR Creating entry Installed SKU Name in " + queuesDriverPath);
          }

          // Stores the component Id under this entry name.
          result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Driver Type", component.Id, queuesDriverPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterDriversInstalled() ---> Entry Installed Queue Driver Type in " + queuesDriverPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> ERROR Creating entry Installed Queue Driver Type in " + queuesDriverPath);
          }
        }
        else
        {
          HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterDriversInstalled() ---> ERROR Creating Key Queues Installed in key Path: " + path);
        }
      }
    }

    /// <summary>
    /// Register App installed in registry. This register contains info about the
    /// App managed by HPDesignjetTSD Solution and will be used in maintenance and installation control races.
    /// </summary>
    /// <param name="component">Component to install.</param>
    private static void RegisterAppInstalled(InstallConfigurationBase component)
    {
      bool result = false;
      string path = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Apps Installed";
      // Only apps with Uninstall set get a key, so other apps never appear under "Apps Installed".
      if (component != null && component.IsApp && component.Uninstall)
      {
        // The key is named after the app Id, and the four entries below are written only if it was
        // created.
        result = HPDesignjetModifyRegistry.CreateKeyRegister(component.Id, path, HPDesignjetTypeOfRegistryBase.Machine);
        if (result == true)
        {
          HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Key Apps Installed in key Path: " + path + " --> Created Sucessfully");
          string appsPath = path + "\\" + component.Id;
          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Id", component.Id, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed Queue Name in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed Queue Name in " + appsPath);
          }

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Product UUID", component.ProductCodeUUID, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed Queue Address in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed Queue Address in " + appsPath);
          }

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Version", component.VersionNumber, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed Queue Driver in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed Queue Driver in " + appsPath);
          }

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Registry Path", component.RegistryPath, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed SKU Name in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed SKU Name in " + appsPath);
          }
        }
        else
        {
          HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating Key Apps Installed in key Path: " + path);
        }
      }
    }

    /// <summary>
    /// Register App installed in registry. This register contains info about the
    /// App managed by HPDesignjetTSD Solution and will be used in maintenance and installation control races.
    /// In this case, the component always refers to an Upgrade, not an Install of the product.
    /// </summary>
    /// <param name="component">Component to upgrade.</param>
    private static void RegisterAppVersionUpgrade(InstallConfigurationBase component)
    {
      bool result = false;
      string path = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product + "\\Apps Installed";
      // Same guard and key name as RegisterAppInstalled. This method writes version, registry path
      // and product UUID, but not "App Id".
      if (component != null && component.IsApp && component.Uninstall)
      {
        result = HPDesignjetModifyRegistry.CreateKeyRegister(component.Id, path, HPDesignjetTypeOfRegistryBase.Machine);
        if (result == true)
        {
          HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Key Apps Installed in key Path: " + path + " --> Created Sucessfully");
          string appsPath = path + "\\" + component.Id;

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Version", component.VersionNumber, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed Queue Driver in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed Queue Driver in " + appsPath);
          }

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Registry Path", component.RegistryPath, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed SKU Name in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed SKU Name in " + appsPath);
          }

          result = HPDesignjetModifyRegistry.CreateRegisterEntry("App Product UUID", component.ProductCodeUUID, appsPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
          if (result == true)
          {
            HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterAppInstalled() ---> Entry Installed Queue Address in " + appsPath + " --> Created Sucessfully");
          }
          else
          {
            HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating entry Installed Queue Address in " + appsPath);
          }
        }
        else
        {
          HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterAppInstalled() ---> ERROR Creating Key Apps Installed in key Path: " + path);
        }
      }
    }

    #region Register HPDII program in HKML Register
    /// <summary>
    /// Register driver - app installer installed in register.
    /// </summary>
    private static void RegisterInstaller()
    {
      bool result = false;
      // Parent of the product key. The product name comes from configuration.
      string path = "SOFTWARE\\HP\\HP Large Format Installer\\Products";

      // Registry in: HKLM Software HP Large Format Installer
      // Add the Products Installed Key
      result = HPDesignjetModifyRegistry.CreateKeyRegister(ConfigManager.ConfigData.Product, path, HPDesignjetTypeOfRegistryBase.Machine);

      // Registry in: HKLM Software HP Large Format Installer Products Product Id Installed Key
      if (result == true)
      {
        HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Key " + ConfigManager.ConfigData.Product + " in key Path: " + path + " --> Created Sucessfully");
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating Key " + ConfigManager.ConfigData.Product + " in key Path: " + path);
      }

      // Registry in: HKLM Software HP Large Format Installer Products InstallerVersion Register entries
      string keyPath = "SOFTWARE\\HP\\HP Large Format Installer\\Products\\" + ConfigManager.ConfigData.Product;

      // These entries are attempted even if creating the product key failed. Each failure is only
      // logged.
      result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installer Name", ConfigManager.ConfigData.Title, keyPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
      if (result == true)
      {
        HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Entry Installer Name in " + keyPath + " --> Created Sucessfully");
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating entry Installer Name in " + keyPath);
      }

      result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installer Version", ConfigManager.ConfigData.Version, keyPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);
      if (result == true)
      {
        HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Entry Installer Version in " + keyPath + " --> Created Sucessfully");
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating entry Installer Version in " + keyPath);
      }

      // Location of the entry assembly, stored under the "Installer Path" entry.
      string exePath = System.Reflection.Assembly.GetEntryAssembly().Location;

      result = HPDesignjetModifyRegistry.CreateRegisterEntry("Installer Path", exePath, keyPath, RegistryValueKind.Unknown, HPDesignjetTypeOfRegistryBase.Machine);

      if (result == true)
      {
        HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Entry Installer Path in " + keyPath + " --> Created Sucessfully");
      }
      else
      {
        HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating entry Installer Path in " + keyPath);
      }
    }
    #endregion

    #region Events handlers methods
    /// <summary>
    /// Method that process the status installation throught one event.
    /// </summary>
    /// <param name="sender">sender object.</param>
    /// <param name="e">EventArgs parameter to check the element behavior.</param>
    private void OnInstallationProcessStatus(object sender, InstallationEventArgs e)
    {
      HPDIICheckProcessStatus status = e.Status;
      InstallConfigurationBase component = e.Component;
      // StartStatusProcess is called for every status, before any flag is set.
      component.StartStatusProcess();

      // Ready, failed and cancelled raise the completion event. ProcessInProgress only sets its
      // flag, and any other status changes nothing beyond StartStatusProcess.
      switch (status)
      {
        case HPDIICheckProcessStatus.ProcessInProgress:
          component.IsProcessInProgress = true;
          break;
        case HPDIICheckProcessStatus.ProcessReadyCompleted:
          component.IsProcessCompleted = true;
          component.IsReady = true;
          this.LaunchProcessIsCompletedStatusEvent();
          break;
        case HPDIICheckProcessStatus.ProcessFailedCompleted:
          component.IsProcessCompleted = true;
          component.IsFailed = true;
          this.LaunchProcessIsCompletedStatusEvent();
          break;
        // Cancellation also clears IsProcessInProgress, which the ready and failed cases leave as
        // they are.
        case HPDIICheckProcessStatus.ProcessCancelled:
          component.IsProcessCompleted = true;
          component.IsProcessInProgress = false;
          this.LaunchProcessIsCompletedStatusEvent();
          break;
      }
    }
    #endregion

    #region Event raise methods
    /// <summary>
    /// Method that ends validation launching an event.
    /// </summary>
    private void LaunchProcessIsCompletedStatusEvent()
    {
      // Raised with this manager as sender and a new empty EventArgs, and does nothing when no
      // handler is subscribed. Handlers run synchronously on the thread that raised the
      // component's status event.
      if (this.componentInstallationCompleted != null)
      {
        EventArgs arg = new EventArgs();
        this.componentInstallationCompleted(this, arg);
      }
    }
    #endregion
  }
}
