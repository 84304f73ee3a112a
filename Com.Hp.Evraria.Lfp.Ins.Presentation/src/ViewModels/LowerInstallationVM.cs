namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;
    
    using Microsoft.Win32;

    using Infrastructure.Application;
    using Infrastructure.Services;

    /// <summary>
    /// ViewModel for the update in Lower Installation
    /// </summary>
    [System.CLSCompliant(false)]
    public class LowerInstallationVM : ViewModelBase
    {
        #region members
        /// <summary>
        /// Represents the window manager
        /// </summary>
        private INavigationController controller;

        /// <summary>
        /// Command to launch a web page for download another installer with a higher version
        /// </summary>
        private RelayCommand openNavigationCommand;
        #endregion 

        #region constructors
        /// <summary>
        /// Locator needed to access the message string in memory
        /// </summary>
        private ILiteralStringLocator locator;

        /// <summary>
        /// Initializes a new instance of the <see cref="LowerInstallationVM"/> class
        /// </summary>
        /// <param name="controller">Window Manager Controller</param>
        public LowerInstallationVM(INavigationController controller)
        {
            this.controller = controller;
            
            // The field is always null at this point in the constructor, so the locator always
            // comes from the ServiceLocator.
            if (this.locator == null)
            {
                this.locator = ServiceLocator.GetService<ILiteralStringLocator>();
            }
        }
        #endregion

        #region bindable properties
        /// <summary>
        /// Gets the Application name
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                return "IXVEVO Large Format Installer";
            }
        }

        /// <summary>
        /// Gets the command to launch a Web browser page
        /// </summary>
        public ICommand OpenNavigationCommand
        {
            get
            {
                // Built on first read and kept, so bindings always get the same command object.
                if (this.openNavigationCommand == null)
                {
                    this.openNavigationCommand =
                        new RelayCommand(param =>
                        {
                            OpenNavigationCommand llinkCommand = new OpenNavigationCommand();
                            // The command parameter given by the view is passed on as the value to
                            // display.
                            llinkCommand.DoDisplayUrl(param);
                        });
                }

                return this.openNavigationCommand;
            }
        }

        /// <summary>
        /// Gets this message is taken from the resource file depending on the current culture
        /// </summary>
        public string MessageVersionInstallers
        {
            get
            {
                // Rebuilt on each read, so the registry is read again every time the binding asks
                // for the value.
                return this.MakeMessageVersionText();
            }
        }

        /// <summary>
        /// Gets or sets the string locator 
        /// </summary>
        protected ILiteralStringLocator Locator
        {
            get
            {
                return this.locator;
            }

            set
            {
                this.locator = value;
            }
        }
        #endregion

        /// <summary>
        /// Get the version message to show in LowerInstallationUC
        /// </summary>
        /// <returns>The message corresponding with the current product driver available in the repository</returns>
        public string MakeMessageVersionText()
        {
            string resultingString = string.Empty;

            // NEW as of 25/03/2014     
            const string ProductKeyPath = "SOFTWARE\\HP\\HP Large Format Installer\\Products";
            string product = ConfigManager.ConfigData.Product;
            // The product from the settings is appended under the Products key, e.g. Products\X
            // for product X.
            string productFullPath = ProductKeyPath + "\\" + product;

            // For the case the function is made for XML Spooler
            string version = ConfigManager.ConfigData.Version;

            // This version doesn't have the specific version number instead include 0
            string installerVersion = HPDesignjetModifyRegistry.ReadRegisterEntry(
                "Installer Version", productFullPath, HPDesignjetTypeOfRegistryBase.LocalMachine, RegistryView.Registry32).ToString();
           
            if (this.Locator != null)
            {
                // Placeholder {0} receives the configured version and {1} the installed version
                // read from the 32-bit registry view.
                resultingString = string.Format(CultureInfo.InvariantCulture, this.Locator.GetStringNames("litErrorLowerInstallation2"), version, installerVersion);
            }
            else
            {
                // With no locator the message stays empty and only an error is logged.
                HPDIntegratedInstallerLogger.Logger.Error("Locator is invalid");
            }

            return resultingString;
        }
    }
}
