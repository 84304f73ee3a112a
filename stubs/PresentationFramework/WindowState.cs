// Stand-in for WPF's PresentationFramework under Mono (tests only): the window state that
// ParameterParser sets, with WPF's values.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public enum WindowState
    {
        Normal = 0,
        Minimized = 1,
        Maximized = 2
    }
}
