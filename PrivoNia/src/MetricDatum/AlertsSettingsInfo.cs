/*
 * Holds a device's alert notification switches and, as AlertStat values, when its critical and
 * uncritical alerts are shown.
 */
namespace PrivoNia.MetricDatum
{
    public class AlertsSettingsInfo
    {
        public bool IsAlertsNotificationActive { get; set; }

        public bool IsJobsAlertsNotificationActive { get; set; }

        public AlertStat CriticalAlertsStatus { get; set; }

        public AlertStat UncriticalAlertsStatus { get; set; }
    }
}
