namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using log4net;
    using System;

    /// <summary>
    /// Utility logger holding the HPDU logger and attaching the diagnostic logs of the underlying libraries.
    /// </summary>
    public static partial class HPDesignjetUtilityLogger
    {
        /// <summary>
        /// The logger name HPDU use to decouple log destinations and log names.
        /// </summary>
        private const string LoggerName = "HPDULogger";

        /// <summary>
        /// Gets the logger the HPDU use to be appender and log producer independent.
        /// </summary>
        public static ILog Logger
        {
            get
            {
                // The logger is looked up by name on every access, so log destinations are chosen
                // by the log4net configuration for this name, not by callers.
                return LogManager.GetLogger(LoggerName);
            }
        }
    }
}
