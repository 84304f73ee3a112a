/*
 * Event data that carries a single action run on a device: the device, the action, a status
 * message, the outcome and any exception. Every property is a plain read/write pair with no
 * checks, so any of them may be null until a handler or raiser sets it.
 */
using System;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    public class ActionEventArgs : EventArgs
    {
        #region Fields

        private Device m_device;
        /// <summary>
        /// The type is fully qualified because both imported namespaces define an Action, so the
        /// short name would be ambiguous.
        /// </summary>
        private IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action m_action;
        private string m_statusMessage;
        private ExecuteActionResult m_result;
        private Exception m_exception;

        #endregion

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

        public IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action Action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }

        public string StatusMessage
        {
            get
            {
                return m_statusMessage;
            }
            set
            {
                m_statusMessage = value;
            }
        }

        public ExecuteActionResult Result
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

        /// <summary>
        /// Exposes the m_exception field; the property name and field name differ.
        /// </summary>
        public Exception Error
        {
            get
            {
                return m_exception;
            }
            set
            {
                m_exception = value;
            }
        }

        #endregion
    }
}
