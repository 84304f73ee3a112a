/*
 * Event data for running a solution's actions on a device: the device, the solution and an overall
 * success flag. The properties are unchecked read/write pairs, so Result stays false and the
 * references stay null until they are set.
 */
using System;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    public class ActionsEventArgs : EventArgs
    {
        private Device m_device;
        private Solution m_solution;
        private bool m_result;

        #region Properties

        public Device Device
        {
            get
            {
                return m_device;
            }
            set
            {
                m_device = value;
            }
        }
        public Solution Solution
        {
            get
            {
                return m_solution;
            }
            set
            {
                m_solution = value;
            }
        }

        public bool Result
        {
            get
            {
                return m_result;
            }
            set
            {
                m_result = value;
            }
        }

        #endregion
    }
}
