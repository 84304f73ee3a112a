namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// First page of the upgrade wizard.
    /// </summary>
    public partial class StartUpgradeInstallation
    {
        public StartUpgradeInstallation()
        {
            this.InitializeComponent();
        }
    }
}
