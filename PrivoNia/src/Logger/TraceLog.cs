namespace PrivoNia.Logger
{
    using log4net;

    /// <summary>
    /// The log of the metrics library; an instance hands the same log to the uploader.
    /// </summary>
    public class TraceLog : Metrics.IMetricsLogger
    {
        private static readonly ILog logger = LogManager.GetLogger("PrivoNia");

        public static ILog Logger
        {
            get
            {
                return logger;
            }
        }

        public void Info(string message)
        {
            logger.Info(message);
        }

        public void Error(string message)
        {
            logger.Error(message);
        }
    }
}
