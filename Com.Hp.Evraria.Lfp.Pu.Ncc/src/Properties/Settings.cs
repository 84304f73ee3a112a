/*
 * Holds the default addresses of the printer's web services as application-scoped settings, shared
 * through one instance. Each property reads the settings store under its own name, and gets the
 * value in its DefaultSettingValue attribute when the configuration file has no entry for it.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Ncc.Properties {

    /// <summary>
    /// Settings of the library: the default addresses of the printer's web services. A service
    /// built with a printer address uses that address instead.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the instance so that calls to it from several threads are serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application-scoped settings are read-only at run time, which is why these properties
        /// have no setter.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8088/PaperManagementService")]
        public string FenvoRa_WebReferencePM_PaperManagementService {
            get {
                // The key must match the property name exactly, or the read throws
                // SettingsPropertyNotFoundException.
                return ((string)(this["FenvoRa_WebReferencePM_PaperManagementService"]));
            }
        }

        /// <summary>
        /// Kept as a separate entry from the paper management address above, so the configuration
        /// file can point each service at its own address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8088/PaperManagementService47")]
        public string FenvoRa_WebReferencePM_Juno_Jaguar_PaperManagementService {
            get {
                return ((string)(this["FenvoRa_WebReferencePM_Juno_Jaguar_PaperManagementService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8088/CalibrationsService")]
        public string FenvoRa_WebReferenceRM_CalibrationsService {
            get {
                // The indexer returns an object, so the cast is needed to return a string.
                return ((string)(this["FenvoRa_WebReferenceRM_CalibrationsService"]));
            }
        }
    }
}
