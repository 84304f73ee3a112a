using System.Windows;

namespace TorleTec.Controls.BaseWindow
{
    /// <summary>
    /// The window that the utility's dialogs derive from; they use only what Window holds.
    /// </summary>
    public class BaseWindow : Window
    {
    }
}
