// Stand-in for the outside Metrics library: the source of the data a Metric writes.
namespace Metrics
{
    using System;

    /// <summary>
    /// Data written by a <see cref="Metric"/>: the object itself is serialized to XML each time it
    /// raises MetricDataChanged.
    /// </summary>
    public interface IMetricDataProvider
    {
        event EventHandler<EventArgs> MetricDataChanged;
    }
}
