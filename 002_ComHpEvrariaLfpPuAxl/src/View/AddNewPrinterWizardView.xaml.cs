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
    public class AddNewPrinterWizardView : AdvancedCustomWindow, IComponentConnector
    {
        #region Attributes

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal AddNewPrinterWizardView AddPrinterDevicesWindowName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ContentControl MainADdNewPrinterWizardViewDockPanel;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabControl TcShowWizard;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrinterStep1;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel InputIpOrHostnameStackPanel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton SelectAddIpAddPrinterDevicesRadioButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox InputIpPrinterAddPrinterDevicesTextBoxName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton SelectAllDiscoveryAddPrinterDevicesRadioButtonName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrinterStep2;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrinterFound;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrinterAdding;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrinterSuccess;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrinterError;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock NoPrinterFoundAddNewPrinterTextBlockName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddRepeatedPrinterError;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem SearchForPrintersStep1;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem SearchForPrintersStep2;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DataGrid DiscoveryByNetAddPrinterDevicesDataGridName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddingPrintersByNet;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem AddNewPrintersError;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock NoPrintersFoundByNetAddNewPrinterTextBlockName;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem RemovePrinterStart;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem RemovePrinterRemoving;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TabItem RemovePrinterSuccess;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button HelpAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button ApplyAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button OkAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button CancelAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button YesRemoveAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button NoAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button YesSaveAddPrinterDevicesButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button CloseAddPrinterDevicesButtonName;

        private bool _contentLoaded;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AddNewPrinterWizardView(AddNewPrinterWizardVM addNewPrinterShowWizardVM)
        {
            if (addNewPrinterShowWizardVM != null)
            {
                InitializeComponent();

                DataContext = addNewPrinterShowWizardVM;

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AddNewPrinterShowWizardVM.CloseRemovePrinterForm");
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
            if( Keyboard.IsKeyDown( Key.Space ) )
            {
                DataGrid dataGrid = sender as DataGrid;
                if( dataGrid == null ) { return; }

                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }

        }

        #region Initializers

        [DebuggerNonUserCode]
        [GeneratedCode( "PresentationBuildTasks", "4.0.0.0" )]
        public void InitializeComponent()
        {
            if( this._contentLoaded )
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocater = new Uri( "/HPDesignJetUtility;component/view/addnewprinterwizardview.xaml", UriKind.Relative );
            Application.LoadComponent( this, resourceLocater );
        }

        [DebuggerNonUserCode]
        [GeneratedCode( "PresentationBuildTasks", "4.0.0.0" )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" )]
        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
        [SuppressMessage( "Microsoft.Performance", "CA1800:DoNotCastUnnecessarily" )]
        void IComponentConnector.Connect( int connectionId, object target )
        {
            switch(connectionId)
            {
                case 1:
                    this.AddPrinterDevicesWindowName = (AddNewPrinterWizardView)target;
                    return;
                case 2:
                    this.MainADdNewPrinterWizardViewDockPanel = (ContentControl)target;
                    return;
                case 3:
                    this.TcShowWizard = (TabControl)target;
                    return;
                case 4:
                    this.AddNewPrinterStep1 = (TabItem)target;
                    return;
                case 5:
                    this.InputIpOrHostnameStackPanel = (StackPanel)target;
                    return;
                case 6:
                    this.SelectAddIpAddPrinterDevicesRadioButtonName = (RadioButton)target;
                    return;
                case 7:
                    this.InputIpPrinterAddPrinterDevicesTextBoxName = (TextBox)target;
                    return;
                case 8:
                    this.SelectAllDiscoveryAddPrinterDevicesRadioButtonName = (RadioButton)target;
                    return;
                case 9:
                    this.AddNewPrinterStep2 = (TabItem)target;
                    return;
                case 10:
                    this.AddNewPrinterFound = (TabItem)target;
                    return;
                case 11:
                    this.AddNewPrinterAdding = (TabItem)target;
                    return;
                case 12:
                    this.AddNewPrinterSuccess = (TabItem)target;
                    return;
                case 13:
                    this.AddNewPrinterError = (TabItem)target;
                    return;
                case 14:
                    this.NoPrinterFoundAddNewPrinterTextBlockName = (TextBlock)target;
                    return;
                case 15:
                    this.AddRepeatedPrinterError = (TabItem)target;
                    return;
                case 16:
                    this.SearchForPrintersStep1 = (TabItem)target;
                    return;
                case 17:
                    this.SearchForPrintersStep2 = (TabItem)target;
                    return;
                case 18:
                    this.DiscoveryByNetAddPrinterDevicesDataGridName = (DataGrid)target;
                    this.DiscoveryByNetAddPrinterDevicesDataGridName.SelectionChanged += new SelectionChangedEventHandler(this.FirstDefault_SelectionChanged);
                    this.DiscoveryByNetAddPrinterDevicesDataGridName.PreviewKeyDown += new KeyEventHandler(this.DiscoveryByNetDataGridId_PreviewKeyDown);
                    return;
                case 19:
                    this.AddingPrintersByNet = (TabItem)target;
                    return;
                case 20:
                    this.AddNewPrintersError = (TabItem)target;
                    return;
                case 21:
                    this.NoPrintersFoundByNetAddNewPrinterTextBlockName = (TextBlock)target;
                    return;
                case 22:
                    this.RemovePrinterStart = (TabItem)target;
                    return;
                case 23:
                    this.RemovePrinterRemoving = (TabItem)target;
                    return;
                case 24:
                    this.RemovePrinterSuccess = (TabItem)target;
                    return;
                case 25:
                    this.HelpAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 26:
                    this.ApplyAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 27:
                    this.OkAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 28:
                    this.CancelAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 29:
                    this.YesRemoveAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 30:
                    this.NoAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 31:
                    this.YesSaveAddPrinterDevicesButtonName = (Button)target;
                    return;
                case 32:
                    this.CloseAddPrinterDevicesButtonName = (Button)target;
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
        #endregion
    }
}
