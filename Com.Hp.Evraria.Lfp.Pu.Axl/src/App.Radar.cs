namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Windows.Threading;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
    using Com.Hp.Evraria.Lfp.Pu.Axl.View;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;

    /// <summary>
    ///     The proactive support windows of the application control class (IViewControllerRadar).
    /// </summary>
    public partial class App
    {
        /// <summary>
        ///     Opens the consent window, as ShowPdsa does.
        /// </summary>
        public void ShowCip()
        {
            this.ShowPdsa();
        }

        /// <summary>
        ///     Opens the consent window, as ShowPdsa does.
        /// </summary>
        public void ShowCipStatements()
        {
            this.ShowPdsa();
        }

        /// <summary>
        ///     Opens the window where the user turns proactive support on or off.
        /// </summary>
        public void ShowProactiveSupportAcceptance()
        {
            ProactiveSupportAcceptanceVM viewModel = new ProactiveSupportAcceptanceVM();
            viewModel.InitializeObject(this);

            ProactiveSupportAcceptanceView view = new ProactiveSupportAcceptanceView();
            view.DataContext = viewModel;

            view.Owner = this.mainView;
            view.ShowDialog();
        }

        /// <summary>
        ///     Opens the proactive support settings window.
        /// </summary>
        public void ShowProactiveSupportSettings(bool? isRadarActive)
        {
            ProactiveSupportSettingsVM viewModel = new ProactiveSupportSettingsVM(isRadarActive);
            viewModel.InitializeObject(this);

            ProactiveSupportSettingsView view = new ProactiveSupportSettingsView();
            view.DataContext = viewModel;

            view.Owner = this.mainView;
            view.ShowDialog();
        }

        /// <summary>
        ///     Opens the details of a recommendation.
        /// </summary>
        public void ShowProactiveSupportRecommendationInfo(string solutionId)
        {
            ProactiveSupportRecommendationInfoVM viewModel = new ProactiveSupportRecommendationInfoVM(this, solutionId);

            ProactiveSupportRecommendationInfoView view = new ProactiveSupportRecommendationInfoView();
            view.DataContext = viewModel;

            view.Owner = this.mainView;
            view.ShowDialog();
        }

        /// <summary>
        ///     Opens the rules update window; the scan window follows when the user asks for it there.
        /// </summary>
        public void ShowProactiveSupportDownloadRulesWindow()
        {
            ProactiveSupportDownloadRulesVM viewModel = new ProactiveSupportDownloadRulesVM();
            ProactiveSupportDownloadRulesView view = new ProactiveSupportDownloadRulesView();
            view.DataContext = viewModel;
            view.Owner = this.mainView;
            viewModel.CloseRadarUpdateForm += (sender, e) => view.Close();

            this.mainVM.IsDownloading = true;

            // InitializeObject starts the update, so the view is bound first.
            viewModel.InitializeObject(this);
            view.ShowDialog();

            this.mainVM.IsDownloading = false;

            if (viewModel.CanOpenRadarScanSystemForm)
            {
                this.ShowProactiveSupportScanRules();
            }
        }

        /// <summary>
        ///     Opens the window that applies the solution of a recommendation.
        /// </summary>
        public void ShowProactiveSupportApplySolutionWindow(string solutionId)
        {
            ProactiveSupportApplySolutionVM viewModel = new ProactiveSupportApplySolutionVM(solutionId);
            ProactiveSupportApplySolutionView view = new ProactiveSupportApplySolutionView(viewModel);
            view.Owner = this.mainView;

            // InitializeObject starts applying the solution.
            viewModel.InitializeObject(this);
            view.ShowDialog();
        }

        /// <summary>
        ///     Opens the window that scans the devices by the rules.
        /// </summary>
        public void ShowProactiveSupportScanRules()
        {
            ProactiveSupportScanRulesVM viewModel = new ProactiveSupportScanRulesVM();
            ProactiveSupportScanRulesView view = new ProactiveSupportScanRulesView();
            view.DataContext = viewModel;
            view.Owner = this.mainView;
            viewModel.CloseRadarCheckForm += (sender, e) => view.Close();

            this.mainVM.IsScanning = true;

            // InitializeObject starts the scan, so the view is bound first.
            viewModel.InitializeObject(this.mainVM.PrinterManager, this);
            view.ShowDialog();

            this.mainVM.IsScanning = false;
        }

        /// <summary>
        ///     Tells the user that the scan by the rules failed.
        /// </summary>
        public void ShowProactiveSupportScanRulesFailed()
        {
            this.AdviceMessageBox(
                ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litRadarScanRulesFailed"),
                ConfigurationManager.ApplicationName,
                WindowSeverity.Error,
                ButtonType.Ok);
        }

        /// <summary>
        ///     Opens the list of the declined recommendations.
        /// </summary>
        public void ShowProactiveSupportDeclinedRecommendations()
        {
            ProactiveSupportDeclinedRecommendationsVM viewModel = new ProactiveSupportDeclinedRecommendationsVM();

            ProactiveSupportDeclinedRecommendationsView view = new ProactiveSupportDeclinedRecommendationsView();
            view.DataContext = viewModel;

            view.Owner = this.mainView;
            view.ShowDialog();
        }

        /// <summary>
        ///     Asks the user for a text.
        /// </summary>
        public bool InputBox(string message, string title, WindowSeverity type, InputType inputType, ref string textSelectedByUser)
        {
            return this.InputBox(message, title, type, inputType, null, ref textSelectedByUser);
        }

        /// <summary>
        ///     Asks the user for a text, or for one of the options (the chosen option's Value is returned).
        /// </summary>
        public bool InputBox(string message, string title, WindowSeverity type, InputType inputType, ObservableCollection<BELNERELPromptOption> options, ref string textSelectedByUser)
        {
            InputBoxView inputBox = null;
            bool accepted = false;

            // The proactive support callbacks ask from the engine's threads; the window opens on the UI thread.
            if (this.Dispatcher.CheckAccess())
            {
                inputBox = this.OpenInputBox(message, title, inputType, options);
            }
            else
            {
                this.Dispatcher.Invoke(
                    DispatcherPriority.Input,
                    new ThreadStart(
                        () =>
                        {
                            inputBox = this.OpenInputBox(message, title, inputType, options);
                        }));
            }

            if (inputBox.DialogResult == true)
            {
                textSelectedByUser = inputBox.SelectedText;
                accepted = true;
            }

            return accepted;
        }

        private InputBoxView OpenInputBox(string message, string title, InputType inputType, ObservableCollection<BELNERELPromptOption> options)
        {
            InputBoxView inputBox = new InputBoxView(message, title, inputType == InputType.MultipleSelection ? options : null)
            {
                Owner = this.mainView
            };

            inputBox.ShowDialog();
            return inputBox;
        }
    }
}
