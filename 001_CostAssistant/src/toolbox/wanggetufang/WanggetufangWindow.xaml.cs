using System;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.toolbox.wanggetufang
{
    /// <summary>
    /// WanggetufangWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WanggetufangWindow : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {
        public static WanggetufangWindow instance;
        public WanggetufangWindow()
        {
            try
            {
                InitializeComponent();
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
                // The title takes the save path current at construction; WanggetufangControl sets it
                // again when it opens or saves a file.
                this.Title = "网格土方--" + WanggetufangControl.saveToDiskPath;
                this.Closed += WanggetufangWindow_Closed;
                // This runs after InitializeComponent, so the window and its theme already exist
                // when the full-screen behavior is adjusted.
                CostAssistant.Util.FullScreenManager.RepairWpfWindowFullScreenBehavior(this);
            }
            catch (Exception)
            {

            }
        }
        //关闭窗口回调函数
        void WanggetufangWindow_Closed(object sender, EventArgs e)
        {
            // Clearing the shared reference makes getInstance build a fresh window next time,
            // because a closed WPF window cannot be shown again.
            instance = null;
        }

        public static WanggetufangWindow getInstance()
        {
            if (instance == null)
            {
                // The window is created lazily on first request and shared after that, until it is
                // closed.
                instance = new WanggetufangWindow();
            }
            return instance;
        }
        //显示窗口函数
        public void ShowWindow()
        {
            // A hidden window keeps its state, so it is made visible again and given back its
            // taskbar entry. Any other state goes through Show.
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

        #region 窗口最大化/还原/最小化/关闭事件处理
        /// <summary>
        /// 图片最大化鼠标左键抬起事件处理器
        /// </summary>
        /// <param name="sender">触发此事件的对象</param>
        /// <param name="e">事件參數</param>
        private void Maxmized_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This toggles only between Normal and Maximized. A minimized window is left
                // unchanged.
                if (this.WindowState == WindowState.Normal)
                {
                    this.WindowState = WindowState.Maximized;
                }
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
        /// 图片最小化鼠标左键抬起事件处理器
        /// </summary>
        /// <param name="sender">触发此事件的对象</param>
        /// <param name="e">事件參數</param>
        private void Minmized_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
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
        /// 图片关闭鼠标左键抬起事件处理器
        /// </summary>
        /// <param name="sender">触发此事件的对象</param>
        /// <param name="e">事件參數</param>
        private void Closed_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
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
        /// 窗口拖动事件处理器
        /// </summary>
        /// <param name="sender">触发此事件的对象</param>
        /// <param name="e">事件參數</param>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove is queued on the dispatcher instead of called inside the mouse
                    // handler. It only works while the left button is held, which is checked when
                    // the move is queued and again when it runs.
                    this.Dispatcher.BeginInvoke(new Action(() => { if (Mouse.LeftButton == MouseButtonState.Pressed) this.DragMove(); }));
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        public static void closeWindow()
        {
            try
            {
                instance.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
