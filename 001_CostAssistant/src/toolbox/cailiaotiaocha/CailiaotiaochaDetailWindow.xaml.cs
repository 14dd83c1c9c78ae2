/*
 * Creates a ribbon-style window from its markup and themes it with DXStyle.
 */
using System;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;

namespace CostAssistant.toolbox.cailiaotiaocha
{
    /// <summary>
    /// CailiaotiaochaDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CailiaotiaochaDetailWindow : DXRibbonWindow
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CailiaotiaochaDetailWindow()
        {
            try
            {
                InitializeComponent();
                // The theme is set only after InitializeComponent returns, so it is skipped if
                // loading the markup throws.
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception)
            {
                // 捕获初始化异常，避免程序崩溃
            }
        }
    }
}
