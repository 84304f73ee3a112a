using System.Windows;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ShowWizardView.xaml: the steps of a printer job (report, alignment,
    /// cleaning, firmware upgrade) that ShowWizardVM runs.
    /// </summary>
    public partial class ShowWizardView : AdvancedCustomWindow
    {
        public ShowWizardView()
        {
            this.InitializeComponent();
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
