namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{   
    /// <summary>
    /// To define the configuration.
    /// </summary>
    public class UIConfiguration
    {
        /// <summary>Initializes a new instance of the <see cref="UIConfiguration"/> class.</summary>
        /// <param name="imageName">The configuration name. It is the same name as the png file located in CALVEFEN/Pd/Axl/Images/SmallDevice.</param>
        /// <param name="adminViewConf">Admin view options.</param>
        /// <param name="supportViewConf">Support view options.</param>
        /// <param name="suppliesViewConf">Supplies view options.</param>
        /// <param name="colorCenterView">CC view options.</param>
        /// <param name="alertsView">Alerts view options.</param>
        public UIConfiguration(string imageName, AdminViewConf adminViewConf, SupportViewConf supportViewConf, SuppliesViewConf suppliesViewConf, ColorCenterViewConf colorCenterView, AlertsViewConfiguration alertsView)
        {
            // No argument is checked, so a null name or view configuration is stored as given.
            // ImageName is expected to include the file extension.
            this.ImageName = imageName;
            this.AdminView = adminViewConf;
            this.SupportView = supportViewConf;
            this.SuppliesView = suppliesViewConf;
            this.ColorCenterView = colorCenterView;
            this.AlertsView = alertsView;
        }

        /// <summary>Gets or sets the name of the image (including the extension) in the project to apply for this configuration.</summary>
        public string ImageName { get; set; }

        /// <summary>Gets or sets the admin tab view configuration.</summary>
        public AdminViewConf AdminView { get; set; }

        /// <summary>Gets or sets the support tab view configuration.</summary>
        public SupportViewConf SupportView { get; set; }

        /// <summary>Gets or sets the Supplies tab view configuration.</summary>
        public SuppliesViewConf SuppliesView { get; set; }

        /// <summary>Gets or sets the Color Center tab view configuration.</summary>
        public ColorCenterViewConf ColorCenterView { get; set; }

        /// <summary>Gets or sets the Alerts tab view configuration.</summary>
        public AlertsViewConfiguration AlertsView { get; set; }
    }   
    
    /// <summary>
    /// Definition for class AdminViewConf.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Small classes of configuration. for the moment is ok.")]
    public class AdminViewConf
    {
        #region Properties
        /// <summary>Gets a value indicating whether show start action "EWSContentBasic"</summary>
        public bool EWSContentBasic { get; protected set; }

        /// <summary>Gets a value indicating whether show start action "EWSContentLinksToEWS"</summary>
        public bool EWSContentLinksToEWS { get; protected set; }

        /// <summary>Gets a value indicating whether we can use the stile that has as content a section with Select and send button</summary>
        public bool FWUpgradeContentSelectFileAndSend { get; protected set; }

        /// <summary>Gets a value indicating whether we can use the Atlas stile in Firmware update.</summary>
        public bool FWUpgradeAtlasMode { get; protected set; }

        /// <summary>Gets a value indicating whether we can show FWUpgradeEws with state machine.</summary>
        public bool FWUpgradeContentLaunchEWS { get; protected set; }

        /// <summary>Gets a value indicating whether we can show FWUpgradeEws with state machine for MFP.</summary>
        public bool FWUpgradeContentLaunchEwsMFP { get; protected set; }

        /// <summary>Gets a value indicating whether This configuration is for Sirius and driverless, but automation doesn't have this option.In that case we open Ews with a button</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Ews, reviewed. It is OK")]
        public bool FWUpgradeContentLaunchEwsWithScanner { get; protected set; }
        #endregion
    }
    
    /// <summary>
    /// Definition for class AdminViewConfSiriusBasic. 
    /// </summary>    
    /// <remarks>
    /// This class is to centralize the admin view configurations. Not necessary to modify the 
    /// AdminView class for the new configurations that can be added in the future.
    /// </remarks>
    public class AdminViewConfSiriusBasic : AdminViewConf
    {
        /// <summary>Initializes a new instance of the <see cref="AdminViewConfSiriusBasic" /> class.</summary>
        public AdminViewConfSiriusBasic()
        {
            // Only AdminViewConf and its subclasses can set these flags, and a plain AdminViewConf
            // leaves all seven false. This profile turns on just the basic EWS content and the
            // select-file-and-send firmware update.
            this.EWSContentBasic = true;
            this.FWUpgradeContentSelectFileAndSend = true;
            this.FWUpgradeAtlasMode = false; // Use of adding button with a new ProcedureShell view.
            // The remaining five flags are set false explicitly, matching the bool default, so the
            // profile lists all seven of its flags in one place.
            this.EWSContentLinksToEWS = false;
            // All three launch-EWS firmware update variants stay off. In this profile the
            // select-file-and-send content is the only firmware update flag that is on.
            this.FWUpgradeContentLaunchEWS = false;
            this.FWUpgradeContentLaunchEwsMFP = false;
            this.FWUpgradeContentLaunchEwsWithScanner = false;
        }
    }
}
