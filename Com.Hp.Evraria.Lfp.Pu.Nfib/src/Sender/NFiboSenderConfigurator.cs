/*
 * Supplies the in-code fallback values for the sender settings: single items such as Active or
 * Method, plus the Headers collection that NFiboSender reads through the base configurator. Each
 * instance builds its own two dictionaries in the constructor, and the three overrides read or
 * write them by key.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Sender
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;

    public class NFiboSenderConfigurator : NFiboConfigurator
    {
        private Dictionary<string, string> defaultConfig;

        private Dictionary<string, string> defaultHeaderConfig;

        public NFiboSenderConfigurator() 
        {
            // XML file id
            this.Module = FiboModule.Sender;
            // Each instance gets fresh dictionaries, so SetDefaultConfigValue on one configurator
            // does not affect another.
            this.defaultConfig = GetDefaultConfig();
            this.defaultHeaderConfig = GetDefaultHeaderConfig();
        }


        protected override string GetDefaultConfigValue(string item)
        {
            // An item with no default throws KeyNotFoundException from the dictionary indexer.
            return this.defaultConfig[item];
        }

        protected override void SetDefaultConfigValue(string item, string value)
        {
            // Adds the item if it is absent, otherwise replaces its value.
            this.defaultConfig[item] = value;
        }

        protected override Dictionary<string, string> GetDefaultConfigCollection(string item, string collection)
        {
            Dictionary<string, string> outCollection = null;
            // Only the exact, case-sensitive pair Headers and header is known, so ("Headers",
            // "Header") falls through and throws. The instance's own dictionary is returned rather
            // than a copy, so a caller's changes persist.
            if (item == "Headers" && collection == "header")
            {
                outCollection = this.defaultHeaderConfig;
            }

            if (outCollection == null)
            {
                throw new SettingsPropertyNotFoundException("item=" + item + " collection=" + collection);
            }

            return outCollection;
        }

        /// <summary>
        /// Default to use if there is no default XML configuration file of [NFiboSender.xml]
        /// </summary>
        /// <returns>dictionary</returns>
        private static Dictionary<string, string> GetDefaultConfig()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                { "Active", "1" },
                { "ServersFile", "XMLCipServers.xml" },
                { "KeepAlive", "0" },
                { "Method", "POST" },
                { "UserAgent", "NFibonacci for PU/2.0" },
                { "ProtocolVersion", "10" },
                { "Accept", "*/*" },
                { "ContentType", "application/x-www-form-urlencoded" }
            };

            return dic;
        }

        /// <summary>
        /// Default to use if there is no default XML configuration file of [NFiboSender.xml]
        /// </summary>
        /// <returns>dictionary</returns>
        private static Dictionary<string, string> GetDefaultHeaderConfig()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                { "OS_type", "windows" },
                { "Cache-Control", "no-cache" },
                { "Accept-Language", "en-us" },
                { "Accept-Encoding", "gzip,deflate" },
                { "Accept-Charset", "ISO-8859-1,utf-8;q=0.66,*;q=0.66" }
                
            };

            return dic;
        }
    }
}
