using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using System.ServiceModel;
using costassistant;
using costassistant.model;

namespace CostAssistant
{
    /// <summary>
    /// OperationManualWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OperationManualWindow : DXRibbonWindow
    { 
        public OperationManualWindow()
        {
            try
            {
                InitializeComponent();
                // The theme is applied after the content is built. Failures are shown in a
                // message box, so constructing the window never throws.
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
