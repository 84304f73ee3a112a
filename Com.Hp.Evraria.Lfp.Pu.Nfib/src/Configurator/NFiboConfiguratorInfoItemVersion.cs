/*
 * Holds a dotted version string as the "value" attribute and derives integer major and minor parts
 * from it. Each property splits the string on dots on every read, so the numbers always follow the
 * current string. A part that is not a number is logged and counts as 0.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
using System.Globalization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    public class NFiboConfiguratorInfoItemVersion
    {
        [XmlAttribute("value")]
        public string ValueVersion
        {
            get { return this.valueVersion; }
            set { this.valueVersion = value; }
        }

        public int MajorVersion
        {
            get
            {
                int tmp = 0;
                String[] vv = ValueVersion.Split(this.delimiterChars);

                try
                {
                    tmp = Convert.ToInt32(vv[0], CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    logger.Info("Error convert string current version to int major version: '" + vv[0] + "'");
                }

                return tmp;
            }
        }
        public int MinorVersion
        {
            get
            {
                int tmp = 0;
                // The string needs at least one dot: "2" has no second part, and vv[1] then throws
                // IndexOutOfRangeException, which the FormatException catch below does not handle.
                String[] vv = ValueVersion.Split(this.delimiterChars);

                try
                {
                    tmp = Convert.ToInt32(vv[1], CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    logger.Info("Error convert string current version to int minor version: '" + vv[1] + "'");
                }

                return tmp;
            }
        }
        /// <summary>
        /// The current version of the settings format; CheckNewVersionFile compares only its first
        /// two parts.
        /// </summary>
        private string valueVersion = "2.1.0.0";
        
        private static ILog logger = NFiboLogger.Log4NetLogger;

        private Char[] delimiterChars = {'.'};

        public NFiboConfiguratorInfoItemVersion()
        {
        }
    }
}
