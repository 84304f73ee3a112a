namespace IXVEVO.SdkInterop
{
    using System;


    /// <summary>
    /// Holds a raw pointer to a kit device. Any code that reads or writes m_device must sit in an
    /// unsafe context, and the project must allow unsafe code.
    /// </summary>
    public class SdkPrinter:IDisposable
    {

        unsafe private HPLFPSDK.IDevice* m_device = null;
        uint m_count = 0;
        /// <summary>
        /// virtual internal: only types in this assembly can read or override it. The base version
        /// returns m_count, which starts at 0.
        /// </summary>
        virtual internal uint Count
        {
            get
            {
                return m_count;
            }
        }

        /// <summary>
        /// Override point for subclasses. The base body releases nothing, including m_device.
        /// </summary>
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
    /// Placeholder for a printer status request. Dispose does nothing beyond suppressing
    /// finalization.
    /// </summary>
    public class SdkPrinterStatusManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterStatusManaged()
        {

           // Starts as RESULT_NOT_SUPPORTED rather than RESULT_OK, so a fresh object never reports
           // success. GetSdkError would describe it as not supported for the configured model.
           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    /// The details, ink, printhead, input, media, output, maintenance and alert classes below
    /// follow the same pattern. Each starts at RESULT_NOT_SUPPORTED and has an empty Dispose(bool)
    /// as the override point.
    /// </summary>
    public class SdkPrinterDetailsManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterDetailsManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkPrinterInkSystemManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterInkSystemManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkPrintheadSystemManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrintheadSystemManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkInputDevicesManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkInputDevicesManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkPrinterMediasManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterMediasManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkOutputDevicesManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkOutputDevicesManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkMaintenanceSuppliesManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkMaintenanceSuppliesManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
    public class SdkPrinterAlertsManaged:IDisposable
    {

        private HPLFPSDK.Types.Result resultSdkRequest;
        public SdkPrinterAlertsManaged()
        {

           resultSdkRequest = HPLFPSDK.Types.Result.RESULT_NOT_SUPPORTED;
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
