namespace PrivoNia.MetricDatum
{
    /// <summary>
    /// When the alerts of a device are shown; the same values, in the same order, as the
    /// utility's AlertStatus, which this library cannot reference.
    /// </summary>
    public enum AlertStat
    {
        ShowAlways = 0,
        ShowNever,
        ShowWhilePrinting
    }
}
