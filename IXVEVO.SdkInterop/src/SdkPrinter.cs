/*
 * Wraps single SDK device queries so that each one returns its XML answer as a string and leaves a
 * log line behind. SdkConnectionManaged starts and stops the native library. Each query class
 * calls one method on an IDevice pointer supplied by the caller, keeps the returned Result in its
 * own field, and hands the result and XML to SdkPrinter.SdkAnswer. SdkAnswer logs through
 * SdkLogger.Trace at Info or Error, depending on success, and replaces the XML with an empty
 * string on any result other than OK. None of the query classes keep the device pointer they are
 * given.
 */
namespace IXVEVO.SdkInterop
{
    using System;


    /// <summary>
    /// Besides the shared SdkAnswer helper, it holds a device pointer that starts null and a count
    /// that starts at zero.
    /// </summary>
    public class SdkPrinter:IDisposable
    {

        unsafe private HPLFPSDK.IDevice* m_device = null;
        uint m_count = 0;
        /// <summary>
        /// Virtual and internal, so subclasses in this assembly may override it; the base returns
        /// m_count.
        /// </summary>
        virtual internal uint Count
        {
            get
            {
                return m_count;
            }
        }

        /// <summary>
        /// Logs the SDK result of a query and gives its XML answer, or an empty string when the
        /// result is not OK.
        /// </summary>
        internal static string SdkAnswer(string method, HPLFPSDK.Types.Result result, string xml)
        {
            // Only RESULT_OK counts as success; warning codes such as
            // RESULT_WARNING_DEVICE_NOT_CONNECTED are handled like errors here.
            bool m_isOk = result == HPLFPSDK.Types.Result.RESULT_OK;

            // For example, a timeout logs at Error as "SdkPrinterStatusManaged::GetPrinterStatus
            // -> HPLFPSDK::Types::Result = RESULT_ERROR_TIMEOUT: The operation failed because of a
            // timeout."
            SdkLogger.Trace(m_isOk ? InteropLogLevel.Info : InteropLogLevel.Error, method + " -> " +
                "HPLFPSDK::Types::Result = " + LogData.GetSdkError(result));

            // Callers detect failure by the empty string, and an OK result whose XML is empty
            // looks the same. XML returned with an OK result is passed through unchanged, null
            // included.
            return m_isOk ? xml : "";
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Starts and stops the SDK library for the whole program. The level name is read by
    /// LogData.GetSdkLevelLog, so an unknown name starts the SDK with its log off.
    /// </summary>
    public class SdkConnectionManaged
    {
        /// <summary>
        /// Converts the level name first, then initializes the SDK. The outcome is logged at Info
        /// whether or not it succeeded, so only the message text tells the two apart; nothing is
        /// returned or thrown.
        /// </summary>
        public static void Init(string levelLogSdk)
        {
            HPLFPSDK.Types.Result m_resultSdkRequest = NativeMethods.hplfpsdk_init(LogData.GetSdkLevelLog(levelLogSdk));

            SdkLogger.Trace(InteropLogLevel.Info, "SdkConnectionManaged::Init -> " +
                "HPLFPSDK::Types::Result (hplfpsdk_init) = " + LogData.GetSdkError(m_resultSdkRequest));
        }

        /// <summary>
        /// Logged the same way as Init, at Info whatever the result.
        /// </summary>
        public static void Release()
        {
            HPLFPSDK.Types.Result m_resultSdkRequest = NativeMethods.hplfpsdk_release();

            SdkLogger.Trace(InteropLogLevel.Info, "SdkConnectionManaged::Release -> " +
                "HPLFPSDK::Types::Result (hplfpsdk_release) = " + LogData.GetSdkError(m_resultSdkRequest));
        }
    }

    /// <summary>
    /// Wraps the SDK printer status request. Dispose does nothing beyond suppressing
    /// finalization.
    /// </summary>
    public class SdkPrinterStatusManaged:IDisposable
    {

        /// <summary>
        /// Result of the most recent query on this object; before any query it holds
        /// RESULT_NOT_SUPPORTED.
        /// </summary>
        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterStatusManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        /// <summary>
        /// The pointer is dereferenced directly, so it must point to a live device for the whole
        /// call. The SDK fills m_xml through the out parameter.
        /// </summary>
        public unsafe string GetPrinterStatus(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterStatus(out m_xml);

            return SdkPrinter.SdkAnswer("SdkPrinterStatusManaged::GetPrinterStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape as SdkPrinterStatusManaged, applied to the printer configuration query.
    /// </summary>
    public class SdkPrinterDetailsManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterDetailsManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        public unsafe string GetPrinterConfiguration(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterConfiguration(out m_xml);

            return SdkPrinter.SdkAnswer("SdkPrinterDetailsManaged::GetPrinterConfiguration", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape, applied to the ink status query.
    /// </summary>
    public class SdkPrinterInkSystemManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterInkSystemManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        public unsafe string GetPrinterInkStatus(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterInkStatus(out m_xml);

            return SdkPrinter.SdkAnswer("SdkPrinterInkSystemManaged::GetPrinterInkStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape, applied to the printhead status query.
    /// </summary>
    public class SdkPrintheadSystemManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrintheadSystemManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        public unsafe string GetPrintheadStatus(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrintheadStatus(out m_xml);

            return SdkPrinter.SdkAnswer("SdkPrintheadSystemManaged::GetPrintheadStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
    /// <summary>
    /// Same shape, applied to the input devices status query.
    /// </summary>
    public class SdkInputDevicesManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkInputDevicesManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        public unsafe string GetPrinterInputDevicesStatus(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterInputDevicesStatus(out m_xml);

            return SdkPrinter.SdkAnswer("SdkInputDevicesManaged::GetPrinterInputDevicesStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape, applied to the media information query, with a media key passed through.
    /// </summary>
    public class SdkPrinterMediasManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterMediasManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        /// <summary>
        /// mediaKey goes to the SDK unchanged, with no checks here; the SDK's result alone decides
        /// whether the XML comes back.
        /// </summary>
        public unsafe string GetMediaInformation(HPLFPSDK.IDevice* device, string mediaKey)
        {
            string m_xml;
            resultSdkRequest = device->GetMediaInformation(mediaKey, out m_xml);

            return SdkPrinter.SdkAnswer("SdkPrinterMediasManaged::GetMediaInformation", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape, applied to the output devices status query.
    /// </summary>
    public class SdkOutputDevicesManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkOutputDevicesManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        public unsafe string GetPrinterOutputDevicesStatus(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterOutputDevicesStatus(out m_xml);

            return SdkPrinter.SdkAnswer("SdkOutputDevicesManaged::GetPrinterOutputDevicesStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape, applied to the maintenance system status query.
    /// </summary>
    public class SdkMaintenanceSuppliesManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkMaintenanceSuppliesManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        public unsafe string GetPrinterMaintenanceSystemStatus(HPLFPSDK.IDevice* device)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterMaintenanceSystemStatus(out m_xml);

            return SdkPrinter.SdkAnswer("SdkMaintenanceSuppliesManaged::GetPrinterMaintenanceSystemStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
    /// <summary>
    /// Same shape, applied to the alerts status query, with a filter passed through.
    /// </summary>
    public class SdkPrinterAlertsManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterAlertsManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
        }

        /// <summary>
        /// alertFilter goes to the SDK unchanged; this wrapper does no filtering of its own.
        /// </summary>
        public unsafe string GetPrinterAlertsStatus(HPLFPSDK.IDevice* device, string alertFilter)
        {
            string m_xml;
            resultSdkRequest = device->GetPrinterAlertsStatus(alertFilter, out m_xml);

            return SdkPrinter.SdkAnswer("SdkPrinterAlertsManaged::GetPrinterAlertsStatus", resultSdkRequest, m_xml);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
