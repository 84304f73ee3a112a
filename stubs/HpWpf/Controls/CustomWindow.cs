// Stand-in for CustomWindow of the outside WPF controls library HPWPF.
namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    using System.Windows;

    /// <summary>
    /// A window that takes its style from the theme applied to the application: the resource keyed by
    /// the type CustomWindow, when the theme holds one.
    /// </summary>
    public class CustomWindow : Window
    {
        public CustomWindow()
        {
            this.SetResourceReference(StyleProperty, typeof(CustomWindow));
        }
    }
}
