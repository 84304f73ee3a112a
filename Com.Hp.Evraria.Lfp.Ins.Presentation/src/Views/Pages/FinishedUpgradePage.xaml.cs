namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page with the outcome of the upgrade.
    /// </summary>
    public partial class FinishedUpgradePage
    {
        public FinishedUpgradePage()
        {
            this.InitializeComponent();
        }
    }
}
