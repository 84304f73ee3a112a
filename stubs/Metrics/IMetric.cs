// Stand-in for the outside Metrics library: a metric writer.
namespace Metrics
{
    using System.IO;

    public interface IMetric
    {
        bool IsEnabled { get; set; }

        Stream MetricStream { get; set; }
    }
}
