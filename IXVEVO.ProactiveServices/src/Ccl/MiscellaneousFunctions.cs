using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace IXVEVO.ProactiveServices.Ccl
{
    /// <summary>
    /// Helpers shared by the proactive services libraries.
    /// </summary>
    public static class MiscellaneousFunctions
    {
        /// <summary>
        /// The name of the running Windows version, as solutions name it in their OperatingSystems
        /// metadata (for example "Windows 7"); on another platform, the name the runtime gives it
        /// (for example "Unix 6.1.0.0").
        /// </summary>
        /// <exception cref="NotSupportedException">The operating system is not a known Windows version.</exception>
        public static string GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
            {
                Version v = os.Version;
                switch (v.Major)
                {
                    case 5:
                        if (v.Minor == 0) return "Windows 2000";
                        if (v.Minor == 1) return "Windows XP";
                        if (v.Minor == 2) return "Windows Server 2003";
                        break;
                    case 6:
                        if (v.Minor == 0) return "Windows Vista";
                        if (v.Minor == 1) return "Windows 7";
                        if (v.Minor == 2) return "Windows 8";
                        if (v.Minor == 3) return "Windows 8.1";
                        break;
                    case 10:
                        return "Windows 10";
                }
            }
            else if (os.Platform == PlatformID.Unix || os.Platform == PlatformID.MacOSX)
            {
                return os.VersionString;
            }
            throw new NotSupportedException(os.VersionString);
        }

        /// <summary>
        /// Normalizes a printer model: trimmed, lower case, and every character that is not a
        /// letter or digit replaced by '_', so that it can name a file.
        /// </summary>
        public static string NormalizePrinterModel(string printerModel)
        {
            if (printerModel == null)
            {
                throw new ArgumentNullException("printerModel");
            }
            StringBuilder normalized = new StringBuilder();
            foreach (char c in printerModel.Trim().ToLowerInvariant())
            {
                normalized.Append(char.IsLetterOrDigit(c) ? c : '_');
            }
            return normalized.ToString();
        }

        /// <summary>
        /// A namespace manager holding every namespace declared in the document. The default
        /// namespace of an element is registered under the element's local name, as XPath has no
        /// default namespace.
        /// </summary>
        public static XmlNamespaceManager GetNamespacesInDoc(XmlDocument xmlDoc)
        {
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xmlDoc.NameTable);
            foreach (XmlNode node in xmlDoc.SelectNodes("//*"))
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    if (attribute.Prefix == "xmlns")
                    {
                        if (!nsMgr.HasNamespace(attribute.LocalName))
                        {
                            nsMgr.AddNamespace(attribute.LocalName, attribute.Value);
                        }
                    }
                    else if (attribute.Name == "xmlns" && attribute.Value.Length > 0 && !nsMgr.HasNamespace(node.LocalName))
                    {
                        nsMgr.AddNamespace(node.LocalName, attribute.Value);
                    }
                }
            }
            return nsMgr;
        }
    }
}
