namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page offering the publicised application after the installation.
    /// </summary>
    public partial class FinishedPublicityPage
    {
        public FinishedPublicityPage()
        {
            this.InitializeComponent();
        }
    }
}
