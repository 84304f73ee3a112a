/*
 * Declares what the utility records, switched on or off by EnableMetrics. AddDevice takes a
 * device's fields and alert settings as separate arguments, with AlertStat for the critical and
 * uncritical alerts, instead of one object. A button click defaults to one click, with empty
 * source, target and printer.
 */
namespace PrivoNia
{
    using System.Globalization;

    using PrivoNia.MetricDatum;

    /// <summary>
    /// What the utility records through MetricService.
    /// </summary>
    public interface IMetricService
    {
        void EnableMetrics(bool enable);

        void AddButtonClick(string name, string source = "", string target = "", int numberOfClicks = 1, string printerId = "");

        void AddDevice(string id, string queue, string driverName, string model, string productNumber, string firmwarever, bool isDriverlessPrinter, string driverType, string driverVersion, bool isAlertsNotificationActive, bool isJobsAlertsNotificationActive, AlertStat criticalAlertsStatus, AlertStat uncriticalAlertsStatus);

        void SetCloseTime();

        void SetCultureInfo(CultureInfo culture);

        void ShutdownCause(string shutdown);

        void SetProactiveSupportSettings(bool active, string diagnosticFrequency, string updateFrequency);
    }
}
