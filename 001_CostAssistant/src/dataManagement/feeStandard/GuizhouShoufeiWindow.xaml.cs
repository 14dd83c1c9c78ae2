/*
 * The constructor loads the window's XAML layout and then sets the DevExpress "DXStyle" theme; a
 * failure in either step is swallowed, so construction itself does not throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using CostAssistant.Properties;
using costassistant.Util;

namespace costassistant.dataManagement.feeStandard {
    /// <summary>
    /// GuizhouShoufeiWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuizhouShoufeiWindow : DXRibbonWindow {
       
        public GuizhouShoufeiWindow() {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception)
            { }
        }
    }
}
