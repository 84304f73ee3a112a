using System.Windows;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    ///     Logic for AlertSettingsView.xaml
    /// </summary>
    public partial class AlertSettingsView : AdvancedCustomWindow
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public AlertSettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the Apply button in the XAML. It only closes the window, so nothing is applied
        /// inside this handler.
        /// </summary>
        public void OnClickApply(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        ///   Closes the window when the Button is clicked.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Arguments for the routed event.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
