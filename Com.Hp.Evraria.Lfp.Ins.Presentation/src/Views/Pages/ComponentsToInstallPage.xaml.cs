namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page of the components offered for the selected printer model.
    /// </summary>
    public partial class ComponentsToInstallPage
    {
        public ComponentsToInstallPage()
        {
            this.InitializeComponent();
        }
    }
}
