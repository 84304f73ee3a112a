namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Logger
{
    using log4net;

    /// <summary>
    /// Manages the Fibonacci logger
    /// </summary>
    public static class NFiboLogger
    {
        private const string LoggerName = "NFibonacci";

        /// <summary>
        /// Gets the log4net instance.
        /// </summary>
        /// <value>
        /// The log4net.
        /// </value>
        public static ILog Log4NetLogger
        {
            get
            {
                // Every class shares the one logger named NFibonacci, so a single log4net logger
                // entry controls all their output. log4net returns the same logger for the same
                // name.
                return LogManager.GetLogger(LoggerName);
            }
        }
    }
}
