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
    public class ColorCenterPaperCalibrationView : AdvancedCustomWindow, IComponentConnector
    {
        #region Attributes

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ColorCenterPaperCalibrationView PaperCalibrationColorCenterWindowName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ContentControl MainAlertSettingsDockPanel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel MainPanel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button HelpPaperCalibrationColorCenterButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button CancelClosePaperCalibrationColorCenterButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button CalibratePaperCalibrationColorCenterButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button CancelUpdateListPaperCalibrationColorCenterButtonName;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button ClosePaperCalibrationColorCenterButtonName;

        private bool _contentLoaded;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorCenterPaperCalibrationView(ColorCenterPaperCalibrationVM paperCalibrationViewModel, ColorCenterWizardVM colorCenterWizardViewModel)
        {
            InitializeComponent();
            HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibrationView.Closing");
            Closing += ColorCenterPaperCalibrationView_Closing;

            if ((paperCalibrationViewModel != null) && (colorCenterWizardViewModel != null))
            {                
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterPaperCalibrationVM.ClosePaperPropertiesForm");
                paperCalibrationViewModel.ClosePaperPropertiesForm += this.UnsubscribeAndClose;
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - ColorCenterWizardViewModel.ClosePaperListCalibrationFromChild");
                colorCenterWizardViewModel.ClosePaperListCalibrationFromChild += this.UnsubscribeAndClose;
            }

            DataContext = paperCalibrationViewModel;
        }

        #endregion 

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
            if (colorCenterPaperCalibrationVM != null && colorCenterPaperCalibrationVM.IsProcessing)
            {
                if (colorCenterPaperCalibrationVM.CanExecuteCancelUpdatePapers())
                {
                    colorCenterPaperCalibrationVM.CancelUpdatePapers();
                }
                else
                {
                    e.Cancel = true;
                }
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

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region Initializers

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            Uri resourceLocater = new Uri("/HPDesignJetUtility;component/view/colorcenterpapercalibrationview.xaml", UriKind.Relative);
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    PaperCalibrationColorCenterWindowName = (ColorCenterPaperCalibrationView)target;
                    return;
                case 2:
                    MainAlertSettingsDockPanel = (ContentControl)target;
                    return;
                case 3:
                    MainPanel = (StackPanel)target;
                    return;
                case 4:
                    HelpPaperCalibrationColorCenterButtonName = (Button)target;
                    return;
                case 5:
                    CancelClosePaperCalibrationColorCenterButtonName = (Button)target;
                    CancelClosePaperCalibrationColorCenterButtonName.Click += new RoutedEventHandler(OnClickClose);
                    return;
                case 6:
                    CalibratePaperCalibrationColorCenterButtonName = (Button)target;
                    return;
                case 7:
                    CancelUpdateListPaperCalibrationColorCenterButtonName = (Button)target;
                    return;
                case 8:
                    ClosePaperCalibrationColorCenterButtonName = (Button)target;
                    ClosePaperCalibrationColorCenterButtonName.Click += new RoutedEventHandler(OnClickClose);
                    return;
                default:
                    _contentLoaded = true;
                    return;
            }

        }

        #endregion  
    }
}
