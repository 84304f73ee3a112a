/*
 * Code-behind for the connection type page. When the page loads, it puts keyboard focus on one
 * text block. It gives the print-to-file data grid the same key handling as the discovery page:
 * arrow and Tab keys move focus between controls, and Space selects the current row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Interaction logic for SelectConnectionTypePage.xaml
    /// </summary>
    public partial class SelectConnectionTypePage
    {
        public SelectConnectionTypePage()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs on Loaded because the element must be in the visual tree before it can
            // take keyboard focus.
            Keyboard.Focus(IpHostnameMaintenanceTextBlockId);
        }

        private void PrinterToFileDataGridId_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            const FocusNavigationDirection direction = FocusNavigationDirection.Next;
            const FocusNavigationDirection directionPrevious = FocusNavigationDirection.Previous;
            var request = new TraversalRequest(direction);
            var requestPrevious = new TraversalRequest(directionPrevious);
            var elementWithFocus = Keyboard.FocusedElement as UIElement;

            // Marking the key handled keeps the grid from also moving its current cell after focus
            // has moved on.
            if (Keyboard.IsKeyDown(Key.Tab)|| Keyboard.IsKeyDown(Key.Down))
            {
                elementWithFocus.MoveFocus(request);
                e.Handled = true;
            }

            if (Keyboard.IsKeyDown(Key.Up) || (Keyboard.IsKeyDown(Key.Tab) && Keyboard.IsKeyDown(Key.LeftShift)))
            {
                elementWithFocus.MoveFocus(requestPrevious);
                e.Handled = true;
            }

            // The row under the keyboard cursor becomes the chosen one. The key itself is left
            // unhandled, so the grid still processes it.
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
