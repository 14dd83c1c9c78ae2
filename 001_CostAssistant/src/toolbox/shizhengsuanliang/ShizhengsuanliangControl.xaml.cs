/*
 * WPF user control whose constructor builds its XAML-defined layout through InitializeComponent,
 * with two mouse-up handler methods.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// ShizhengsuanliangControl.xaml 的交互逻辑
    /// </summary>
    public partial class ShizhengsuanliangControl : UserControl
    {
        public ShizhengsuanliangControl()
        {
        // An exception thrown while loading the XAML is caught and ignored, so creating the
        // control does not throw from that step.
        try
        {
            InitializeComponent();
        }
        catch (Exception)
        {
            
        }
        }

        private void guanwanggongcheng_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void attachment_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
