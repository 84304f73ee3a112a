/*
 * Code-behind for a window that takes its view model through the constructor and closes itself
 * when the apply handler runs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View {
  /// <summary>
  /// Interaction logic for ProactiveSupportApplySolutionView.xaml
  /// </summary>
  public partial class ProactiveSupportApplySolutionView : AdvancedCustomWindow {
    public ProactiveSupportApplySolutionView(ProactiveSupportApplySolutionVM viewModel) {
      InitializeComponent();
      // Assigned after InitializeComponent, once the XAML elements exist, so their bindings
      // resolve against the supplied view model.
      DataContext = viewModel;
    }

    /// <summary>
    /// Closing the window is this handler's only effect.
    /// </summary>
    public void OnClickApply(object sender, RoutedEventArgs e) {
      Close();
    }
  }
}
