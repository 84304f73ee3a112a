namespace PrivoNia.MetricDatum
{
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Cultures and shutdown cause of the session. The cultures are written to the file by name.
    /// </summary>
    public class GlobalVariables
    {
        [XmlIgnore]
        public CultureInfo OsCulture { get; set; }

        [XmlIgnore]
        public CultureInfo AppCulture { get; set; }

        [XmlElement("OsCulture")]
        public string OsCultureName
        {
            get { return this.OsCulture == null ? null : this.OsCulture.Name; }
            set { this.OsCulture = value == null ? null : new CultureInfo(value); }
        }

        [XmlElement("AppCulture")]
        public string AppCultureName
        {
            get { return this.AppCulture == null ? null : this.AppCulture.Name; }
            set { this.AppCulture = value == null ? null : new CultureInfo(value); }
        }

        public string ShutdownCause { get; set; }
    }
}
