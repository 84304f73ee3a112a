namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page shown when the removal succeeded.
    /// </summary>
    public partial class FinishedSuccessUninstallationPage
    {
        public FinishedSuccessUninstallationPage()
        {
            this.InitializeComponent();
        }
    }
}
