/*
 * Hosts the add-printer wizard window. It binds the supplied AddNewPrinterWizardVM as DataContext
 * and closes itself when that view model raises CloseRemovePrinterForm. Two grid handlers keep a
 * row selected by falling back to the first row, and they replace the discovery grid's default
 * keyboard navigation with explicit focus moves and Space-to-select.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for AddNewPrinterWizardView.xaml
    /// </summary>
    public partial class AddNewPrinterWizardView : AdvancedCustomWindow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AddNewPrinterWizardView(AddNewPrinterWizardVM addNewPrinterShowWizardVM)
        {
            // The XAML is only built and bound when a view model is supplied, so a null argument
            // leaves the window without content or DataContext.
            if (addNewPrinterShowWizardVM != null)
            {
                InitializeComponent();

                DataContext = addNewPrinterShowWizardVM;

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AddNewPrinterShowWizardVM.CloseRemovePrinterForm");
                // The close request may come from any thread, so it is routed through CloseForm
                // rather than calling Close directly.
                addNewPrinterShowWizardVM.CloseRemovePrinterForm += (s, e) =>
                {
                    CloseForm();
                };           
            }
        }

        /// <summary>
        /// Perform close wizard form
        /// </summary>
        private void CloseForm()
        {
            // Close must run on the window's UI thread. When the caller is on another thread, the
            // close is queued asynchronously at Input priority.
            if (Dispatcher.CheckAccess())
            {
                Close();
            }
            else
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                {
                    Close();
                }));
            }
        }

        #endregion

        private void FirstDefault_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            DataGrid dataGrid = sender as DataGrid;
            if( dataGrid == null ) { return; }

            // A null selection, for example after the bound rows are replaced, is reset to the
            // first row so the grid always shows a chosen item.
            if( dataGrid.SelectedValue == null )
            {
                dataGrid.SelectedIndex = 0;
                e.Handled = true; 
            }   
        }

        private void DiscoveryByNetDataGridId_PreviewKeyDown( object sender, KeyEventArgs e )
        {
            TraversalRequest tRequest = new TraversalRequest( FocusNavigationDirection.Next );
            TraversalRequest tRequestPrev =
                      new TraversalRequest( FocusNavigationDirection.Previous );
            // Focus moves start from whichever element currently holds keyboard focus, not from
            // the grid itself.
            UIElement uiElement = Keyboard.FocusedElement as UIElement;
            if( Keyboard.IsKeyDown( Key.Tab ) || Keyboard.IsKeyDown( Key.Down ) )
            {
                uiElement.MoveFocus( tRequest );
                e.Handled = true;
            }
            if( Keyboard.IsKeyDown( Key.Up ) 
                || (Keyboard.IsKeyDown( Key.Tab ) && Keyboard.IsKeyDown( Key.LeftShift )) )   
            {
                uiElement.MoveFocus( tRequestPrev );
                e.Handled = true;
            }
            // Space commits the row under the keyboard cursor (CurrentItem) as the selection. The
            // event is not marked handled, so the key still reaches the grid.
            if( Keyboard.IsKeyDown( Key.Space ) )
            {
                DataGrid dataGrid = sender as DataGrid;
                if( dataGrid == null ) { return; }

                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }

        }

    }
}
