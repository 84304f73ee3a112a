using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// This class provide the localization string information.
    /// </summary>
    public class LocalizationString
    {
        /// <summary>
        /// Public property to get/set Id property <see cref="Id" />
        /// </summary>
        [XmlAttribute("id")]
        public string Id
        {
            // Key used to look the text up; the string lists do not enforce unique ids.
            get;
            set;
        }

        /// <summary>
        /// Public property to get/set Value property <see cref="Value" />
        /// </summary>
        [XmlText]
        public string Value
        {
            // Taken from the element's text content, e.g. <S id="x">Hello</S> gives "Hello".
            get;
            set;
        }
    }
}
