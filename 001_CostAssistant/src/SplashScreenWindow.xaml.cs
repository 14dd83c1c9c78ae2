using System.Windows;

namespace costassistant
{
    /// <summary>
    /// 启动画面：App.OnStartup 通过 DXSplashScreen.Show 显示，第一个窗口出现后关闭
    /// </summary>
    public partial class SplashScreenWindow : Window
    {
        public SplashScreenWindow()
        {
            InitializeComponent();
        }
    }
}
