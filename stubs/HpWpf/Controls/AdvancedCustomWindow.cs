// Stand-in for AdvancedCustomWindow of the outside WPF controls library HPWPF.
namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    /// <summary>
    /// The themed window of the dialogs.
    /// </summary>
    public class AdvancedCustomWindow : CustomWindow
    {
    }
}
