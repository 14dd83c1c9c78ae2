/*
 * Creates a ribbon-style window from its markup and applies the DXStyle theme, showing any setup
 * error to the user.
 */
using System;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;

namespace costassistant.toolbox.cailiaotiaocha
{
    /// <summary>
    /// Chuanjian200975haoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class Chuanjian200975haoWindow : DXRibbonWindow
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Chuanjian200975haoWindow()
        {
            // On failure only the message text is shown, and the constructor still returns the
            // window.
            try
            {
                InitializeComponent();
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception ex)
            {
                // 捕获初始化异常，避免程序崩溃，并提示
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }
}
