/*
 * Holds the scheduler section of the configuration as an object mapped by XmlSerializer. The
 * scalar settings are plain read/write properties. The four named lists are get-only collections
 * that start with built-in entries. When a document is read, the serializer adds each list item to
 * the existing collection, and DefaultedCollection drops its built-in entries on the first add. A
 * list present in the file therefore replaces the defaults as a whole, while an absent or empty
 * list keeps them. Elements missing from the file leave the field initializers in place.
 */
using System.Xml;
using System.Xml.Serialization;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    /// <summary>
    /// Scheduler settings; each collection holds one entry per named mode, "Main" and "Error".
    /// </summary>
    public class NFiboConfiguratorInfoItemScheduler
    {
        /// <summary>
        /// Stays at 1 when the element is absent from the file, while LastVersion returns 2, so the
        /// two differ until a value is read or set.
        /// </summary>
        [XmlElement("version")]
        public int Version
        {
            get { return this.currentVersion; }
            set { this.currentVersion = value; }
        }

        [XmlElement("Looping")]
        public int Looping
        {
            get { return this.looping; }
            set { this.looping = value; }
        }

        /// <summary>
        /// Get-only collections are still filled by XmlSerializer, which adds the read items to the
        /// existing instance. The first item added after construction replaces the default entries.
        /// </summary>
        [XmlArrayItem("lapse", typeof(FiboAttributeConfig))]
        [XmlArray("Lapses")]
        public System.Collections.ObjectModel.Collection<FiboAttributeConfig> Lapses
        {
            get { return this.lapses; }
        }

        [XmlArrayItem("caducity", typeof(FiboAttributeConfig))]
        [XmlArray("Caducities")]
        public System.Collections.ObjectModel.Collection<FiboAttributeConfig> CaducityList
        {
            get { return this.caducities; }
        }

        [XmlArrayItem("retry", typeof(FiboAttributeConfig))]
        [XmlArray("Retries")]
        public System.Collections.ObjectModel.Collection<FiboAttributeConfig> Retries
        {
            get { return this.retries; }
        }

        [XmlArrayItem("url", typeof(FiboAttributeConfig))]
        [XmlArray("URLSequence")]
        public System.Collections.ObjectModel.Collection<FiboAttributeConfig> URLSequence
        {
            get { return this.urls; }
        }
       
        /// <summary>
        /// Has no setter, so XmlSerializer neither writes nor reads it, and this class always
        /// returns 2 from it.
        /// </summary>
        public int LastVersion
        {
            get { return this.lastVersion; }
        }

        private int currentVersion = 1;

        private int lastVersion = 2;

        /// <summary>
        /// 900000 ms is 15 minutes between loop passes.
        /// </summary>
        private int looping = 900000;

        /// <summary>
        /// 10080 minutes is one week for the Main lapse; Error retries after 60 minutes.
        /// </summary>
        private System.Collections.ObjectModel.Collection<FiboAttributeConfig> lapses = new DefaultedCollection(
            new FiboAttributeConfig("Main", "10080"),
            new FiboAttributeConfig("Error", "60")
        );
        private System.Collections.ObjectModel.Collection<FiboAttributeConfig> caducities = new DefaultedCollection(
            new FiboAttributeConfig("Main", "0"),
            new FiboAttributeConfig("Error", "1")
        );
        private System.Collections.ObjectModel.Collection<FiboAttributeConfig> retries = new DefaultedCollection(
           new FiboAttributeConfig("Main", "-1"),
           new FiboAttributeConfig("Error", "24")
        );
        private System.Collections.ObjectModel.Collection<FiboAttributeConfig> urls = new DefaultedCollection(
            new FiboAttributeConfig("1", "https://upload.example/ledm/upl.ashx"),
            new FiboAttributeConfig("2", "https://post.example/post-embed/ewspost")
        );

        /// <summary>
        /// It is internal so the sender settings can reuse it for their headers. Entries are
        /// replaced as a whole list, not matched by name, so a file that lists only an Error lapse
        /// leaves no Main lapse at all.
        /// </summary>
        internal sealed class DefaultedCollection : System.Collections.ObjectModel.Collection<FiboAttributeConfig>
        {
            private bool holdsDefaults = true;

            public DefaultedCollection(params FiboAttributeConfig[] defaults)
                : base(new System.Collections.Generic.List<FiboAttributeConfig>(defaults))
            {
            }

            /// <summary>
            /// Add calls this with index equal to Count, which is 2 when both defaults are present.
            /// After Clear, that index would be past the end and List.Insert would throw, so it is
            /// reset to 0. The flag is never set back, so every later insert goes through
            /// unchanged.
            /// </summary>
            protected override void InsertItem(int index, FiboAttributeConfig item)
            {
                if (this.holdsDefaults)
                {
                    this.holdsDefaults = false;
                    this.Clear();
                    index = 0;
                }
                base.InsertItem(index, item);
            }
        }
    }
}
