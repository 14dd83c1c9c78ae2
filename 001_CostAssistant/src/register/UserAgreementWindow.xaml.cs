/*
 * Builds a ribbon-style window from its markup and applies the DXStyle theme.
 */
using System;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;

namespace CostAssistant.register
{
    /// <summary>
    /// 用户协议窗口
    /// </summary>
    public partial class UserAgreementWindow : DXRibbonWindow
    {
        public UserAgreementWindow()
        {
            // An exception from either step is dropped unseen, so the window may open unthemed or
            // only partly built.
            try
            {
                InitializeComponent();

                // 设置主题样式
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception)
            {
                // 捕获初始化异常，避免程序崩溃
            }
        }
    }
}
