using System.Collections.ObjectModel;

namespace IXVEVO.ProactiveServices.Metrics
{
    /// <summary>
    /// An event of the event log that is sent to the solutions server with the next update request.
    /// </summary>
    public class MetricEvent
    {
        public string Type { get; set; }

        public string TimeStamp { get; set; }

        public string CollectionId { get; set; }

        public string PrinterModel { get; set; }

        public string Locale { get; set; }

        public string Application { get; set; }

        public string OperatingSystem { get; set; }

        public Collection<MetricEventData> EventData { get; } = new Collection<MetricEventData>();
    }

    /// <summary>
    /// A named value that comes with a <see cref="MetricEvent"/>.
    /// </summary>
    public class MetricEventData
    {
        public MetricEventData(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// Events of the event log.
    /// </summary>
    public class MetricEventsCollection : Collection<MetricEvent>
    {
    }
}
