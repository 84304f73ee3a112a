namespace PrivoNia.MetricDatum
{
    /// <summary>
    /// How a device is installed: through its own driver or driverless.
    /// </summary>
    public enum InstallationType
    {
        Driver,
        Driverless
    }
}
