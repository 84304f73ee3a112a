/*
 * Defines the shape that XmlSerializer maps the device's package manager status document onto. The
 * root element's mapped children become firmware-release entries or upgrade-progress entries, all
 * held in one untyped array in document order. UpgradeService deserializes a downloaded status
 * document into these classes. Every value stays a string, so callers must parse any dates or
 * progress numbers themselves.
 */
using System.Xml.Serialization;

namespace RalriNex.Data
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.hp.com/pkgm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.hp.com/pkgm", IsNullable = false)]
    public class PackageManagerStatus
    {

        private object[] itemsField;

        /// <summary>
        /// Each child element named CurrentFW becomes a PackageManagerStatusCurrentFW, and each
        /// CurrentUpgradeStatus becomes a PackageManagerStatusCurrentUpgradeStatus, kept in one
        /// array in document order. Callers must type-test each item, because the array is declared
        /// as object. The Unqualified form means these child elements are matched without the
        /// root's XML namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CurrentFW", typeof(PackageManagerStatusCurrentFW), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("CurrentUpgradeStatus", typeof(PackageManagerStatusCurrentUpgradeStatus), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PackageManagerStatusCurrentFW
    {

        private string releaseNameField;

        private string installDateField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReleaseName
        {
            get
            {
                return this.releaseNameField;
            }
            set
            {
                this.releaseNameField = value;
            }
        }

        /// <summary>
        /// Kept as the element's raw text; no date format is parsed or checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstallDate
        {
            get
            {
                return this.installDateField;
            }
            set
            {
                this.installDateField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PackageManagerStatusCurrentUpgradeStatus
    {

        private string statusField;

        /// <summary>
        /// Progress stays the element's text; nothing here converts it to a number or checks its
        /// range.
        /// </summary>
        private string uploadProgressField;

        private string packageTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadProgress
        {
            get
            {
                return this.uploadProgressField;
            }
            set
            {
                this.uploadProgressField = value;
            }
        }

        /// <summary>
        /// Like the other members, this is matched by an unqualified element of the same name; an
        /// element that is absent leaves the value null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PackageType
        {
            get
            {
                return this.packageTypeField;
            }
            set
            {
                this.packageTypeField = value;
            }
        }
    }
}
