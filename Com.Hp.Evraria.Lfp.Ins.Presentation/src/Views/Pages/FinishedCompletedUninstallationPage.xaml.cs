namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page with the outcome of the removal.
    /// </summary>
    public partial class FinishedCompletedUninstallationPage
    {
        public FinishedCompletedUninstallationPage()
        {
            this.InitializeComponent();
        }
    }
}
