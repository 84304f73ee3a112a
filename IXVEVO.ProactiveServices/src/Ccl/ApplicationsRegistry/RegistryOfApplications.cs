/*
 * Keeps the registry of hosting applications as XML text in a data file and answers lookups by
 * application name or UUID. Each public method takes one static lock and reads the current content
 * through ApplicationsRegistryFileContent. It parses that content into a throwaway XmlDocument to
 * search it. Only when a change is due does it hand the text to an adding or removing parser,
 * whose output is assigned back to Content. Empty or unreadable content searches as an empty
 * registry.
 */
using System.Xml;
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry
{
    /// <summary>
    /// The hosting applications registered to use the proactive services, kept in the
    /// encrypted registry file.
    /// </summary>
    public static class RegistryOfApplications
    {
        /// <summary>
        /// Shared by all three public methods, so a check and the write that follows it cannot
        /// interleave with another call in this process.
        /// </summary>
        private static readonly object registryLock = new object();

        /// <summary>Tells whether an application of that name is registered.</summary>
        public static bool IsRegistered(string applicationName)
        {
            lock (registryLock)
            {
                return FindApplication(new ApplicationsRegistryFileContent().Content, applicationName) != null;
            }
        }

        /// <summary>
        /// Registers an application, unless its name or its UUID is registered already (told by
        /// the out flags).
        /// </summary>
        public static void Register(string applicationName, string applicationUuid, string className, string assemblyName,
            out bool isAlreadyRegistered, out bool isUuidAlreadyRegistered)
        {
            lock (registryLock)
            {
                ApplicationsRegistryFileContent file = new ApplicationsRegistryFileContent();
                string content = file.Content;
                isAlreadyRegistered = FindApplication(content, applicationName) != null;
                // The UUID is only looked for when the name is free; if both the name and the UUID
                // are taken, only isAlreadyRegistered is true.
                isUuidAlreadyRegistered = !isAlreadyRegistered && FindUuid(content, applicationUuid);
                if (!isAlreadyRegistered && !isUuidAlreadyRegistered)
                {
                    ApplicationsRegistryAddingParser parser = new ApplicationsRegistryAddingParser(applicationName, applicationUuid, className, assemblyName);
                    file.Content = parser.GetParsedContent(content);
                }
            }
        }

        /// <summary>
        /// Removes an application from the registry; <paramref name="isNotRegistered"/> tells that
        /// no application of that name is registered, <paramref name="isUuidWrong"/> that it is
        /// registered under another UUID (it is then kept).
        /// </summary>
        public static void DeRegister(string applicationName, string applicationUuid, out bool isNotRegistered, out bool isUuidWrong)
        {
            lock (registryLock)
            {
                ApplicationsRegistryFileContent file = new ApplicationsRegistryFileContent();
                string content = file.Content;
                XmlElement application = FindApplication(content, applicationName);
                isNotRegistered = application == null;
                // Set before the early return because an out parameter must be assigned on every
                // path.
                isUuidWrong = false;
                if (isNotRegistered)
                {
                    return;
                }
                XmlElement uuid = application[ApplicationsRegistryConstants.UuidElementConstant];
                // An entry with no Uuid child counts as a wrong UUID, so DeRegister leaves it in
                // place; the comparison is ordinal and case-sensitive.
                isUuidWrong = uuid == null || uuid.InnerText != applicationUuid;
                if (!isUuidWrong)
                {
                    string newContent = new ApplicationsRegistryRemovingParser(applicationName).GetParsedContent(content);
                    // A null result from the removing parser leaves the file as it was.
                    if (newContent != null)
                    {
                        file.Content = newContent;
                    }
                }
            }
        }

        private static XmlDocument Load(string content)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, no external DTD or entity is fetched while the registry text is
            // loaded.
            document.XmlResolver = null;
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    document.LoadXml(content);
                }
                catch (XmlException)
                {
                    // A damaged registry holds nothing; the adding parser rewrites it.
                }
            }
            return document;
        }

        private static XmlElement FindApplication(string content, string applicationName)
        {
            // Searches Applications elements at any depth and returns the first whose Name child
            // matches exactly, so a later duplicate name is never seen.
            foreach (XmlElement application in Load(content).GetElementsByTagName(ApplicationsRegistryConstants.ApplicationsElementConstant))
            {
                XmlElement name = application[ApplicationsRegistryConstants.NameElementConstant];
                if (name != null && name.InnerText == applicationName)
                {
                    return application;
                }
            }
            return null;
        }

        private static bool FindUuid(string content, string applicationUuid)
        {
            // Matches any Uuid element in the document, whichever entry holds it.
            foreach (XmlElement uuid in Load(content).GetElementsByTagName(ApplicationsRegistryConstants.UuidElementConstant))
            {
                if (uuid.InnerText == applicationUuid)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Writes one Applications entry holding Name, Uuid, Class and Assembly into the registry text.
    /// </summary>
    internal class ApplicationsRegistryAddingParser : DataFileAddingParser
    {
        private string name;
        private string uuid;
        private string className;
        private string assemblyName;

        internal ApplicationsRegistryAddingParser(string name, string uuid, string className, string assemblyName)
            : base(ApplicationsRegistryConstants.ApplicationsRegistryRootConstant)
        {
            this.name = name;
            this.uuid = uuid;
            this.className = className;
            this.assemblyName = assemblyName;
        }

        /// <summary>
        /// Reading the existing entries takes nothing from their attributes.
        /// </summary>
        protected override void ParseElementAttribute(XmlTextReader reader)
        {
        }

        protected override void WriteNewElement(XmlTextWriter writer)
        {
            writer.WriteStartElement(ApplicationsRegistryConstants.ApplicationsElementConstant);
            writer.WriteElementString(ApplicationsRegistryConstants.NameElementConstant, name);
            writer.WriteElementString(ApplicationsRegistryConstants.UuidElementConstant, uuid);
            // A null class or assembly name is written as an empty element, so every entry has all
            // four children.
            writer.WriteElementString(ApplicationsRegistryConstants.ClassElementConstant, className ?? string.Empty);
            writer.WriteElementString(ApplicationsRegistryConstants.AssemblyElementConstant, assemblyName ?? string.Empty);
            writer.WriteEndElement();
            // The base writer runs after the entry is closed, so whatever it writes follows the
            // new Applications element.
            base.WriteNewElement(writer);
        }
    }
}
