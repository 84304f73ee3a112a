/*
 * Event data for a failed request: an error code and message that are read-only to outside code
 * but can be changed by internal setters. The catalogue variant adds the device model the request
 * was made for. Both constructors are internal, so only this assembly creates these objects.
 */
using System;

namespace IXVEVO.ProactiveServices.Solutions
{
    public abstract class RequestErrorEventArgs : EventArgs
    {
        private string m_errorCode;
        private string m_errorMessage;

        internal RequestErrorEventArgs(string errorCode, string errorMessage)
        {
            this.SetErrorCode(errorCode);
            this.SetErrorMessage(errorMessage);
        }

        public string ErrorCode
        {
            get
            {
                return m_errorCode;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return m_errorMessage;
            }
        }

        /// <summary>
        /// Internal only, so code outside the assembly can read ErrorCode but not change it; the
        /// same holds for the other setters.
        /// </summary>
        internal void SetErrorCode(string value)
        {
            m_errorCode = value;
        }

        internal void SetErrorMessage(string value)
        {
            m_errorMessage = value;
        }
    }

    /// <summary>
    /// Concrete data for a failed catalogue request; it adds DeviceModel to the inherited code and
    /// message.
    /// </summary>
    public class CatalogueRequestErrorEventArgs : RequestErrorEventArgs
    {
        private string m_deviceModel;

        internal CatalogueRequestErrorEventArgs(string deviceModel, string errorCode, string errorMessage): base(errorCode, errorMessage)
        {
            this.SetDeviceModel(deviceModel);
        }

        public string DeviceModel
        {
            get
            {
                return m_deviceModel;
            }
        }

        internal void SetDeviceModel(string value)
        {
            m_deviceModel = value;
        }
    }
}
