using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{       
    /// <summary>
    /// Interaction logic for ColorCenterProfileManagementView.xaml
    /// </summary>
    public partial class ColorCenterProfileManagementView : AdvancedCustomWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorCenterProfileManagementView" /> class.
        /// </summary>
        /// <param name="profileViewModel">The profile management view model.</param>
        /// <param name="colorCenterWizardVM">The Color Center Wizard view model.</param>
        public ColorCenterProfileManagementView(ColorCenterProfileManagementVM profileViewModel, ColorCenterWizardVM colorCenterWizardVM)
        {
            InitializeComponent();

            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterProfileManagementView.Closing");
            // Subscribed even when a view model is missing, so every close path, including
            // OnClickClose and CloseForm, passes through the processing check.
            this.Closing += ColorCenterProfileManagementView_Closing;

            // Both view models are needed. If either is null, nothing is subscribed and no
            // DataContext is set, so the Closing check finds no view model and never cancels.
            if (profileViewModel != null && colorCenterWizardVM != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterProfileManagementVM.CloseProfileManagementForm");
                profileViewModel.CloseProfileManagementForm += UnsubscribeAndClose;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterWizardVM.ClosePaperListProfilingFromChild");
                colorCenterWizardVM.ClosePaperListProfilingFromChild += UnsubscribeAndClose;
                                              
                // Set View Model
                this.DataContext = profileViewModel;
            }
        }

        /// <summary>
        /// Unsubscribes and Closes the form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UnsubscribeAndClose(object sender, EventArgs e)
        {
            // This is done to make sure that form subscribes to the Closing only at the time of constructing ColorCenterWizardView
            var viewModel = sender as ColorCenterWizardVM;
            if(viewModel != null)
            {
                viewModel.ClosePaperListProfilingFromChild -= UnsubscribeAndClose;   
            }

            // Detaching from the management view model stops it from reaching this window again
            // once it has been closed.
            var childviewModel = sender as ColorCenterProfileManagementVM;
            if (childviewModel != null)
            {
                childviewModel.CloseProfileManagementForm -= UnsubscribeAndClose;   
            }

            // Close form
            CloseForm();
        }

        /// <summary>
        /// Handles the Closing event of the ColorCenterProfileManagementView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void ColorCenterProfileManagementView_Closing(object sender, CancelEventArgs e)
        {
            var viewModel = this.DataContext as ColorCenterProfileManagementVM;
            // Closing is only checked while an update runs. If the view model allows it, the
            // update is cancelled and the window closes; otherwise the close is refused.
            if (viewModel != null && viewModel.IsProcessing)
            {
                if (viewModel.CanExecuteClosing())
                {
                    viewModel.CancelUpdatePapers();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void CloseForm()
        {
            // The close event may be raised on a worker thread, but Close must run on the window's
            // thread. From another thread it is queued asynchronously, so this returns before the
            // window has shut.
            if (this.Dispatcher.CheckAccess())
            {
                this.Close();
            }
            else
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                {
                    this.Close();
                }));
            }
        }

        /// <summary>
        /// Handles the click on the close buttons.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
