namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Page where the maintenance wizard asks what to do.
    /// </summary>
    public partial class MaintenanceSelectionPage
    {
        public MaintenanceSelectionPage()
        {
            this.InitializeComponent();
        }
    }
}
