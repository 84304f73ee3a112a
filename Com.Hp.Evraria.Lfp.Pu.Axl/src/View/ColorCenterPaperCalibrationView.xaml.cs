/*
 * Hosts the color center paper calibration window with ColorCenterPaperCalibrationVM as its
 * DataContext. Either the calibration view model's ClosePaperPropertiesForm event or the wizard's
 * ClosePaperListCalibrationFromChild event can close it. The shared UnsubscribeAndClose handler
 * detaches itself from whichever source fired before closing. The Closing handler protects work in
 * progress by cancelling it when the view model allows, or by refusing to close otherwise.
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
using System.Windows.Markup;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for ColorCenterPaperCalibrationView.xaml
    /// </summary>
    public partial class ColorCenterPaperCalibrationView : AdvancedCustomWindow
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorCenterPaperCalibrationView(ColorCenterPaperCalibrationVM paperCalibrationViewModel, ColorCenterWizardVM colorCenterWizardViewModel)
        {
            InitializeComponent();
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibrationView.Closing");
            // This is attached before the null check, so the in-progress guard applies to every
            // close path, including the user's.
            Closing += ColorCenterPaperCalibrationView_Closing;

            // Both view models are needed to subscribe. If either is null, neither close event is
            // wired and the window closes only through the user or OnClickClose.
            if ((paperCalibrationViewModel != null) && (colorCenterWizardViewModel != null))
            {                
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibrationVM.ClosePaperPropertiesForm");
                paperCalibrationViewModel.ClosePaperPropertiesForm += this.UnsubscribeAndClose;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterWizardViewModel.ClosePaperListCalibrationFromChild");
                colorCenterWizardViewModel.ClosePaperListCalibrationFromChild += this.UnsubscribeAndClose;
            }

            // DataContext is set even when null. In that case the Closing handler finds no view
            // model and never blocks closing.
            DataContext = paperCalibrationViewModel;
        }

        #endregion 

        /// <summary>
        /// The sender tells which source raised the event, and only that subscription is removed.
        /// For example, a close from the wizard detaches from the wizard but leaves the
        /// ClosePaperPropertiesForm subscription in place.
        /// </summary>
        private void UnsubscribeAndClose( object sender, EventArgs e )
        {
            var wizardVM = sender as ColorCenterWizardVM;
            if( wizardVM != null )
            {
                wizardVM.ClosePaperListCalibrationFromChild -= this.UnsubscribeAndClose;
            }
            var paperCalibVM = sender as ColorCenterPaperCalibrationVM;
            if( paperCalibVM != null )
            {
                paperCalibVM.ClosePaperPropertiesForm -= this.UnsubscribeAndClose;
            }
            CloseForm();
        }

        private void ColorCenterPaperCalibrationView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ColorCenterPaperCalibrationVM colorCenterPaperCalibrationVM = this.DataContext as ColorCenterPaperCalibrationVM;
            // Closing is only intercepted while the view model reports processing. When idle, the
            // window closes normally.
            if (colorCenterPaperCalibrationVM != null && colorCenterPaperCalibrationVM.IsProcessing)
            {
                if (colorCenterPaperCalibrationVM.CanExecuteCancelUpdatePapers())
                {
                    colorCenterPaperCalibrationVM.CancelUpdatePapers();
                }
                else
                {
                    // Cancel is not currently possible, so the close is refused and the window
                    // stays open until processing ends or becomes cancellable.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Perform close wizard form
        /// </summary>
        private void CloseForm()
        {
            // Close events may be raised off the UI thread. In that case Close is queued on the
            // window's dispatcher instead of being called directly.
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

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            // Going through Close still raises Closing, so the processing guard applies to this
            // button too.
            this.Close();
        }

    }
}
