using System.Windows;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ProactiveSupportSettingsView.xaml
    /// </summary>
    public partial class ProactiveSupportSettingsView : AdvancedCustomWindow
    {
        public ProactiveSupportSettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Apply button saves through its command, then this closes the window.
        /// </summary>
        public void OnClickApply(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
