namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using IXVEVO.SdkInterop;
    using log4net;
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The part of the utility logger that attaches the SDK interop library log.
    /// </summary>
    public static partial class HPDesignjetUtilityLogger
    {
        /// <summary>
        /// Storage for sdk interop logger.
        /// </summary>
        private static SdkLogger sdkInteropLogger;

        /// <summary>
        /// Indicates whether the sdk interop log is attached.
        /// </summary>
        private static bool logSdkInteropAttached;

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
