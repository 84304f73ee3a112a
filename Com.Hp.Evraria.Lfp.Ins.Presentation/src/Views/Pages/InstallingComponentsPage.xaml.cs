namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page showing the components being installed.
    /// </summary>
    public partial class InstallingComponentsPage
    {
        public InstallingComponentsPage()
        {
            this.InitializeComponent();
        }
    }
}
