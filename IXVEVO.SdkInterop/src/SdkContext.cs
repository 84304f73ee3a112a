/*
 * Wraps one native printer device pointer from the HPLFPSDK library and turns queries against it
 * into strings for managed callers. The constructor stores the address and model name, then calls
 * NewPrinter and only logs whether it returned 0. Each Get method builds a fresh managed helper,
 * passes it the Device pointer, and returns the helper's string, or an empty string if the helper
 * throws. DiscardPrinter releases the device through hplfpsdk_discardPrinter and clears the
 * pointer only when the SDK answers OK; Dispose calls it while the pointer is still set. The
 * expected order is construct, query, then DiscardPrinter or Dispose.
 */
using System;
using HPLFPSDK.Types;


namespace IXVEVO.SdkInterop
{
    public partial class SdkContext : IDisposable
    {
        /// <summary>
        /// Every method except Dispose reads the pointer through this virtual property, so an
        /// override changes which device the queries and the release use. Dispose reads m_device
        /// directly instead.
        /// </summary>
        internal virtual unsafe HPLFPSDK.IDevice* Device
        {
            get
            {
                return m_device;
            }
        }

        /// <summary>
        /// A nonzero result from NewPrinter is only logged, not thrown, so a caller gets an object
        /// even when creation failed and should check IsDeviceNull before querying.
        /// </summary>
        public SdkContext(string ipAddress, string printerModelName)
        {
            this.m_ipAddress = ipAddress;
            this.m_printerModelName = printerModelName;
            // Starts at ERROR so the field reads ERROR until a discard has succeeded.
            this.resultSdkRequest = Result.ERROR;

            SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::SdkContext -> " +
                "Initialize the SdkContext.");

