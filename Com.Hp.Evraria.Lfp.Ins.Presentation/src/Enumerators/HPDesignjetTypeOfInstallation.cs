namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators
{
    /// <summary>
    /// The wizard an installation runs from.
    /// </summary>
    public enum HPDesignjetTypeOfInstallation
    {
        FirstInstallation,
        MaintenanceInstallation
    }
}
