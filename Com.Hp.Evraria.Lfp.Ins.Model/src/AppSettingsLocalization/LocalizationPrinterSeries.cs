using System.Collections.Generic;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization
{
    /// <summary>
    /// This class provide the PrinterSeries information.
    /// </summary>
    public class LocalizationPrinterSeries
    {
        /// <summary>
        /// Public property to get/set StringList property <see cref="StringList" />
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [XmlElement("S")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        public List<AppSettings.LocalizationString> StringList
        {
            // Holds the series texts, one entry per S element; with no S elements the list stays
            // null.
            get;
            set;
        }
    }
}
