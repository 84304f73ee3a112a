namespace Com.Hp.Evraria.Lfp.Pu.Ncc.Sources.Logger
{
    using log4net;

    /// <summary>
    /// Manages the Color Center logger.
    /// </summary>
    public static class ColorCenterLogger
    {
        private const string LoggerName = "ColorCenter";

        /// <summary>
        /// Gets the log4net logger that every Color Center class writes to.
        /// </summary>
        public static ILog Log4NetLogger
        {
            get
            {
                return LogManager.GetLogger(LoggerName);
            }
        }
    }
}
