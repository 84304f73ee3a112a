using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for FuturamaProgressBarView.xaml: a message with a running progress bar;
    /// it closes when a button of its view model is pressed.
    /// </summary>
    public partial class FuturamaProgressBarView : AdvancedCustomWindow
    {
        public FuturamaProgressBarView(FuturamaProgressBarVM viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
            viewModel.CloseProgressBarForm += this.OnCloseProgressBarForm;
        }

        private void OnCloseProgressBarForm(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
