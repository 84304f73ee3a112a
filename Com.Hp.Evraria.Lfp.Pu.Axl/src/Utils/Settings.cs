namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// The type of the dialog for the File system.
    /// </summary>
    public enum FileDialogType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The firmware.
        /// </summary>
        Firmware,

        /// <summary>
        /// Color Center.
        /// </summary>
        ColorCenter
    }

    /// <summary>
    /// This enum represents all types of Windows Message box types
    /// that might be called from OK Popups.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// The Ok type.
        /// </summary>
        Ok = 0,

        /// <summary>
        /// Yes and No buttons.
        /// </summary>
        YesNo = 1,

        /// <summary>
        /// Yes and Cancel buttons (Progress bar is showed except in this type).
        /// </summary>
        YesCancel = 2,
        
        /// <summary>
        /// Cancel button (Progress bar is showed).
        /// </summary>
        Cancel = 3,

        /// <summary>
        /// Close button.
        /// </summary>
        Close = 4,
        OkCancel = 5
    }

    /// <summary>
    /// Closes a view from its view model.
    /// </summary>
    public delegate void CloseViewFromVM();

    /// <summary>
    /// The communication protocols used with the printer.
    /// </summary>
    public enum CommunicationMode
    {
        /// <summary>
        /// The unknown value.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The LEDM value.
        /// </summary>
        LEDM = 1,

        /// <summary>
        /// The XDM value.
        /// </summary>
        XDM = 2,

        /// <summary>
        /// The SNMP value.
        /// </summary>
        SNMP = 3,

        /// <summary>
        /// The SDK2 value.
        /// </summary>
        SDK2 = 4
    }

    /// <summary>
    /// The type of registry base to be opened.
    /// </summary>
    public enum HPDesignjetTypeOfRegistryBase
    {
        /// <summary>
        ///  HKeyClassesRoot.
        /// </summary>
        HKeyClassesRoot,

        /// <summary>
        ///  HKeyCurrentUser.
        /// </summary>
        HKeyCurrentUser,

        /// <summary>
        ///  HKeyLocalMachine.
        /// </summary>
        HKeyLocalMachine,

        /// <summary>
        ///  HKeyUsers.
        /// </summary>
        HKeyUsers,
        
        /// <summary>
        /// HKeyCurrentConfig.
        /// </summary>
        HKeyCurrentConfig
    }

    /// <summary>
    /// Type of Address input.
    /// </summary>
    public enum HPAddressTypeValidator
    {
        /// <summary>
        /// Ip version number 4.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pv", Justification = "IPv4 is a literal")]
        IPv4,

        /// <summary>
        /// Ip version number 6.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pv", Justification = "IPv6 is a literal")]
        IPv6,

        /// <summary>
        /// Host name.
        /// </summary>
        HostName,

        /// <summary>
        /// Invalid address type.
        /// </summary>
        Undefined
    }
}
