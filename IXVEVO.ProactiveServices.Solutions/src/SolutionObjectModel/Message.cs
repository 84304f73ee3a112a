/*
 * A named message whose Value has variable placeholders replaced on every read, using user, system
 * and custom sources; Name is returned as stored. Both start empty.
 */
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public class Message
    {
        private string m_value;
        private string m_name;

        public Message()
        {
            m_name = "";
            m_value = "";
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string Value
        {
            get
            {
                return VariablesManager.Instance.Replace(m_value, VariableSources.User | VariableSources.System | VariableSources.Custom);
            }
            set
            {
                m_value = value;
            }
        }
    }
}
