/*
 * Shows the paper properties window bound to a ColorCenterPaperPropertiesVM, which can close it by
 * raising ClosePaperPropertiesForm. Every close, from the X, OnClickClose or the view model,
 * passes through the Closing handler. That handler makes three independent checks in order: cancel
 * or veto a running paper update, cancel change-properties processes, and, when the view model
 * asks for it, cancel the close and reset the view model so the window returns to the paper list.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    ///     Logic for ColorCenterPaperPropertiesView.xaml
    /// </summary>
    public partial class ColorCenterPaperPropertiesView : AdvancedCustomWindow
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public ColorCenterPaperPropertiesView(ColorCenterPaperPropertiesVM paperViewModel)
        {
            InitializeComponent();

            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesView.Closing");
            // Subscribed even when paperViewModel is null, so the handler must tolerate a missing
            // DataContext. The early return below handles that case.
            Closing += new CancelEventHandler(ColorCenterPaperPropertiesView_Closing);

            if (paperViewModel != null)
            {
                DataContext = paperViewModel;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperPropertiesVM.ClosePaperPropertiesForm");
                paperViewModel.ClosePaperPropertiesForm += (s, e) =>
                {
                    CloseForm();
                };
            }
        }


        /// <summary>
        /// Cancel the update when the user is updating a paper, profile or color constancy target and it click
        /// over the close (X) form button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorCenterPaperPropertiesView_Closing(object sender, CancelEventArgs e)
        {
            ColorCenterPaperPropertiesVM paperPropertiesVMC = DataContext as ColorCenterPaperPropertiesVM;
            if (paperPropertiesVMC == null) { return; }
            // While papers are updating, CanExecuteClosing decides whether the update may be
            // cancelled; if not, the close is vetoed. Execution still continues into the checks
            // below either way.
            if (paperPropertiesVMC.IsProcessing)
            {
                if (paperPropertiesVMC.CanExecuteClosing())
                {
                    paperPropertiesVMC.CancelUpdatePapers();
                }
                else { e.Cancel = true; }
            }

            // This check is independent of the one above, so both kinds of processing can be
            // cancelled by the same close.
            if (paperPropertiesVMC.PaperChangePropertiesVM.IsProcessing)
            {
                paperPropertiesVMC.PaperChangePropertiesVM.CancelProcesses();
            }

            // Turns the close into a return to the paper list. Events are unregistered,
            // configuration is restarted and the view model flags are reset. e.Cancel then keeps
            // the window open.
            if (paperPropertiesVMC.PaperChangePropertiesVM.IsActivatedCloseForgoToPaperList)
            {
                paperPropertiesVMC.UnregisterEvents();
                paperPropertiesVMC.StartConfiguration();
                paperPropertiesVMC.PaperChangePropertiesVM.StartVisibilityConfiguration();
                paperPropertiesVMC.IsFinished = true;
                paperPropertiesVMC.IsSelected = true;
                // The cross close button is shown only in the StandAlone view type.
                paperPropertiesVMC.IsVisibleCloseButtonCross = paperPropertiesVMC.ViewType == HPCCViewType.StandAlone;
                paperPropertiesVMC.IsVisibleModifyAndCreatePaperProperties = false;
                
                // The comparison is exact and case-sensitive. Any other category id clears the
                // flag.
                if (paperPropertiesVMC.SelectedPaper.PaperCategoryId == "CUSTOM")
                {
                    paperPropertiesVMC.IsCustomPaperSelected = true;
                }
                else
                {
                    paperPropertiesVMC.IsCustomPaperSelected = false;
                }

                paperPropertiesVMC.StartVisualComponents(paperPropertiesVMC.ViewType);
                // Vetoes the close that triggered this reset.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closes the window when event is received from the ViewModel
        /// </summary>
        private void CloseForm()
        {
            // The same thread check as elsewhere: close directly on the UI thread, otherwise queue
            // Close through BeginInvoke.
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

        /// <summary>
        /// Close form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, so this button can also be vetoed or turned into a return to
            // the paper list.
            Close();
        }
    }
}
