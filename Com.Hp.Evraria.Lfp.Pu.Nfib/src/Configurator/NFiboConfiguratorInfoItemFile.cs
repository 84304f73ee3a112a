/*
 * Supplies default configuration values to the NFiboConfigurator base through three overrides,
 * backed by a one-entry map built per instance. Only the three-argument constructor creates that
 * map, so the value getter and setter need an instance built that way.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    public class NFiboConfiguratorInfoItemFile : NFiboConfigurator
    {
        private Dictionary<string, string> defaultConfig;

        public NFiboConfiguratorInfoItemFile()
        {
        }
        public NFiboConfiguratorInfoItemFile(string productNumber, string serialNumber, string firmwareVersion)
        {
            ProductNumber = productNumber;
            SerialNumber = serialNumber;
            FWVersion = firmwareVersion;
            defaultConfig = GetDefaultConfig();
        }

        protected override string GetDefaultConfigValue(string item)
        {
            // Any key other than "UnitTest_Looping" throws KeyNotFoundException from the
            // dictionary indexer.
            return defaultConfig[item];
        }
        protected override void SetDefaultConfigValue(string item, string value)
        {
            // Adds the key if it is new; the change stays in this instance because
            // GetDefaultConfig builds a new dictionary on each call.
            defaultConfig[item] = value;
        }
        protected override Dictionary<string, string> GetDefaultConfigCollection(string item, string collection)
        {
            // Both arguments are ignored, and every call returns a new one-entry map.
            return new Dictionary<string, string>()
            {
                { "UnitTest_DefaultValue", "100" }
            };
        }

        private static Dictionary<string, string> GetDefaultConfig()
        {
            return new Dictionary<string, string>()
            {
                { "UnitTest_Looping", "60000" }
            };
        }
    }
}
