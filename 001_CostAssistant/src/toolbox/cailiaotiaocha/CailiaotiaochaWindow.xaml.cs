using CostAssistant.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using System.Data.SQLite;
using costassistant.Util;
using costassistant.model;

namespace costassistant.toolbox.cailiaotiaocha
{
    /// <summary>
    /// 材料调差窗口
    /// </summary>
    public partial class CailiaotiaochaWindow : DXRibbonWindow
    {
        /// <summary>
        /// Single shared window; set by getInstance and cleared when the window closes, so the next
        /// getInstance builds a fresh one.
        /// </summary>
        public static CailiaotiaochaWindow instance;

        public CailiaotiaochaWindow()
        {

            try
            {
                InitializeComponent();
                // 为此窗口指定样式
                ThemeManager.SetThemeName(this, "DXStyle");
                // The title shows the save path read from CailiaotiaochaControl when the window is
                // built; the control sets it again when it saves or opens a file.
                this.Title = "材料调差--" + CailiaotiaochaControl.saveToDiskPath;
                // Without this handler, instance would keep pointing at a closed window, and Show
                // on it would fail.
                this.Closed += new EventHandler(CailiaotiaochaWindow_Closed);
                
                //新完整屏幕是否等于最大化
                CostAssistant.Util.FullScreenManager.RepairWpfWindowFullScreenBehavior(this);

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CailiaotiaochaWindow_Closed(object sender, EventArgs e)
        {
            instance = null;
        }
   
        /// <summary>
        /// 初始化材料调差窗口
        /// </summary>
        public static CailiaotiaochaWindow getInstance()
        {
            // Lazy creation: only the first call, or the first call after a close, builds a new
            // window.
            if (instance == null)
            {
                instance = new CailiaotiaochaWindow();
            }
            return instance;
        }

        /// <summary>
        /// 判断是否初始化，有则显示对应窗口
        /// </summary>
        public void ShowWindow()
        {
            // A hidden window is made visible again in place. Any other state goes through Show,
            // which also works on a window that is already showing.
            if ((instance != null) && instance.Visibility == Visibility.Hidden)
            {
                instance.Visibility = Visibility.Visible;
                instance.ShowInTaskbar = true;
            }
            else
            {
                // instance is assumed non-null here; call getInstance first.
                instance.Show();
            }
            instance.Focus();
        }

        #region 最大化关闭最小化操作对应事件

        /// <summary>
        /// 窗口最大化
        /// </summary>
        private void Maxmized_Image_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {

                //窗口处于一般大小情况下,执行最大化操作
                if (this.WindowState == WindowState.Normal)
                {
                    this.WindowState = WindowState.Maximized;
                }

                //窗口处于最大时还原窗口大小
                else if (this.WindowState == WindowState.Maximized)
                {
                    this.WindowState = WindowState.Normal;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 窗口最小化
        /// </summary>
        private void Minmized_Image_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            try
            {
                this.WindowState = WindowState.Minimized;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void Closed_Image_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.Close();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 窗口拖动
        /// </summary>

        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    // DragMove is queued on the dispatcher rather than called inside the MouseMove
                    // handler. It only applies while the left button is still pressed, so that is
                    // checked again when the queued call runs.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                            base.DragMove();
                    }
                    ));
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        public static void closeWindow()
        {
            try
            {
                // Throws when no window exists (instance null); the empty catch makes this a
                // no-op.
                instance.Close();
            }
            catch (Exception)
            {
            }
        }
        #endregion


    }
}
