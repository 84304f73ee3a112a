namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page with the outcome of the installation.
    /// </summary>
    public partial class FinishedInstallationPage
    {
        public FinishedInstallationPage()
        {
            this.InitializeComponent();
        }
    }
}
