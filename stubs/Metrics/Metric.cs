// Stand-in for the outside Metrics library: writes a metric data provider to its stream.
namespace Metrics
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Rewrites the whole stream with the provider's XML each time the provider changes, while
    /// enabled and while the stream is open, so the file always holds the latest data.
    /// </summary>
    public class Metric : IMetric
    {
        private readonly IMetricDataProvider provider;
        private readonly XmlSerializer serializer;
        private readonly object sync = new object();

        public Metric(IMetricDataProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            this.provider = provider;
            this.serializer = new XmlSerializer(provider.GetType());
            this.provider.MetricDataChanged += this.OnMetricDataChanged;
        }

        public bool IsEnabled { get; set; }

        public Stream MetricStream { get; set; }

        private void OnMetricDataChanged(object sender, EventArgs e)
        {
            lock (this.sync)
            {
                Stream stream = this.MetricStream;
                if (!this.IsEnabled || stream == null || !stream.CanWrite)
                {
                    return;
                }

                stream.SetLength(0);
                this.serializer.Serialize(stream, this.provider);
                stream.Flush();
            }
        }
    }
}
