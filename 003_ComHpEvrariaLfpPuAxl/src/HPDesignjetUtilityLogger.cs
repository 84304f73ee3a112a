namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using Com.Hp.Evraria.Lfp.HostIO;
    using IXVEVO.SdkInterop;
    using log4net;
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Utility logger holding the HPDU logger and attaching the diagnostic logs of the underlying libraries.
    /// </summary>
    public static class HPDesignjetUtilityLogger
    {
        /// <summary>
        /// Storage for host io logger.
        /// </summary>
        private static Log hostIOLogger;

        /// <summary>
        /// Storage for sdk interop logger.
        /// </summary>
        private static SdkLogger sdkInteropLogger;

        /// <summary>
        /// Indicates whether the host io log is attached.
        /// </summary>
        private static bool logHostIOAttached;

        /// <summary>
        /// Indicates whether the sdk interop log is attached.
        /// </summary>
        private static bool logSdkInteropAttached;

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
        /// Attaches the logs from SDK Interop library into the HPDUs logger.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch generic exception to catch several problems regarding Library Load")]
        public static void AttachSdkInteropLogs()
        {
            if (logSdkInteropAttached)
            {
                HPDesignjetUtilityLogger.Logger.Warn("SdkInterop Logger already attached");
                return;
            }

            // Same pattern as the HostIO attach: reuse the cached instance and fetch it again only
            // when missing.
            if (sdkInteropLogger == null)
            {
                try
                {
                    sdkInteropLogger = SdkLogger.Instance;
                }
                catch (TypeInitializationException)
                {
                    sdkInteropLogger = null;
                    HPDesignjetUtilityLogger.Logger.Warn("Unable to initialize SdkInterop Logger.");
                }
                catch (Exception)
                {
                    sdkInteropLogger = null;
                    HPDesignjetUtilityLogger.Logger.Warn("Unable to initialize SdkInterop Logger.");
                }
            }

            if (sdkInteropLogger != null)
            {
                // As with HostIO, the flag is set only on success, so one subscription is kept and
                // failed loads can be retried.
                logSdkInteropAttached = true;
                sdkInteropLogger.OnLoggedEvent += new LogSdkEventHandler(OnSdkInteropLog);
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

        /// <summary>
        /// Sends log4net log entries for SDK Interop logs.
        /// </summary>
        /// <param name="entry">The entry itself.</param>
        private static void OnSdkInteropLog(LogData entry)
        {
            // Entries go to a logger named "InteropSdk", configurable apart from the HPDU logger.
            var sdkInteropLogger = LogManager.GetLogger("InteropSdk");
            if (sdkInteropLogger != null)
            {
                // Interop levels map one to one onto log4net levels; unlisted levels are dropped.
                switch (entry.Level)
                {
                    case IXVEVO.SdkInterop.InteropLogLevel.Info:
                        sdkInteropLogger.Info(entry.Text);
                        break;
                    case IXVEVO.SdkInterop.InteropLogLevel.Warn:
                        sdkInteropLogger.Warn(entry.Text);
                        break;
                    case IXVEVO.SdkInterop.InteropLogLevel.Error:
                        sdkInteropLogger.Error(entry.Text);
                        break;
                    case IXVEVO.SdkInterop.InteropLogLevel.Fatal:
                        sdkInteropLogger.Fatal(entry.Text);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
