namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page of the installed components that have a newer version.
    /// </summary>
    public partial class ComponentsToUpgradePage
    {
        public ComponentsToUpgradePage()
        {
            this.InitializeComponent();
        }
    }
}
