// Stand-in for Theme of the outside WPF controls library HPWPF.
namespace Com.Hp.Ppsg.Lfp.HpWpf.Utils
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Xml.Linq;

    /// <summary>
    /// A theme read from a .cfg file: its resource dictionaries and its skins, each a XAML resource
    /// dictionary file named relative to the .cfg file:
    /// <code>
    /// &lt;Theme&gt;
    ///   &lt;Dictionary Source="X.Theme.xaml" /&gt;
    ///   &lt;Skin Name="X.Skin" Source="X.Skin.xaml" /&gt;
    /// &lt;/Theme&gt;
    /// </code>
    /// </summary>
    public class Theme
    {
        private readonly Uri[] dictionaries;

        /// <summary>
        /// Reads the theme file; a missing or malformed file throws.
        /// </summary>
        public Theme(string path)
        {
            string fullPath = Path.GetFullPath(path);
            string folder = Path.GetDirectoryName(fullPath);
            XElement root = XDocument.Load(fullPath).Root;

            this.dictionaries = root.Elements("Dictionary")
                .Select(d => ToUri(folder, (string)d.Attribute("Source")))
                .ToArray();
            this.Skins = new SkinCollection(root.Elements("Skin")
                .ToDictionary(s => (string)s.Attribute("Name"), s => ToUri(folder, (string)s.Attribute("Source"))));
        }

        /// <summary>
        /// The skins that the theme names.
        /// </summary>
        public SkinCollection Skins { get; private set; }

        /// <summary>
        /// Adds the theme's dictionaries to the resources of the running application.
        /// </summary>
        public void ApplyToApplication()
        {
            foreach (Uri source in this.dictionaries)
            {
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = source });
            }
        }

        private static Uri ToUri(string folder, string source)
        {
            return new Uri(Path.Combine(folder, source), UriKind.Absolute);
        }
    }
}
