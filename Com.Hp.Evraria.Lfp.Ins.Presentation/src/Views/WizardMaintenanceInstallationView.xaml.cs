/*
 * Window for the maintenance wizard, which covers both installing and uninstalling.
 * CloseWizardWindow from the view model reaches CloseForm, which switches to the window's
 * dispatcher and closes only when neither an install nor an uninstall is running. Every Close then
 * goes through the Closing handler. That handler can refuse the close or, during installation,
 * turn it into a request to cancel.
 */
using System.ComponentModel;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views
{
    /// <summary>
    /// Interaction logic for WizardMaintenanceInstallationView.xaml.
    /// </summary>
    public partial class WizardMaintenanceInstallationView
    {
        /// <summary>
        /// This constructor hooks neither Closing nor CloseWizardWindow, so the close checks below
        /// do not apply to a window built this way.
        /// </summary>
        public WizardMaintenanceInstallationView()
        {
            InitializeComponent();
        }

        public WizardMaintenanceInstallationView(WizardInstallationBase viewModel)
        {
            InitializeComponent();
            Closing += WizardMaintenanceInstallationView_Closing;

            if (viewModel != null)
            {
                viewModel.CloseWizardWindow += (s, e) => CloseForm();    
            }
        }

        /// <summary>
        /// Close raises Closing, so this button is subject to the same checks as a close from the
        /// view model.
        /// </summary>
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

            var vm = DataContext as WizardMaintenanceInstallationVM;
            // A request that arrives while either task runs is dropped, not retried.
            if (!vm.IsInstallingInProgress && !vm.IsUninstallingInProgress)
            {
                if (Dispatcher.CheckAccess())
                {
                    Close();
                }
                else
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new ThreadStart(delegate { Close(); }));
                }
            }
        }

        #region Close windows event

        private void WizardMaintenanceInstallationView_Closing(object sender, CancelEventArgs e)
        {
            var vm = DataContext as WizardMaintenanceInstallationVM;

            // After Cancel, and on the finish pages of installing and uninstalling, the window may close freely.
            if (!vm.IsCancelButtonClicked && vm.SelectWizard != HPDIIStepWizard.FinishedInstallationPage && vm.SelectWizard != HPDIIStepWizard.UninstallationFinishSuccessful && vm.SelectWizard != HPDIIStepWizard.UninstallationFinishUnsuccessful)
            {
                // An install can be cancelled: the close is refused, the Cancel button is disabled
                // and cancellation is requested. An uninstall has no cancel call, so the close is
                // simply refused until it ends. With neither running, the window closes.
                if (vm.CanExecuteCancelling())
                {
                    if (vm.IsInstallingInProgress)
                    {
                        vm.IsEnabledCancelButton = false;
                        e.Cancel = true;
                        vm.CancelInstallingProcess();
                    }
                    else if (vm.IsUninstallingInProgress)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // When cancelling is not allowed, the close is refused in every state except
                    // the ones excluded above.
                    e.Cancel = true;
                }
            }
        }
        #endregion
        
    }
}
