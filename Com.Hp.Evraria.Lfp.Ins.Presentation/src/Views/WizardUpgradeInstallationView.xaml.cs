/*
 * Window for the upgrade wizard, which its view model closes through CloseWizardWindow and which
 * is guarded against closing during an upgrade. CloseForm switches to the window's dispatcher and
 * closes only when no upgrade is running. Each Close, from CloseForm or the close button, then
 * passes through the Closing handler, which can refuse it.
 */
using System.ComponentModel;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views
{
   /// <summary>
    /// Interaction logic for WizardUpgradeInstallationView.xaml.
    /// </summary>
    public partial class WizardUpgradeInstallationView
    {
        /// <summary>
        /// This constructor hooks neither Closing nor CloseWizardWindow, so the close checks below
        /// do not apply to a window built this way.
        /// </summary>
        public WizardUpgradeInstallationView()
        {
            InitializeComponent();
        }

        public WizardUpgradeInstallationView(WizardInstallationBase viewModel)
        {
            InitializeComponent();
            Closing += WizardUpgradeInstallationView_Closing;

            if (viewModel != null)
            {
                viewModel.CloseWizardWindow += (s,e) => CloseForm();
            }
        }

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void CloseForm()
        {
            if (!Dispatcher.CheckAccess())
            {
                // DataContext can only be read on the window's dispatcher.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new ThreadStart(delegate { CloseForm(); }));
                return;
            }

            var vm = DataContext as WizardUpgradeInstallationVM;
            // A close request during an upgrade is dropped, and the view model must raise the
            // event again for the window to close.
            if (vm.IsUpgradingInProgress)
            {
                return;
            }

            if (Dispatcher.CheckAccess())
            {
                Close();
            }
            else
            {
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new ThreadStart(delegate { Close(); }));
            }
        }

        #region Close windows event

        private void WizardUpgradeInstallationView_Closing(object sender, CancelEventArgs e)
        {
            var vm = DataContext as WizardUpgradeInstallationVM;

            // After Cancel, or once Next has been clicked in the upgrade process, the window
            // closes without further checks.
            if (!vm.IsCancelButtonClicked && !vm.IsNextButtonInUpgradeProcessClicked)
            {
                if (vm.CanExecuteCancelling())
                {
                    // During an upgrade the close is refused, but no cancellation is requested
                    // from the view model, unlike the installing branches of the other wizards.
                    if (vm.IsUpgradingInProgress)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // When cancelling is not allowed, the close is refused even with no upgrade
                    // running.
                    e.Cancel = true;
                }
            }
        }
        #endregion
    }
}
