using System;

namespace IXVEVO.ProactiveServices.Solutions
{
    /// <summary>
    /// Provides arguments for the solution request event
    /// </summary>
    public class RequestEventArgs : EventArgs
    {
        #region Members

        /// <summary>
        /// Both fields are set only through the internal setters, so handlers see read-only values.
        /// </summary>
        string                  m_deviceModel;
        int                     m_totalNumberOfSolutions;

        #endregion

        #region Constructors to invoke events

        /// <summary>
        /// Overloaded initialzing constructor for invoking the request events
        /// </summary>
        /// <param name="deviceModel">Current device model</param>
        internal RequestEventArgs(string deviceModel)
        {
            SetDeviceModel(deviceModel);
        }

        /// <summary>
        /// Overloaded initialzing constructor for invoking the request events
        /// </summary>
        /// <param name="deviceModel">Current device model</param>
        /// <param name="totalNumberOfSolutions">Total number of solutions remaining</param>
        internal RequestEventArgs(string deviceModel, int totalNumberOfSolutions)
        {
            // Device model is set before the count, though the two are independent.
            SetDeviceModel(deviceModel);
            SetTotalNumberOfSolutions(totalNumberOfSolutions);
        }

        #endregion

        #region Properties
        /// <summary>
        /// The model passed when the event was raised; may be null if the caller passed null.
        /// </summary>
        public string DeviceModel
        {
            get
            {
                return m_deviceModel;
            }
        }
        /// <summary>
        /// Zero when the single-argument constructor was used.
        /// </summary>
        public int TotalNumberOfSolutions
        {
            get
            {
                return m_totalNumberOfSolutions;
            }
        }
        #endregion

        #region Set Properties

        internal void SetDeviceModel(string value)
        {
            m_deviceModel = value;
        }

        internal void SetTotalNumberOfSolutions(int value)
        {
            m_totalNumberOfSolutions = value;
        }
        #endregion
    }
}
