/*
 * Sets up a DevExpress ribbon window by loading its XAML and applying the DXStyle theme, with no
 * fields or handlers of its own.
 */
using System;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;

using DevExpress.Xpf.LayoutControl;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.POIFS.FileSystem;

namespace CostAssistant.toolbox.toubiaozhushou
{
    /// <summary>
    /// ToubiaozhushouDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ToubiaozhushouDetailWindow : DXRibbonWindow
    {
      
        public ToubiaozhushouDetailWindow()
        {
            try
            {

                InitializeComponent();
                // The theme is applied after InitializeComponent; an exception from either call is
                // swallowed, and the window may then show unstyled.
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception e)
            {

            }




        }
    }
}
