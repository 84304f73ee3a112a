/*
 * Declares the calls that fill one metrics file with the session's startup and close times, the
 * user's actions, the devices, the system information, the cultures, the shutdown cause and the
 * proactive support settings.
 */
namespace PrivoNia
{
    using System;
    using System.Globalization;

    using PrivoNia.MetricDatum;

    /// <summary>
    /// The usage data of one metrics file, as MetricService records it.
    /// </summary>
    public interface IMetricData
    {
        DateTime StartupTime { get; }

        /// <summary>
        /// printerId defaults to empty, so a click that belongs to no printer can leave it out.
        /// </summary>
        void ButtonClick(string name, string source, string target, int numberOfClicks, string printerId = "");

        void AddDevice(Device device);

        void SetSystemInfo(string isDemoVersion, string osPlatform, string toolName, string toolPlatform, string toolVersion, string pcId, string uuid);

        void SetStartupTime(DateTime time);

        void SetCloseTime();

        void SetCultureInfo(CultureInfo culture);

        void ShutdownCause(string shutdown);

        void SetProactiveSupportSettings(bool active, string diagnosticFrequency, string updateFrequency);
    }
}
