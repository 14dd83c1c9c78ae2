/*
 * A test window with a hover effect on two elements: entering either one swaps its image to
 * btbg_xuanzhong1.png, and leaving it restores btbg.png.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant
{
    /// <summary>
    /// fortest.xaml 的交互逻辑
    /// </summary>
    public partial class fortest : Window
    {
        public fortest()
        {
            InitializeComponent();
        }

        private void gangjiegouhuizongbiao_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each enter and leave builds a new BitmapImage from the relative path instead of
            // reusing one. The same pair of paths serves both elements, so changing a file affects
            // both.
            gangjiegouhuizongbiao_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\..\img\btbg_xuanzhong1.png", UriKind.Relative));
        }

        private void gangjiegouhuizongbiao_MouseLeave(object sender, MouseEventArgs e)
        {
            gangjiegouhuizongbiao_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\..\img\btbg.png", UriKind.Relative));
        }

        private void gongchengliangjisuangao_MouseEnter(object sender, MouseEventArgs e)
        {
            gongchengliangjisuangao_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\..\img\btbg_xuanzhong1.png", UriKind.Relative));
        }

        private void gongchengliangjisuangao_MouseLeave(object sender, MouseEventArgs e)
        {
            gongchengliangjisuangao_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\..\img\btbg.png", UriKind.Relative));
        }
    }
}
