namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LowerInstallationView.xaml
    /// </summary>
    public partial class LowerInstallationView : Window
    {
        /// <summary>
        /// Initializes a new instance of <see cref="LowerInstallationView"/> class
        /// </summary>
        public LowerInstallationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler method for the close button.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            // Closing only this window; it has no other exit action.
            this.Close();
        }
    }
}
