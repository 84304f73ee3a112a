using System;
using HPLFPSDK.Types;


namespace IXVEVO.SdkInterop
{
    public partial class SdkContext
    {
        /// <summary>
        /// Asks the SDK for the device of this printer. Returns 0 when the SDK made it, so Device
        /// holds it from then on; any other result gives -1 and leaves Device null.
        /// </summary>
        private unsafe int NewPrinter()
        {
            int m_returnValue = -1;
            HPLFPSDK.IDevice* m_newDevice = null;

            Result m_resultSdkRequest = NativeMethods.hplfpsdk_newPrinter(this.m_ipAddress, this.m_printerModelName, &m_newDevice);

            resultSdkRequest = m_resultSdkRequest;

            SdkLogger.Trace(InteropLogLevel.Info, "SdkContext::NewPrinter -> " +
                "the SDK newPrinter method has been launched for (" + this.m_ipAddress + "). " +
                "HPLFPSDK::Types::Result (hplfpsdk_newPrinter) = " +
                LogData.GetSdkError(m_resultSdkRequest));

            if (m_resultSdkRequest == Result.OK)
            {
                m_device = m_newDevice;
                m_returnValue = 0;
            }

            return m_returnValue;
        }
    }

    /// <summary>
    /// The SDK library's entry points that the wrapper calls.
    /// </summary>
    internal static unsafe class NativeMethods
    {
        internal static Result hplfpsdk_init(LogLevel level)
        {
            return HPLFPSDK.Sdk.Init(level);
        }

        internal static Result hplfpsdk_release()
        {
            return HPLFPSDK.Sdk.Release();
        }

        internal static Result hplfpsdk_newPrinter(string ipAddress, string printerModelName, HPLFPSDK.IDevice** device)
        {
            return HPLFPSDK.Sdk.NewPrinter(ipAddress, printerModelName, device);
        }

        internal static Result hplfpsdk_discardPrinter(HPLFPSDK.IDevice* device)
        {
            return HPLFPSDK.Sdk.DiscardPrinter(device);
        }
    }
}
