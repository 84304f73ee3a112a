using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using System.Windows.Controls;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for FWUpgrade.xaml
    /// </summary>
    public partial class FWUpgradeView : AdvancedCustomWindow                                                
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FWUpgradeView" /> class.
        /// </summary>
        public FWUpgradeView()
        {
            // No DataContext is set and no close event is subscribed. Any view model must be
            // assigned by whoever creates the window.
            InitializeComponent();
        }
    }

}
