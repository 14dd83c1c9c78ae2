/*
 * A DevExpress ribbon window that loads its XAML and sets the DXStyle theme on itself. Any
 * exception from either step is caught and dropped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;

namespace CostAssistant.toolbox.wanggetufang
{
    /// <summary>
    /// 网格土方新建明细窗口
    /// </summary>
    public partial class WanggetufangDetailWindow : DXRibbonWindow
    {
        public WanggetufangDetailWindow()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception e)
            {
            }
        }        
    }
}
