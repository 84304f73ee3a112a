namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services
{
    using log4net;

    /// <summary>
    /// Installer logger: the log4net logger the installer writes to. It stands in the model
    /// assembly (001) because the model's ConfigManager logs through it and the presentation
    /// assembly (004) references the model, not the other way round.
    /// </summary>
    public static class HPDIntegratedInstallerLogger
    {
        /// <summary>
        /// The logger name the installer uses; its destinations come from the log4net configuration.
        /// </summary>
        private const string LoggerName = "HPDIILogger";

        /// <summary>
        /// Gets the logger the installer uses.
        /// </summary>
        public static ILog Logger
        {
            get { return LogManager.GetLogger(LoggerName); }
        }
    }
}
