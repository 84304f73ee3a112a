using System;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// A solution step whose kind is given by Type, configured through attributes and parameters.
    /// </summary>
    public class Action : Statement
    {
        #region Members
        
        private AttributesDictionary m_attributes;
        private ParametersDictionary m_parameters;        
        private ActionType m_type;
        private bool m_isCritical;
        private string m_status;
        private StatusType m_statusType;

        #endregion

        #region Init

        /// <summary>
        /// IsCritical starts false and StatusType starts at message, the enum's first member.
        /// </summary>
        public Action()
        {
            m_attributes = new AttributesDictionary();
            m_parameters = new ParametersDictionary();
            m_status = String.Empty;
            // None marks an action whose type has not been read yet.
            m_type = ActionType.None;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets all the action's attributes
        /// </summary>
        public AttributesDictionary Attributes
        {
            get { return m_attributes; }
        }

        /// <summary>
        /// Gets or sets action's type
        /// </summary>
        public ActionType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Gets all the parameters of the action
        /// </summary>
        public ParametersDictionary Parameters
        {
            get { return m_parameters; }
        }

        /// <summary>
        /// Gets or sets if the action is critical
        /// </summary>
        public bool IsCritical
        {
            get { return m_isCritical; }
            set { m_isCritical = value; }
        }

        /// <summary>
        /// Gets or sets the status of the action
        /// </summary>
        public string Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// Gets or sets the status type of the action
        /// </summary>
        public StatusType StatusType
        {
            get { return m_statusType; }
            set { m_statusType = value; }
        }

        #endregion
    }
}
