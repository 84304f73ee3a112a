namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views
{
    using System;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

    /// <summary>
    /// The installer's message box; it closes when its view model asks to.
    /// </summary>
    public partial class InstallerMessageBoxView
    {
        private readonly InstallerMessageBoxVM viewModel;

        public InstallerMessageBoxView(InstallerMessageBoxVM viewModel)
        {
            this.InitializeComponent();
            this.viewModel = viewModel;
            this.DataContext = viewModel;
            // The view model is shared by every message box, so the handler goes with this window.
            viewModel.CloseMessageBoxForm += this.OnCloseMessageBoxForm;
            this.Closed += (s, e) => viewModel.CloseMessageBoxForm -= this.OnCloseMessageBoxForm;
        }

        private void OnCloseMessageBoxForm(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
