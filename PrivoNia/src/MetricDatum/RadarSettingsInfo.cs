namespace PrivoNia.MetricDatum
{
    /// <summary>
    /// The proactive support settings of the utility.
    /// </summary>
    public class RadarSettingsInfo
    {
        public bool IsActive { get; set; }

        public string DiagnosticScansFrequency { get; set; }

        public string UpdateProactiveSupportFrequency { get; set; }
    }
}
