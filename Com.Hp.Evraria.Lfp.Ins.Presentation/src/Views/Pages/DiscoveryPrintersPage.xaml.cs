/*
 * Code-behind for the printer discovery page that keeps its data grid from being left without a
 * selection and replaces the grid's own keyboard handling. A selection that clears is reset to the
 * first row. Arrow and Tab keys move focus between controls, and Space turns the current row into
 * the selected one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Interaction logic for DiscoveryPrintersPage.xaml
    /// </summary>
    public partial class DiscoveryPrintersPage
    {
        public DiscoveryPrintersPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marking the event handled after the reset stops it from bubbling further up the page.
        /// </summary>
        private void FirstDefault_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            if (dataGrid == null)
            {
                return;
            }

            if (dataGrid.SelectedValue == null)
            {
                dataGrid.SelectedIndex = 0;
                e.Handled = true;
            }
        }

        private void DiscoveryByNetDataGridId_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Keys are read from the current keyboard state rather than from e.Key, so a held key
            // counts as well as the one just pressed. Tab and Down move focus forward, and Up and
            // Shift+Tab move it back, instead of moving between rows.
            const FocusNavigationDirection direction = FocusNavigationDirection.Next;
            const FocusNavigationDirection directionPrevious = FocusNavigationDirection.Previous;
            var request = new TraversalRequest(direction);
            var requestPrevious = new TraversalRequest(directionPrevious);
            var elementWithFocus = Keyboard.FocusedElement as UIElement;

            if (Keyboard.IsKeyDown(Key.Tab) || Keyboard.IsKeyDown(Key.Down))
            {
                elementWithFocus.MoveFocus(request);
                e.Handled = true;
            }

            if (Keyboard.IsKeyDown(Key.Up) || (Keyboard.IsKeyDown(Key.Tab) && Keyboard.IsKeyDown(Key.LeftShift)))
            {
                elementWithFocus.MoveFocus(requestPrevious);
                e.Handled = true;
            }

            // Space is not marked handled, so the grid still receives the key after the current
            // row has been made the selected one.
            if (Keyboard.IsKeyDown(Key.Space))
            {
                var dataGrid = sender as DataGrid;
                if (dataGrid == null)
                {
                    return;
                }

                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }
        }
    }
}
