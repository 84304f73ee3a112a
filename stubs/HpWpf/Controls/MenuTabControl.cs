// Stand-in for MenuTabControl of the outside WPF controls library HPWPF.
namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A tab control that shows its Tag (a menu) at the right of the tab headers; the template is in
    /// Themes/Generic.xaml.
    /// </summary>
    public class MenuTabControl : TabControl
    {
        static MenuTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuTabControl), new FrameworkPropertyMetadata(typeof(MenuTabControl)));
        }
    }
}
