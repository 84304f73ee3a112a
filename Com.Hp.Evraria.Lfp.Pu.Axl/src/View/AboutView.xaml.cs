using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for AboutView.xaml: the application's name, version and copyright from AboutVM.
    /// </summary>
    public partial class AboutView : AdvancedCustomWindow
    {
        public AboutView()
        {
            this.InitializeComponent();
        }
    }
}
