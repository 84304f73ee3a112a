namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page showing the components being upgraded.
    /// </summary>
    public partial class UpgradingComponentsPage
    {
        public UpgradingComponentsPage()
        {
            this.InitializeComponent();
        }
    }
}
