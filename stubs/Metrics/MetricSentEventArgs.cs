// Stand-in for the outside Metrics library: the result of one metric file's upload.
namespace Metrics
{
    using System;

    public class MetricSentEventArgs : EventArgs
    {
        public MetricSentEventArgs(string fileName, DateTime creationTime, bool sentSuccesfully)
        {
            this.FileName = fileName;
            this.CreationTime = creationTime;
            this.SentSuccesfully = sentSuccesfully;
        }

        public string FileName { get; private set; }

        public DateTime CreationTime { get; private set; }

        public bool SentSuccesfully { get; private set; }
    }
}
