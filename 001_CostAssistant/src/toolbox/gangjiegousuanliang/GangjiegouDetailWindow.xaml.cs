/*
 * A DevExpress ribbon window that loads its XAML and then applies the DXStyle theme to itself. A
 * failure in either step is shown to the user in a message box instead of propagating.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;

namespace CostAssistant.toolbox.gangjiegousuanliang
{
    /// <summary>
    /// GangjiegouDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GangjiegouDetailWindow : DXRibbonWindow
    {
        public GangjiegouDetailWindow()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
