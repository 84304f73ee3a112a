using System.Windows;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ProactiveSupportDeclinedRecommendationsView.xaml
    /// </summary>
    public partial class ProactiveSupportDeclinedRecommendationsView : AdvancedCustomWindow
    {
        public ProactiveSupportDeclinedRecommendationsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Apply button enables the ticked recommendations through its command, then this closes the window.
        /// </summary>
        public void OnClickApply(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A ticked or cleared recommendation updates the "select all" check box.
        /// </summary>
        private void OnClickRecommendation(object sender, RoutedEventArgs e)
        {
            ProactiveSupportDeclinedRecommendationsVM viewModel = DataContext as ProactiveSupportDeclinedRecommendationsVM;
            if (viewModel != null)
            {
                viewModel.UpdateGeneralCheckStatus();
            }
        }
    }
}
