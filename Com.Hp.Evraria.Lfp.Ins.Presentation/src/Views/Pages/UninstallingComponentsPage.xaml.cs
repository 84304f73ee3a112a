namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page of the installed components offered for removal, then removed.
    /// </summary>
    public partial class UninstallingComponentsPage
    {
        public UninstallingComponentsPage()
        {
            this.InitializeComponent();
        }
    }
}
