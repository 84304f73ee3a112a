/*
 * Code-behind for a window that builds its XAML content on construction, sets no data context in
 * code, and closes itself when the apply handler runs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View {
  /// <summary>
  /// Interaction logic for ProactiveSupportAcceptanceView.xaml
  /// </summary>
  public partial class ProactiveSupportAcceptanceView : AdvancedCustomWindow {
    public ProactiveSupportAcceptanceView() {
      InitializeComponent();
    }

    /// <summary>
    /// The handler only closes the window, so any result must be read elsewhere.
    /// </summary>
    public void OnClickApply(object sender, RoutedEventArgs e) {
      Close();
    }
  }
}
