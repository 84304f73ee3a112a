using System;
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
    /// Interaction logic for ColorCenterWizardView.xaml
    /// </summary>
    public partial class ColorCenterWizardView : AdvancedCustomWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorCenterWizardView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ColorCenterWizardView(ColorCenterWizardVM viewModel)
        {
            InitializeComponent();

            // With a null view model no close event is wired and no DataContext is set, so only
            // the buttons can close the window.
            if (viewModel != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterWizardVM.CloseColorCenterWizardForm");
                viewModel.CloseColorCenterWizardForm += UnsubscribeAndClose;
                // Set View Model
                this.DataContext = viewModel;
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
            if (viewModel != null)
            {
                // Removing the handler stops the view model from reaching this window after it has
                // closed.
                viewModel.CloseColorCenterWizardForm -= UnsubscribeAndClose;
            }

            // Close form
            CloseForm();
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void CloseForm()
        {
            // The event may come from a worker thread. Off the UI thread, Close is queued with
            // BeginInvoke, so this returns before the window has closed.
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
        /// Handles the click on the close button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the click on the select file button: an export asks where to write the ICC file,
        /// an import which file to read. The path goes to the view model through the text box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnClickSelectFile(object sender, RoutedEventArgs e)
        {
            var viewModel = (ColorCenterWizardVM)this.DataContext;
            Microsoft.Win32.FileDialog dialog = viewModel.SelectStepWizard == HPCCSelectStepWizard.ExportIccProfilePropertiesChoosePath
                ? (Microsoft.Win32.FileDialog)new Microsoft.Win32.SaveFileDialog()
                : new Microsoft.Win32.OpenFileDialog();
            if (dialog.ShowDialog(this) == true)
            {
                this.InputIccProfileWizardColorCenterTextBoxName.Text = dialog.FileName;
            }
        }

    }
}
