// Stand-in for the outside Metrics library: uploads metric files and reports each result.
namespace Metrics
{
    using System;
    using System.IO;

    public class MetricsUploader
    {
        private readonly HTTPDestination destination;
        private readonly MetricInfo[] metrics;

        public MetricsUploader(HTTPDestination destination, MetricInfo[] metrics)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            this.destination = destination;
            this.metrics = metrics ?? new MetricInfo[0];
        }

        public event EventHandler<MetricSentEventArgs> MetricSent;

        /// <summary>
        /// Sends the metrics one by one. Each stream is closed before MetricSent is raised for it,
        /// so a handler may delete the file.
        /// </summary>
        public void Upload()
        {
            foreach (MetricInfo metric in this.metrics)
            {
                bool sent;
                try
                {
                    sent = this.destination.Send(metric);
                }
                finally
                {
                    if (metric.Stream != null)
                    {
                        metric.Stream.Close();
                    }
                }

                var handler = this.MetricSent;
                if (handler != null)
                {
                    handler(this, new MetricSentEventArgs(metric.FileName, metric.CreationTime, sent));
                }
            }
        }

        public class MetricInfo
        {
            public Stream Stream { get; set; }

            public string FileName { get; set; }

            public DateTime CreationTime { get; set; }
        }
    }
}
