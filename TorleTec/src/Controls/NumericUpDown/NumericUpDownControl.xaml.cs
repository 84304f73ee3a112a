using System.Windows;
using System.Windows.Controls;

namespace TorleTec.Controls.NumericUpDown
{
  /// <summary>
  /// Interaction logic for NumericUpDownControl.xaml
  /// </summary>
  public partial class NumericUpDown : UserControl
  {
    /// <summary>
    /// Only loads the XAML, which declares no children.
    /// </summary>
    public NumericUpDown()
    {
      InitializeComponent();
    }
  }
}
