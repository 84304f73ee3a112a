/*
 * Shows the auto-update window for an AutoUpdateVM. The view model closes the window by raising
 * CloseAutoUpdateForm, and a close attempted while an update is running either cancels the update
 * through the view model or is refused. With a null view model the constructor does nothing, not
 * even InitializeComponent.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using PrivoNia;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    ///     Logic for AutoUpdateView.xaml
    /// </summary>
    public partial class AutoUpdateView : AdvancedCustomWindow
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public AutoUpdateView(AutoUpdateVM autoUpdateVM)
        {
            if (autoUpdateVM != null)
            {
                InitializeComponent();

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AutoUpdateView.Closing");
                Closing += new CancelEventHandler(AutoUpdateView_Closing);

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - AutoUpdateVM.CloseAutoUpdateForm");
                // CloseForm handles this event being raised off the UI thread.
                autoUpdateVM.CloseAutoUpdateForm += (s, e) =>
                {
                    CloseForm();
                };

                DataContext = autoUpdateVM;
            }
        }

        void AutoUpdateView_Closing(object sender, CancelEventArgs e)
        {
            AutoUpdateVM vm = DataContext as AutoUpdateVM;
            // Only a close during an update needs handling. If CanExecuteClosing allows it,
            // ClosingCommand runs and a "CanceledUpdate" click is recorded with the available
            // version. Otherwise e.Cancel keeps the window open.
            if (vm.IsUpdating)
            {
                if (vm.CanExecuteClosing())
                {
                    vm.ClosingCommand.Execute(null);
                    MetricService.Instance.AddButtonClick("CanceledUpdate", "AutoUpdate", vm.NewVersionAvailable, 1, "");
                }
                else { e.Cancel = true; }
            }
        }

        /// <summary>
        /// Closes the window when event is received from the ViewModel
        /// </summary>
        private void CloseForm()
        {
            // CheckAccess is true on the window's own thread. Any other thread queues Close at
            // Input priority through BeginInvoke and returns without waiting.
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
    }
}
