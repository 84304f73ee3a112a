/*
 * Window for the first-installation wizard that closes itself when its view model asks and guards
 * against closing while installation runs. The view model's CloseWizardWindow event leads to
 * CloseForm, which moves onto the window's dispatcher and calls Close only when no installation is
 * in progress. Every Close, from that path or from OnClickClose, then passes through the Closing
 * handler. That handler may refuse the close or turn it into a request to stop installing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views
{
   /// <summary>
    /// Interaction logic for WizardFirstInstallationView.xaml.
    /// </summary>
    public partial class WizardFirstInstallationView
    {
        /// <summary>
        /// This constructor hooks neither Closing nor the view model event, so the close checks
        /// below do not apply to a window built this way.
        /// </summary>
        public WizardFirstInstallationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model passed in only supplies the close request. The checks read DataContext,
        /// which they cast to WizardFirstInstallationVM.
        /// </summary>
        public WizardFirstInstallationView(WizardInstallationBase viewModel)
        {
            InitializeComponent();
            Closing += WizardFirstInstallationView_Closing;

            if (viewModel != null)
            {
                viewModel.CloseWizardWindow += (s,e) => CloseForm();
            }
        }

        /// <summary>
        /// Close still raises Closing here, so the button goes through the same checks as any other
        /// close.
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

            var vm = DataContext as WizardFirstInstallationVM;
            // A close request that arrives during installation is dropped, not deferred, so the
            // view model must raise the event again later.
            if (vm.IsInstallingInProgress)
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

        private void WizardFirstInstallationView_Closing(object sender, CancelEventArgs e)
        {
            var vm = DataContext as WizardFirstInstallationVM;

            // The last page differs with PublicityIsActivated: the publicity page when true,
            // the finished installation page when false. On that page, or after Cancel, closing is not
            // checked.
            if ((!vm.IsCancelButtonClicked && vm.SelectWizard != HPDIIStepWizard.FinishSecondView && (WizardFirstInstallationVM.PublicityIsActivated)) || (!vm.IsCancelButtonClicked && vm.SelectWizard != HPDIIStepWizard.FinishFirstView && !(WizardFirstInstallationVM.PublicityIsActivated)))
            {
                // If cancelling is allowed and nothing is installing, e.Cancel stays false and the
                // window closes. During installation, the close is refused and the Cancel button
                // is disabled so it cannot be pressed again. The view model is then asked to stop
                // installing.
                if (vm.CanExecuteCancelling())
                {
                    if (vm.IsInstallingInProgress)
                    {
                        vm.IsEnabledCancelButton = false;
                        e.Cancel = true;
                        vm.CancelInstallingProcess();
                    }
                }
                else
                {
                    // When cancelling is not allowed, the close is refused whatever the install
                    // state, including a close started by CloseForm.
                    e.Cancel = true;
                }
            }
        }
        #endregion
        
    }
}
