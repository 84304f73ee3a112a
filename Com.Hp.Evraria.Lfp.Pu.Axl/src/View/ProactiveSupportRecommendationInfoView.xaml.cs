/*
 * Code-behind for the recommendation information window, whose only logic is closing itself from
 * its Close handler.
 */
using System.Windows;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ProactiveSupportRecommendationInfoView.xaml
    /// </summary>
    public partial class ProactiveSupportRecommendationInfoView : AdvancedCustomWindow
    {
        public ProactiveSupportRecommendationInfoView()
        {
            InitializeComponent();
        }

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
