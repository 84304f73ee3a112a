#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View {
    
    
    /// <summary>
    /// WakeUpView
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class WakeUpView : TorleTec.Controls.BaseWindow.BaseWindow, System.Windows.Markup.IComponentConnector {
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button WakeUp;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button CancelProcesWakeUp;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button CloseProcesWakeUp;

        private bool _contentLoaded;

        public WakeUpView(Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel.WakeUpVM wakeUpVM) {
            this.InitializeComponent();
            wakeUpVM.CloseWakeUpForm += (sender, e)=>CloseForm();
            this.DataContext = wakeUpVM;
        }
        private void CloseForm() {
            if (this.Dispatcher.CheckAccess()) {
                this.Close();
            }
            else {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(() => this.Close()));
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/HPDesignjetUtility;component/view/wakeupview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\View\WakeUpView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.WakeUp = ((System.Windows.Controls.Button)(target));
            return;
            case 2:
            this.CancelProcesWakeUp = ((System.Windows.Controls.Button)(target));
            return;
            case 3:
            this.CloseProcesWakeUp = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
