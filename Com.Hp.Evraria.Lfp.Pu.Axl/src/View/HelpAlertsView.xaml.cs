using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for HelpAlertsView.xaml: the help of the alerts window, titled by HelpAlertsVM.
    /// </summary>
    public partial class HelpAlertsView : AdvancedCustomWindow
    {
        public HelpAlertsView()
        {
            this.InitializeComponent();
        }
    }
}
