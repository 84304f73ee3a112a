using System.ComponentModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ProactiveSupportDownloadRulesView.xaml
    /// </summary>
    public partial class ProactiveSupportDownloadRulesView : AdvancedCustomWindow
    {
        public ProactiveSupportDownloadRulesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// While the update runs, closing asks the user first and cancels the update on Yes.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ProactiveSupportDownloadRulesVM viewModel = DataContext as ProactiveSupportDownloadRulesVM;
            if (viewModel != null && !viewModel.IsFinished)
            {
                if (viewModel.CanExecuteClosing())
                {
                    viewModel.CancelRadarManagerUpdate();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
