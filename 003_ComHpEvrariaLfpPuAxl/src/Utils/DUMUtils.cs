using System.Windows;

using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;

using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Data;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Upgrade;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;


namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    /// <summary>
    /// Store Message type in Message Box
    /// </summary>
    public enum MessageType
    {
        Error,
        Warning,
        Info
    }

    /// <summary>
    /// This enum is used to record which window will be open after the printer waking
    /// </summary>
    public enum NextWakeUpWindow
    {
        Unknown,
        PaperProperties,
        PaperCalibration,
        /// <summary>
        /// PaperManagement opens the paper properties dialog in preset-management mode rather than
        /// a separate dialog.
        /// </summary>
        PaperManagement,
        ProfileManagement,
        ProfilePaper
    }
   
}
