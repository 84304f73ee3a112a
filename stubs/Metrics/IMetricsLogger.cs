// Stand-in for the outside Metrics library: the log a destination reports to.
namespace Metrics
{
    public interface IMetricsLogger
    {
        void Info(string message);

        void Error(string message);
    }
}
