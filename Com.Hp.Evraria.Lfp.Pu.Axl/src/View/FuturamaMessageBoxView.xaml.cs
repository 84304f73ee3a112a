using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for FuturamaMessageBoxView.xaml: the application's message box; it
    /// closes when a button of its view model is pressed.
    /// </summary>
    public partial class FuturamaMessageBoxView : AdvancedCustomWindow
    {
        public FuturamaMessageBoxView(FuturamaMessageBoxVM viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
            viewModel.CloseMessageBoxForm += this.OnCloseMessageBoxForm;
        }

        private void OnCloseMessageBoxForm(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
