// Stand-in for the printer's SOAP web services: the papers (media.xml) and ICC profiles
// (profiles/<medium>.<gloss enhancer>.icc) that the printer keeps, read and written as files.
namespace PrinterWebServices
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// The printer's papers and profiles, held in a data folder. Each change is written back at once.
    /// </summary>
    public sealed class MediaStore
    {
        /// <summary>Namespace of the medium data as the services send it.</summary>
        public static readonly XNamespace Eo = "http://www.bpo.example/EngineOperations";

        /// <summary>Namespace of the fixed medium properties.</summary>
        public static readonly XNamespace Fx = "http://engine.example/EngineOperations";

        /// <summary>Namespace of what the stand-in keeps for itself (factory settings); never sent.</summary>
        public static readonly XNamespace Own = "urn:printer-web-services-stand-in";

        private readonly string mediaFile;
        private readonly string profilesFolder;

        public MediaStore(string dataFolder)
        {
            this.mediaFile = Path.Combine(dataFolder, "media.xml");
            this.profilesFolder = Path.Combine(dataFolder, "profiles");
        }

        /// <summary>
        /// Reads the papers file. A file that cannot be read fails the request (a SOAP fault).
        /// </summary>
        public XDocument Load()
        {
            return XDocument.Load(this.mediaFile);
        }

        /// <summary>
        /// Writes the papers back and raises the medium list version.
        /// </summary>
        public void Save(XDocument media)
        {
            XAttribute version = media.Root.Attribute("version");
            media.Root.SetAttributeValue("version", (version == null ? 0 : (int)version) + 1);
            media.Save(this.mediaFile);
        }

        public static IEnumerable<XElement> Media(XDocument media)
        {
            return media.Root.Elements(Eo + "Medium");
        }

        public static XElement Find(XDocument media, string mediumId)
        {
            return Media(media).FirstOrDefault(m => (string)m.Element(Eo + "MediumId") == mediumId);
        }

        /// <summary>
        /// Reads a fixed (read only) property of a medium.
        /// </summary>
        public static bool Fixed(XElement medium, string name)
        {
            XElement value = medium.Element(Eo + "Properties").Element(Eo + "Fixed").Element(Fx + name);
            return value != null && (bool)value;
        }

        /// <summary>
        /// A copy of the medium as the services send it, under the given element name.
        /// </summary>
        public static XElement Sent(XElement medium, XName name)
        {
            var copy = new XElement(name, medium.Attributes(), medium.Nodes());
            copy.Descendants().Where(e => e.Name.Namespace == Own).Remove();
            return copy;
        }

        /// <summary>
        /// Profiles are kept per medium and gloss enhancer; any gloss enhancer value other than
        /// FULLPAGE or INKAREA counts as OFF.
        /// </summary>
        public static string Gloss(string glossEnhancer)
        {
            return glossEnhancer == "FULLPAGE" || glossEnhancer == "INKAREA" ? glossEnhancer : "OFF";
        }

        public string ProfilePath(string mediumId, string glossEnhancer)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                mediumId = mediumId.Replace(c, '_');
            }

            return Path.Combine(this.profilesFolder, mediumId + "." + Gloss(glossEnhancer) + ".icc");
        }

        public byte[] ReadProfile(string mediumId, string glossEnhancer)
        {
            string path = this.ProfilePath(mediumId, glossEnhancer);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public void WriteProfile(string mediumId, string glossEnhancer, byte[] contents)
        {
            Directory.CreateDirectory(this.profilesFolder);
            File.WriteAllBytes(this.ProfilePath(mediumId, glossEnhancer), contents);
        }

        public bool DeleteProfile(string mediumId, string glossEnhancer)
        {
            string path = this.ProfilePath(mediumId, glossEnhancer);
            if (!File.Exists(path))
            {
                return false;
            }

            File.Delete(path);
            return true;
        }
    }
}
