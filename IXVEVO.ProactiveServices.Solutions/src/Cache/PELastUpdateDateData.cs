/*
 * Holds two strings, exposed as UD and PM, with plain get and set, no checks, and null accepted;
 * it has no behaviour beyond storing them.
 */
namespace IXVEVO.ProactiveServices.Solutions.Cache
{
    internal class PELastUpdateDateData
    {
        private string m_updateDate;
        private string m_printerModel;

        internal string UD
        {
            set
            {
                m_updateDate = value;
            }
            get
            {
                return m_updateDate;
            }
        }

        internal string PM
        {
            set
            {
                m_printerModel = value;
            }
            get
            {
                return m_printerModel;
            }
        }
    }
}
