/*
 * A DevExpress ribbon window that loads its XAML layout and applies the DXStyle theme to itself
 * only. Any exception is caught and dropped, so construction still completes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;

namespace CostAssistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// ShizhengsuanliangDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ShizhengsuanliangDetailWindow : DXRibbonWindow
    {
        public ShizhengsuanliangDetailWindow()
        {
            try
            {
                InitializeComponent();
                // This runs after InitializeComponent. If loading the layout throws, the theme is
                // never applied.
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception e)
            {
            }
        }        
    }
}
