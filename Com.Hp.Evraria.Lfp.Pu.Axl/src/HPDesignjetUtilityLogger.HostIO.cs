namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using Com.Hp.Evraria.Lfp.HostIO;
    using log4net;
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The part of the utility logger that attaches the HostIO library log.
    /// </summary>
    public static partial class HPDesignjetUtilityLogger
    {
        /// <summary>
        /// Storage for host io logger.
        /// </summary>
        private static Log hostIOLogger;

        /// <summary>
        /// Indicates whether the host io log is attached.
        /// </summary>
        private static bool logHostIOAttached;

        /// <summary>
        /// Attaches the logs from Host IO library into the HPDUs logger.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch generic exception to catch several problems regarding Library Load")]
        public static void AttachHostIOLogs()
        {
            // The flag keeps the handler from being subscribed twice, which would write every
            // HostIO entry twice.
            if (logHostIOAttached)
            {
                HPDesignjetUtilityLogger.Logger.Warn("HostIO Logger already attached");
                return;
            }

            // A cached instance from an earlier call is reused; only a missing one is fetched
            // again.
            if (hostIOLogger == null)
            {
                try
                {
                    // Reading Instance may run the library's type initializer; if the library
                    // cannot load, the failure surfaces here as TypeInitializationException or
                    // another exception.
                    hostIOLogger = Com.Hp.Evraria.Lfp.HostIO.Log.Instance;
                }
                catch (TypeInitializationException)
                {
                    hostIOLogger = null;
                    HPDesignjetUtilityLogger.Logger.Warn("Unable to initialize HostIO Logger.");
                }
                catch (Exception)
                {
                    // On any load failure the logger stays null, nothing is attached and the flag
                    // stays false, so a later call can try again.
                    hostIOLogger = null;
                    HPDesignjetUtilityLogger.Logger.Warn("Unable to initialize HostIO Logger.");
                }
            }

            if (hostIOLogger != null)
            {
                // The flag is set only after an instance was obtained, so a failed attempt never
                // blocks a retry.
                logHostIOAttached = true;
                hostIOLogger.Logged += new LogEventHandler(OnHostIOLog);
            }
        }

        /// <summary>
        /// Sends log4net log entries for Host IO logs.
        /// </summary>
        /// <param name="sender">The origin of the log entry.</param>
        /// <param name="entry">The entry itself.</param>
        private static void OnHostIOLog(object sender, Com.Hp.Evraria.Lfp.HostIO.LogEntry entry)
        {
            // Entries go to a logger named "HostIO", separate from the HPDU logger, so their
            // destination can be configured on its own.
            var hostIOLogger = LogManager.GetLogger("HostIO");
            if (hostIOLogger != null)
            {
                // Levels map Normal to Info and Critical to Fatal; any level not listed is dropped
                // without logging.
                switch (entry.Level)
                {
                    case Com.Hp.Evraria.Lfp.HostIO.LogLevel.Normal:
                        hostIOLogger.Info(entry.Text);
                        break;
                    case Com.Hp.Evraria.Lfp.HostIO.LogLevel.Warning:
                        hostIOLogger.Warn(entry.Text);
                        break;
                    case Com.Hp.Evraria.Lfp.HostIO.LogLevel.Error:
                        hostIOLogger.Error(entry.Text);
                        break;
                    case Com.Hp.Evraria.Lfp.HostIO.LogLevel.Critical:
                        hostIOLogger.Fatal(entry.Text);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
