namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    using System.Collections.ObjectModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The papers list written for the printer drivers (medialist.xml): the list header and its papers.
    /// </summary>
    [XmlRoot("MediaList")]
    public class ConfigurationPaperInfo
    {
        private HPCCRegistryPaperList paperList = new HPCCRegistryPaperList();

        private Collection<HPCCRegistryPaper> papers = new Collection<HPCCRegistryPaper>();

        /// <summary>
        /// Gets or sets the list header: its version, paper count and update flag.
        /// </summary>
        public HPCCRegistryPaperList PaperList
        {
            get { return this.paperList; }
            set { this.paperList = value; }
        }

        /// <summary>
        /// Gets the papers of the list.
        /// </summary>
        [XmlElement("Paper")]
        public Collection<HPCCRegistryPaper> Papers
        {
            get { return this.papers; }
        }
    }
}
