namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// The kind of component: a driver of the driver list, of the V4 driver list, or an application.
    /// </summary>
    public enum ElementType
    {
        Driver,
        DriverV4,
        App
    }
}
