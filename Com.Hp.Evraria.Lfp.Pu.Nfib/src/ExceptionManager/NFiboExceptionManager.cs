/*
 * Logs an exception through the shared log4net logger and does nothing else. A null argument is
 * ignored. A non-null one produces an Error entry carrying the exception, followed by an Info
 * entry with its message, source and stack trace.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.ExceptionManager
{
    using System;
    using log4net;

    /// <summary>
    /// This exception manager only logs the exception.
    /// </summary>
    public static class NFiboExceptionManager
    {
        /// <summary>
        /// Resolved once, when the class initializes, from the logger that NFiboLogger looks up by
        /// name.
        /// </summary>
        private static readonly ILog logger = Nfib.Logger.NFiboLogger.Log4NetLogger;

        /// <summary>
        /// Manages the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void ManageException(Exception exception)
        {
            if (exception != null)
            {
                string additionalInformation = "More exception info: ";
                additionalInformation += "\n" + "Message:'" + exception.Message + "'";
                additionalInformation += "\n" + "Source:'" + exception.Source + "'";
                additionalInformation += "\n" + "StackTrace:'" + exception.StackTrace + "'";

                logger.Error("An exception has been ocurred", exception);
                logger.Info(additionalInformation);
            }
        }
    }
}
