using System.Windows;
using System.Windows.Controls;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for HelpView.xaml: the help of one section of the application (strings
    /// "litHelp" + the section's name), titled by HelpVM. It is not modal, so Close closes it.
    /// </summary>
    public partial class HelpView : AdvancedCustomWindow
    {
        public HelpView(SectionHelpType sectionHelp)
        {
            this.InitializeComponent();
            this.HelpSectionTextBlock.SetResourceReference(TextBlock.TextProperty, "litHelp" + sectionHelp);
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
