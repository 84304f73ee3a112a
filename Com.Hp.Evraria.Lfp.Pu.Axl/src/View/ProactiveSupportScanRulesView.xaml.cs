using System.ComponentModel;
using System.Windows;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ProactiveSupportScanRulesView.xaml
    /// </summary>
    public partial class ProactiveSupportScanRulesView : AdvancedCustomWindow
    {
        public ProactiveSupportScanRulesView()
        {
            InitializeComponent();
        }

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While the scan runs, closing asks the user first and cancels the scan on Yes.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ProactiveSupportScanRulesVM viewModel = DataContext as ProactiveSupportScanRulesVM;
            if (viewModel != null && !viewModel.IsFinished)
            {
                if (viewModel.CanExecuteClosing())
                {
                    viewModel.CancelRadarManagerCheck();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
