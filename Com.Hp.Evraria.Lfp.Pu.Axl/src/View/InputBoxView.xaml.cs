using System.Collections.ObjectModel;
using System.Windows;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for InputBoxView.xaml: asks the user for a text, or, when options are
    /// given, for one of them (by its Name; the answer is its Value).
    /// </summary>
    public partial class InputBoxView : AdvancedCustomWindow
    {
        public InputBoxView(string message, string title, ObservableCollection<BELNERELPromptOption> options)
        {
            InitializeComponent();
            Title = title;
            InputBoxMessageTextBlock.Text = message;

            if (options == null)
            {
                InputBoxOptionsListBoxName.Visibility = Visibility.Collapsed;
            }
            else
            {
                InputBoxTextBoxName.Visibility = Visibility.Collapsed;
                InputBoxOptionsListBoxName.ItemsSource = options;
            }
        }

        /// <summary>
        /// Gets the text written, or the Value of the option chosen.
        /// </summary>
        public string SelectedText
        {
            get
            {
                return InputBoxOptionsListBoxName.ItemsSource == null
                    ? InputBoxTextBoxName.Text
                    : InputBoxOptionsListBoxName.SelectedValue as string;
            }
        }

        private void OnClickOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
