namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators
{
    /// <summary>
    /// The wizard window that owns a message box.
    /// </summary>
    public enum HPDIIOwnerVM
    {
        WizardFirstInstallationView,
        WizardMaintenanceInstallationView,
        WizardUpgradeInstallationView
    }
}
