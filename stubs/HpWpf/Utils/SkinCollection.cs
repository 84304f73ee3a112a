// Stand-in for the skins of a Theme of the outside WPF controls library HPWPF.
namespace Com.Hp.Ppsg.Lfp.HpWpf.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// The skins of a theme, by name. One skin at a time is applied to the application.
    /// </summary>
    public class SkinCollection
    {
        private readonly IDictionary<string, Uri> skins;

        private ResourceDictionary applied;

        internal SkinCollection(IDictionary<string, Uri> skins)
        {
            this.skins = skins;
        }

        /// <summary>
        /// Puts the named skin's dictionary in the application's resources, in place of the skin
        /// applied before; a name that the theme does not hold throws.
        /// </summary>
        public void ApplySkinToApplicationByName(string name)
        {
            Uri source;
            if (!this.skins.TryGetValue(name, out source))
            {
                throw new ArgumentException("The theme has no skin named " + name, "name");
            }

            var skin = new ResourceDictionary { Source = source };
            var merged = Application.Current.Resources.MergedDictionaries;
            if (this.applied != null)
            {
                merged.Remove(this.applied);
            }

            merged.Add(skin);
            this.applied = skin;
        }
    }
}