            //---------------------------------------------------------
            // Create the the printer SDK object.
            if (NewPrinter() == 0)
            {
                SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::SdkContext -> " +
                    "The Device object has been created.");
            }
            else
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::SdkContext -> " +
                    "The Device object hasn't created.");
            }
            //---------------------------------------------------------
        }

        /// <summary>
        /// Leaves m_device, m_ipAddress and m_printerModelName at their defaults, so IsDeviceNull
        /// returns true and DiscardPrinter returns -1 without calling the SDK.
        /// </summary>
        public SdkContext()
        {
        }

        /// <summary>
        /// Holds the native device that this object releases. DiscardPrinter resets it to null only
        /// after a successful release, and Dispose tests it to decide whether a release is still
        /// pending.
        /// </summary>
        unsafe private HPLFPSDK.IDevice* m_device;


        /// <summary>
        /// Returns true when Device is null and logs either way, tagging the message with the
        /// stored address; a null address simply concatenates as empty text.
        /// </summary>
        public unsafe bool IsDeviceNull()
        {
            bool m_isDeviceNull = false;

            if (Device == null)
            {
                m_isDeviceNull = true;

                SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::IsDeviceNull -> " +
                    "The Device (" + this.m_ipAddress + ") is null.");
            }
            else
            {
                SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::IsDeviceNull -> " +
                    "The Device (" + this.m_ipAddress + ") is not null.");
            }

            return m_isDeviceNull;
        }

        /// <summary>
        /// Returns 0 only when the SDK reports OK and the pointer has been cleared, otherwise -1.
        /// For example, a second call after a successful one finds Device null, skips the SDK call
        /// and returns -1, because the result was reset to ERROR at the start.
        /// </summary>
        public unsafe int DiscardPrinter()
        {
      		int m_returnValue = -1;

            // Reset before the null check so an OK left over from an earlier call cannot make a
            // call with no device count as success.
            resultSdkRequest = Result.ERROR;

            try
            {
                SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::DiscardPrinter -> " +
                    "Start the DiscardPrinter() method.");

                //Discard the executed request.
                if (Device != null)
                {
                    SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::DiscardPrinter -> " +
                        "Releasing device (" + this.m_ipAddress + ")");

                    Result m_resultSdkRequest = NativeMethods.hplfpsdk_discardPrinter(Device);

                    // Stored in the field so the OK check below and later readers see this call's
                    // outcome.
                    resultSdkRequest = m_resultSdkRequest;

                    SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::DiscardPrinter -> " +
                        "the SDK discardPrinter method has been launched. " +
                        "HPLFPSDK::Types::Result (hplfpsdk_discardPrinter) = " +
                        LogData.GetSdkError(m_resultSdkRequest));
                }

                // On any result other than OK the pointer is kept, so a later Dispose will call
                // DiscardPrinter again.
                if (resultSdkRequest == Result.OK)
                {
                    SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::DiscardPrinter -> " +
                        "Device set to null pointer.");

                    m_device = null;

                    m_returnValue = 0;
                }
            }
            catch (System.AccessViolationException e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::DiscardPrinter -> " +
                    "access violation exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::DiscardPrinter -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_returnValue;
        }

        /// <summary>
        /// Like the other Get methods, it creates a new helper on every call, replacing the one
        /// stored in the field. It passes Device even if it is null, and turns any exception into
        /// an empty string. An empty result therefore means either failure or empty helper output.
        /// </summary>
        public unsafe string GetPrinterStatus()
        {
            string m_return = "";

            try
            {
                sdkPrinterStatus = new SdkPrinterStatusManaged();
                m_return = sdkPrinterStatus.GetPrinterStatus(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// Same pattern as GetPrinterStatus; the helper's GetPrinterConfiguration builds the
        /// returned string from Device.
        /// </summary>
        public unsafe string GetPrinterInfo()
        {
            string m_return = "";

            try
            {
                sdkPrinterDetails = new SdkPrinterDetailsManaged();
                m_return = sdkPrinterDetails.GetPrinterConfiguration(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterInfo -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// Same pattern, using a new ink system helper on each call.
        /// </summary>
        public unsafe string GetPrinterInkSystemStatus()
        {
            string m_return = "";

            try
            {
                sdkPrinterInkSystem = new SdkPrinterInkSystemManaged();
                m_return = sdkPrinterInkSystem.GetPrinterInkStatus(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterInkSystemStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// Same pattern, using a new printhead helper on each call.
        /// </summary>
        public unsafe string GetPrintheadSystemStatus()
        {
            string m_return = "";

            try
            {
                sdkPrintheadSystem = new SdkPrintheadSystemManaged();
                m_return = sdkPrintheadSystem.GetPrintheadStatus(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrintheadSystemStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// Same pattern, using a new input devices helper on each call.
        /// </summary>
        public unsafe string GetPrinterInputDevicesStatus()
        {
            string m_return = "";

            try
            {
                sdkInputDevices = new SdkInputDevicesManaged();
                m_return = sdkInputDevices.GetPrinterInputDevicesStatus(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterInputDevicesStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// Same pattern, using a new output devices helper on each call.
        /// </summary>
        public unsafe string GetPrinterOutputDevicesStatus()
        {
            string m_return = "";

            try
            {
                sdkOutputDevices = new SdkOutputDevicesManaged();
                m_return = sdkOutputDevices.GetPrinterOutputDevicesStatus(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterOutputDevicesStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// Same pattern, using a new maintenance supplies helper on each call.
        /// </summary>
        public unsafe string GetPrinterMaintenanceSystemStatus()
        {
            string m_return = "";

            try
            {
                sdkMaintenanceSupplies = new SdkMaintenanceSuppliesManaged();
                m_return = sdkMaintenanceSupplies.GetPrinterMaintenanceSystemStatus(Device);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterMaintenanceSystemStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// The alert filter is passed to the helper unchanged, alongside Device; no check is made
        /// on it here.
        /// </summary>
        public unsafe string GetPrinterAlertsStatus(string m_alertFilter)
        {
            string m_return = "";

            try
            {
                sdkPrinterAlerts = new SdkPrinterAlertsManaged();
                m_return = sdkPrinterAlerts.GetPrinterAlertsStatus(Device, m_alertFilter);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetPrinterAlertsStatus -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }

        /// <summary>
        /// The media key is passed to the helper unchanged; failures give an empty string, as in
        /// the other Get methods.
        /// </summary>
        public unsafe string GetMediaInformation(string m_mediaKey)
        {
            string m_return = "";

            try
            {
                sdkPrinterMedias = new SdkPrinterMediasManaged();
                m_return = sdkPrinterMedias.GetMediaInformation(Device, m_mediaKey);
            }
            catch (Exception e)
            {
                SdkLogger.Trace(InteropLogLevel.Error, "SdkContext::GetMediaInformation -> " +
                    "general exception: ");

                SdkLogger.Trace(InteropLogLevel.Error, e.Message);
            }

            return m_return;
        }


        /// <summary>
        /// Releases the native device through DiscardPrinter when it has not already been
        /// discarded.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            // Releases only on the disposing path and only while m_device is set, so disposing
            // after a successful DiscardPrinter does nothing. A failed release leaves the pointer
            // set, and a later Dispose tries again.
            if (disposing && m_device != null)
            {
                DiscardPrinter();
            }
            return;
        }

        public void Dispose() {
            this.Dispose(true);
            // Called after the release attempt, whatever DiscardPrinter returned.
            GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Outcome of the most recent DiscardPrinter call, or ERROR when no SDK call was made.
        /// </summary>
        Result resultSdkRequest;

        SdkConnectionManaged sdkConnection;

        /// <summary>
        /// This and the following helper fields each hold the instance created by the latest call
        /// to the matching Get method.
        /// </summary>
        SdkPrinterStatusManaged sdkPrinterStatus;

        SdkPrinterDetailsManaged sdkPrinterDetails;

        SdkPrinterInkSystemManaged sdkPrinterInkSystem;

        SdkPrintheadSystemManaged sdkPrintheadSystem;

        SdkInputDevicesManaged sdkInputDevices;

        SdkOutputDevicesManaged sdkOutputDevices;

        SdkMaintenanceSuppliesManaged sdkMaintenanceSupplies;

        SdkPrinterAlertsManaged sdkPrinterAlerts;

        SdkPrinterMediasManaged sdkPrinterMedias;

        /// <summary>
        /// Used only in log messages to identify the device.
        /// </summary>
        string m_ipAddress;


        /// <summary>
        /// Set by the two-argument constructor.
        /// </summary>
        string m_printerModelName;
    }
}
