/*
 * Maps the NCipCfg XML root to five sections and upgrades settings read from an older file. After
 * loading, CheckNewVersionFile compares the stored version's major and minor parts with the
 * built-in current version. When the file is older or has no version, the current version is
 * taken, and each UUID, Sender or Scheduler section that is null or whose Version is below its
 * LastVersion is replaced with fresh defaults. Business is never replaced, so its values survive
 * an upgrade.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator
{
    [System.Xml.Serialization.XmlRootAttribute("NCipCfg", Namespace = "", IsNullable = false)]
    public class NFiboConfiguratorInfo
    {
        /// <summary>
        /// Settings written from memory carry the current version; a file without the element
        /// leaves the field null, so CheckNewVersionFile upgrades it.
        /// </summary>
        [XmlElement("Version")]
        public NFiboConfiguratorInfoItemVersion Version
        {
            // Reading this property while the field is null stores a new current-version item, so
            // any read before CheckNewVersionFile makes a missing version look current and no
            // upgrade happens.
            get { return this.version ?? (this.version = new NFiboConfiguratorInfoItemVersion()); }
            set { this.version = value; }
        }

        [XmlElement("UUID")]
        public NFiboConfiguratorInfoItemUUID UUID
        {
            get { return this.uuid; }
            set { this.uuid = value; }
        }

        [XmlElement("Business")]
        public NFiboConfiguratorInfoItemBusiness Business
        {
            get { return this.business; }
            set { this.business = value; }
        }

        [XmlElement("Sender")]
        public NFiboConfiguratorInfoItemSender Sender
        {
            get { return this.sender; }
            set { this.sender = value; }
        }

        [XmlElement("Scheduler")]
        public NFiboConfiguratorInfoItemScheduler Scheduler
        {
            get { return this.scheduler; }
            set { this.scheduler = value; }
        }

        public static string CreateUUID()
        {
            // Guid.ToString() with no format gives the 36-character form: 32 hex digits in five
            // hyphen-separated groups.
            return System.Guid.NewGuid().ToString();
        }

        public bool CheckNewVersionFile()
        {
            bool ret = false;

            NFiboConfiguratorInfoItemVersion itemVersion = new NFiboConfiguratorInfoItemVersion();

            NFiboConfiguratorInfoItemUUID itemUUID = new NFiboConfiguratorInfoItemUUID();
            NFiboConfiguratorInfoItemSender itemSender = new NFiboConfiguratorInfoItemSender();
            NFiboConfiguratorInfoItemScheduler itemScheduler = new NFiboConfiguratorInfoItemScheduler();

            if (this.version == null || this.version.MajorVersion < itemVersion.MajorVersion ||
                (this.version.MajorVersion == itemVersion.MajorVersion && this.version.MinorVersion < itemVersion.MinorVersion))
            {
                // Change version
                this.version = itemVersion;

                // UUID
                if (this.uuid == null || this.uuid.Version < itemUUID.LastVersion)
                {
                    // A fresh item starts at version 1, below its LastVersion of 2, so the version
                    // must be raised here or the next check would replace the item again; the new
                    // GUID discards any UUID stored in the file.
                    itemUUID.Version = itemUUID.LastVersion;
                    itemUUID.ValueUUID = NFiboConfiguratorInfo.CreateUUID();

                    this.uuid = itemUUID;
                }

                // Sender
                if (this.sender == null || this.sender.Version < itemSender.LastVersion)
                {
                    itemSender.Version = itemSender.LastVersion;

                    this.sender = itemSender;
                }

                // Scheduler
                if (this.scheduler == null || this.scheduler.Version < itemScheduler.LastVersion)
                {
                    itemScheduler.Version = itemScheduler.LastVersion;

                    this.scheduler = itemScheduler;
                }

                // True whenever the version was raised, even if no section needed replacing.
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Each field except version starts with its defaults; version stays null until read from
        /// the file or written. XmlSerializer overwrites only the elements present in the file.
        /// </summary>
        private NFiboConfiguratorInfoItemVersion version = null;
        private NFiboConfiguratorInfoItemUUID uuid = new NFiboConfiguratorInfoItemUUID();
        private NFiboConfiguratorInfoItemBusiness business = new NFiboConfiguratorInfoItemBusiness();
        private NFiboConfiguratorInfoItemSender sender = new NFiboConfiguratorInfoItemSender();
        private NFiboConfiguratorInfoItemScheduler scheduler = new NFiboConfiguratorInfoItemScheduler();
    }
}
