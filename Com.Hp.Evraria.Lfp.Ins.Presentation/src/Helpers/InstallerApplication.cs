namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettingsLocalization;
    using Com.Hp.Evraria.Lfp.Ins.Model.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Controllers;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Services;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
    using Microsoft.Win32;

    /// <summary>
    /// The installer's WPF application, run by SingleInstanceApplication: it starts the log, loads
    /// the configuration and the localization, registers the string locator and opens the wizard
    /// that the installed state calls for.
    /// </summary>
    public class App : Application
    {
        private NavigationController navigationController;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            log4net.Config.XmlConfigurator.Configure();
            HPDIntegratedInstallerLogger.Logger.Info("App:OnStartup() ---> BEGIN");

            // The configuration paths are relative to the folder of the executable.
            string installationDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            ConfigManager.Deserialize<ConfigData>(Path.Combine(installationDirectory, AppConstants.ConfigFilePath));

            string language = SelectLanguage(ConfigManager.ConfigData);
            if (language != null)
            {
                ConfigManager.Deserialize<LocalizationData>(Path.Combine(installationDirectory, AppConstants.LocalizationPath + language + AppConstants.LocalizationIntegratedInstallerFileName));
            }

            ServiceLocator.RegisterService<ILiteralStringLocator>(new LiteralStringLocatorService(language ?? CultureInfo.CurrentUICulture.Name));
            // The locator's first lookup merges the strings dictionary that the views' DynamicResource texts come from.
            ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litFinish");
            this.navigationController = new NavigationController();

            if (ConfigManager.ConfigData == null || ConfigManager.LocalizationData == null)
            {
                this.ShowModalAndShutdown(this.navigationController.ShowErrorInstallationView);
                return;
            }

            string productKeyPath = AppConstants.RegistryKeyPath + "\\" + ConfigManager.ConfigData.Product;
            object installedVersion = HPDesignjetModifyRegistry.ReadRegisterEntry(AppConstants.RegistryInstallerVersion, productKeyPath, HPDesignjetTypeOfRegistryBase.LocalMachine, RegistryView.Registry32);

            if (installedVersion == null)
            {
                this.navigationController.ShowWizardFirstInstallationView(installationDirectory);
            }
            else if (HPDesignjetVersion.IsNewVersionAvailable(ConfigManager.ConfigData.Version, installedVersion.ToString()))
            {
                this.ShowModalAndShutdown(this.navigationController.ShowLowerInstallationView);
            }
            else if (HPDesignjetVersion.IsNewVersionAvailable(installedVersion.ToString(), ConfigManager.ConfigData.Version))
            {
                this.navigationController.ShowWizardUpgradeInstallationView();
            }
            else
            {
                this.navigationController.ShowWizardMaintenanceInstallationView();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The first wizard window is the main window; its view model removes the unpacked
            // temporary files once the installer has exited.
            var wizard = this.MainWindow != null ? this.MainWindow.DataContext as WizardInstallationBase : null;
            if (wizard != null)
            {
                wizard.DeleteFilesAfterClose();
            }

            HPDIntegratedInstallerLogger.Logger.Info("App:OnExit() ---> END");
            base.OnExit(e);
        }

        /// <summary>
        /// The language folder to read: the one whose code is the user's UI culture, else its
        /// language, else the first supported one; null without configuration.
        /// </summary>
        private static string SelectLanguage(ConfigData configData)
        {
            if (configData == null || configData.Languages == null || configData.Languages.SupportedLanguagesList == null)
            {
                return null;
            }

            var languages = configData.Languages.SupportedLanguagesList;
            var culture = CultureInfo.CurrentUICulture;
            var language = languages.FirstOrDefault(x => string.Equals(x.Code, culture.Name, StringComparison.OrdinalIgnoreCase))
                ?? languages.FirstOrDefault(x => string.Equals(x.Code, culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase))
                ?? languages.FirstOrDefault();
            return language != null ? language.Code : null;
        }

        private void ShowModalAndShutdown(Action showView)
        {
            showView();
            this.Shutdown();
        }
    }
}
