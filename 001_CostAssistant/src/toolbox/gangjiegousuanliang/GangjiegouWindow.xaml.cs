/*
 * Runs the steel take-off window as one shared instance. getInstance builds the window on demand,
 * ShowWindow shows it or makes a hidden one visible again, and closing clears the instance. Each
 * left-hand menu click swaps its page, the calculation sheet or the summary table, into
 * gangjiegouMainField. A page is created on first use and reused after that, and the hover
 * handlers only change the button image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Core;

namespace costassistant.toolbox.gangjiegousuanliang
{
    /// <summary>
    /// 钢结构算量窗口：左侧菜单，右侧显示工程量计算稿或钢结构汇总表
    /// </summary>
    public partial class GangjiegouWindow : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {
        /// <summary>
        /// Reset to null on Closed. A closed WPF window cannot be shown again, so getInstance must
        /// build a new one.
        /// </summary>
        public static GangjiegouWindow instance;
        private GongchengjisuangaoControl jisuangaoControl;
        private GangjiegouhuizongControl huizongControl;

        public GangjiegouWindow()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                // saveToDiskPath is static on the sheet control, so a reopened window shows the
                // path last saved or opened in this process. Before any save or open, the title
                // ends at the dashes.
                this.Title = "钢结构算量--" + GongchengjisuangaoControl.saveToDiskPath;
                this.Closed += GangjiegouWindow_Closed;
                CostAssistant.Util.FullScreenManager.RepairWpfWindowFullScreenBehavior(this);
                setImage(gangjiegouCover_Img, "img\\钢结构算量.png");
                setImage(gangjiegouhuizongbiao_Img, "img\\btbg.png");
                setImage(gongchengliangjisuangao_Img, "img\\btbg.png");
                // 打开时显示工程量计算稿
                gongchengliangjisuangao_MouseUp(null, null);
            }
            catch (Exception)
            {
            }
        }

        //关闭窗口回调函数
        void GangjiegouWindow_Closed(object sender, EventArgs e)
        {
            instance = null;
        }

        public static GangjiegouWindow getInstance()
        {
            if (instance == null)
            {
                instance = new GangjiegouWindow();
            }
            return instance;
        }

        //显示窗口函数
        public void ShowWindow()
        {
            // Works on the static instance, not on this, so call it on the object that getInstance
            // returned.
            if (instance != null && instance.Visibility == Visibility.Hidden)
            {
                instance.Visibility = Visibility.Visible;
                instance.ShowInTaskbar = true;
            }
            else
            {
                instance.Show();
            }
            instance.Focus();
        }

        private void setImage(Image target, string path)
        {
            try
            {
                // Any exception thrown while setting the image is swallowed, so a failed picture
                // doesn't stop the constructor or a hover handler.
                target.Source = new BitmapImage(new Uri(path, UriKind.Relative));
            }
            catch (Exception)
            {
            }
        }

        private void gangjiegouhuizongbiao_MouseEnter(object sender, MouseEventArgs e)
        {
            setImage(gangjiegouhuizongbiao_Img, "img\\btbg_xuanzhong1.png");
        }

        private void gangjiegouhuizongbiao_MouseLeave(object sender, MouseEventArgs e)
        {
            setImage(gangjiegouhuizongbiao_Img, "img\\btbg.png");
        }

        private void gongchengliangjisuangao_MouseEnter(object sender, MouseEventArgs e)
        {
            setImage(gongchengliangjisuangao_Img, "img\\btbg_xuanzhong1.png");
        }

        private void gongchengliangjisuangao_MouseLeave(object sender, MouseEventArgs e)
        {
            setImage(gongchengliangjisuangao_Img, "img\\btbg.png");
        }

        /// <summary>
        /// 钢结构汇总表
        /// </summary>
        private void gangjiegouhuizongbiao_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Created once and kept, so switching back shows the same control with its state.
                if (huizongControl == null)
                {
                    huizongControl = new GangjiegouhuizongControl();
                }
                // Clearing first keeps one page in the panel at a time and lets the kept control
                // be added again. Adding an element that is already a child of the panel throws.
                gangjiegouMainField.Children.Clear();
                gangjiegouMainField.Children.Add(huizongControl);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 工程量计算稿
        /// </summary>
        private void gongchengliangjisuangao_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (jisuangaoControl == null)
                {
                    jisuangaoControl = new GongchengjisuangaoControl();
                }
                gangjiegouMainField.Children.Clear();
                gangjiegouMainField.Children.Add(jisuangaoControl);
            }
            catch (Exception)
            {
            }
        }
    }
}
