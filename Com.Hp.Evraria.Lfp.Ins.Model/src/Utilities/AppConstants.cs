namespace Com.Hp.Evraria.Lfp.Ins.Model.Utilities
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This is a class to define constants.
    /// </summary>
    public static class AppConstants
    {
        /// <summary>
        /// Directory in which to find the localization files, starting from the directory in which the DLL is located.
        /// </summary>
        public const string LocalizationPath = @"..\config\LocalizationFiles\";

        /// <summary>
        /// Directory in which to find the config files, starting from the directory in which the DLL is located.
        /// </summary>
        public const string ConfigFilePath = @"..\config\InstallerConfiguration.xml";

        /// <summary>
        /// Localized configuration installer subdirectory location.
        /// </summary>
        public const string LocalizationConfigInstallerFileName = @"\HPConfigInstaller_ctg.xml";

        /// <summary>
        /// Localized configuration integrated installer subdirectory locazion.
        /// </summary>
        public const string LocalizationIntegratedInstallerFileName = @"\HPIntegratedInstaller_ctg.xml";

        /// <summary>
        /// Registry key path installer settings.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Designjet, Reviewed. It is OK")]
        public const string RegistryKeyPath = @"SOFTWARE\HP\HP Large Format Installer\Products";

        /// <summary>
        /// Registry key path to HP.
        /// </summary>
        public const string RegistryKeyPathToHP = @"SOFTWARE\HP";

        /// <summary>
        /// Registry key path to HP Installer.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Designjet, Reviewed. It is OK")]
        public const string RegistryKeyPathToHPInstaller = @"SOFTWARE\HP\HP Large Format Installer";

        /// <summary>
        /// Registry key path installer settings for drivers, begin.
        /// </summary>
        public const string RegistryDriverStartPath = @"SYSTEM\CurrentControlSet\Control\Print\Environments";

        /// <summary>
        /// Registry key path installer settings for drivers, end.
        /// </summary>
        public const string RegistryDriverEndPath = @"Drivers\Version-3";

        /// <summary>
        /// Registry key path installer settings for drivers on 64 bits, folder name.
        /// </summary>
        public const string DriversFolderArchitecture64Name = @"Windows x64";

        /// <summary>
        /// Registry key path installer settings for drivers on 32 bits, folder name.
        /// </summary>
        public const string DriversFolderArchitecture86Name = @"Windows NT x86";

        /// <summary>
        /// Registry key installer name.
        /// </summary>
        public const string RegistryInstallerName = "Installer Name";

        /// <summary>
        /// Registry key installer version.
        /// </summary>
        public const string RegistryInstallerVersion = "Installer Version";

        /// <summary>
        /// Registry key installer path.
        /// </summary>
        public const string RegistryInstallerPath = "Installer Path";

        /// <summary>
        /// Registry key queues installed.
        /// </summary>
        public const string RegistryKeyQueuesInstalled = "Queues Installed";

        /// <summary>
        /// Registry key apps installed.
        /// </summary>
        public const string RegistryKeyAppInstalled = "Apps Installed";

        /// <summary>
        /// Registry key app id.
        /// </summary>
        public const string RegistryAppId = "App Id";

        /// <summary>
        /// Registry key app version.
        /// </summary>
        public const string RegistryAppVersion = "App Version";

        /// <summary>
        /// Registry key app installer version.
        /// </summary>
        public const string RegistryAppInstallerVersion = "AppVersion";

        /// <summary>
        /// Registry key driver version.
        /// </summary>
        public const string RegistryDriverInstallerVersion = "DriverVersion";

        /// <summary>
        /// Registry key app product UUID.
        /// </summary>
        public const string RegistryAppProductUUID = "App Product UUID";

        /// <summary>
        /// Registry key app registry path.
        /// </summary>
        public const string RegistryAppRegistryPath = "App Registry Path";

        /// <summary>
        /// Registry key queue name.
        /// </summary>
        public const string RegistryQueueName = "Installed Queue Name";

        /// <summary>
        /// Registry key queue address.
        /// </summary>
        public const string RegistryQueueAddress = "Installed Queue Address";

        /// <summary>
        /// Registry key queue driver.
        /// </summary>
        public const string RegistryQueueDriver = "Installed Queue Driver";

        /// <summary>
        /// Registry key queue driver type.
        /// </summary>
        public const string RegistryQueueDriverType = "Installed Queue Driver Type";

        /// <summary>
        /// Registry key sku name.
        /// </summary>
        public const string RegistrySKUName = "Installed SKU Name";

        /// <summary>
        /// Argument install process.
        /// </summary>
        public const string ArgumentsInstallProcess = "/S /v/qn";

        /// <summary>
        /// Verbs install process.
        /// </summary>
        public const string VerbsInstallProcess = "runas";

        /// <summary>
        /// Field in case of previus install is unknow and deserialized is null.
        /// </summary>
        public const string UnknownDashes = "-";

        /// <summary>
        /// Log in temporal folder name
        /// </summary>
        public const string AuxFolderInstallation = "HP_Designjet_Installer";

        /// <summary>
        /// App installer Name
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Designjet, Reviewed. It is OK")]
        public const string AppInstallerName = "HP Large Format Installer";
    }
}
