namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// The work a wizard's background worker runs.
    /// </summary>
    public enum HPDIIInstallationProcess
    {
        LaunchDiscoverPrinters,
        LaunchComponentsToInstall,
        LaunchAppsToInstall,
        LaunchCheckAnyAppsToInstall,
        LaunchInstallation,
        LaunchComponentsToUninstall,
        LaunchUninstallation,
        LaunchComponentsToUpgrade,
        LaunchUpgrade
    }
}
