using System.Windows;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    /// <summary>
    /// Interaction logic for SplashScreenWindow.xaml: the window AppSplashScreen shows while the
    /// application starts, with the name, version and copyright of SplashScreenVM.
    /// </summary>
    public partial class SplashScreenWindow : Window
    {
        public SplashScreenWindow()
        {
            this.InitializeComponent();
        }
    }
}
