namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// Which components a wizard offers: drivers and applications, or only one kind.
    /// </summary>
    public enum HPDIIMaintenanceComponentsToInstall
    {
        All,
        Drivers,
        Apps
    }
}
