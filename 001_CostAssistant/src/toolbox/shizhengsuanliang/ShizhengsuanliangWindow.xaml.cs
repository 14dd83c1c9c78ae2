/*
 * Keeps one shared window, reached through getInstance and ShowWindow. The private constructor
 * applies the theme, builds the title from GuanwanggongchengliangControl.saveToDiskPath and
 * registers a Closed handler that clears the shared instance, so the next getInstance builds a new
 * window. The window draws its own minimise, maximise and close images and is moved by dragging
 * with the left button. Once its native handle exists, a message hook answers WM_GETMINMAXINFO
 * with the work area of the nearest monitor, so a maximised window fits that area. Tab contents
 * are built the first time each tab is selected.
 */
using System;
using System.Runtime.InteropServices;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using CostAssistant;
using CostAssistant.Util;
using costassistant;
using costassistant.Util;

namespace costassistant.toolbox.shizhengsuanliang
{
    public partial class ShizhengsuanliangWindow : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {

        #region 拖动大小改变
        /// <summary>
        /// Sequential layout keeps the four ints in Win32 RECT order, so GetMonitorInfo can fill
        /// the two RECT fields of MONITORINFO directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// Empty is the struct's default value, and ToString prints it with a special form.
            /// </summary>
            public static readonly RECT Empty;
            public int left;
            public int top;
            public int right;
            public int bottom;

            public int Width
            {
                get { return Math.Abs(right - left); }  // Abs needed for BIDI OS
            }
            /// <summary>
            /// Unlike Width, Height is not wrapped in Abs, so a rect whose bottom is above its top
            /// gives a negative height.
            /// </summary>
            public int Height { get { return bottom - top; } }

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(RECT rcSrc)
            {
                this.left = rcSrc.left;
                this.top = rcSrc.top;
                this.right = rcSrc.right;
                this.bottom = rcSrc.bottom;
            }

            public bool IsEmpty
            {
                get
                {
                    // On Bidi OS (hebrew arabic) left > right
                    return this.left >= this.right || this.top >= this.bottom;
                }
            }

            public override string ToString()
            {
                if (this == Empty)
                {
                    return "RECT {Empty}";
                }
                return "RECT { left : " + this.left + " / top : " + this.top + " / right : " + this.right + " / bottom : " + this.bottom + " }";
            }

            public override bool Equals(object obj)
            {
                if (!(obj is RECT))
                {
                    return false;
                }
                return (this == (RECT)obj);
            }

            /// <summary> Return the HashCode for this struct (not garanteed to be unique) </summary>
            public override int GetHashCode()
            {
                // Equal rects hash the same, but different rects can collide. For example,
                // (0,0,1,2) and (1,0,0,2) both sum to 3.
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }

            /// <summary> Determine if 2 RECT are equal (deep compare)</summary>
            public static bool operator ==(RECT rect1, RECT rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }

            /// <summary> Determine if 2 RECT are different(deep compare)</summary>
            public static bool operator !=(RECT rect1, RECT rect2)
            {
                return !(rect1 == rect2);
            }
        }
        public struct POINT
        {
            /// <summary>x coordinate of point.</summary>
            public int x;
            /// <summary>y coordinate of point.</summary>
            public int y;

            /// <summary>Construct a point of coordinates (x,y).</summary>
            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }
        /// <summary>
        /// The field order matches the structure that lParam points to in WM_GETMINMAXINFO.
        /// WmGetMinMaxInfo reads it out and writes it back as a whole.
        /// </summary>
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };

        /// <summary>
        /// This is a class rather than a struct, so it is passed by reference and GetMonitorInfo
        /// writes into it. cbSize is preset to the marshalled size, which the API expects before
        /// the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor = new RECT();
            public RECT rcWork = new RECT();
            public int dwFlags = 0;
        }

        [DllImport("user32")]
        internal static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);

        [DllImport("User32")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);
        #endregion

        /// <summary>
        /// This is the single shared window. It is null before the first getInstance and again
        /// after the window closes.
        /// </summary>
        private static ShizhengsuanliangWindow instance;

        /// <summary>
        /// The constructor is private, so windows are made only through getInstance.
        /// </summary>
        private ShizhengsuanliangWindow()
        {
            try
            {
            InitializeComponent();

            //设置主题
            ThemeManager.SetThemeName(this, "DXStyle");

            //文档名
            Title = "市政算量--" + GuanwanggongchengliangControl.saveToDiskPath;
            //关闭时清空实例
            this.Closed += ShizhengsuanliangWindow_Closed;

            //修复全屏问题
            FullScreenManager.RepairWpfWindowFullScreenBehavior(this);

            }
            catch (Exception e)
            {
                
            }
            
        }

        
        void ShizhengsuanliangWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // A closed WPF window cannot be shown again, so clearing the reference here is
                // what lets getInstance create a fresh one.
                instance = null;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Creates the window on the first call or after a close, and otherwise returns the same
        /// window.
        /// </summary>
        public static ShizhengsuanliangWindow getInstance()
        {
            try
            {
                if (instance == null)
                    instance = new ShizhengsuanliangWindow();
            }
            catch (Exception ex)
            {
            }
            return instance;
        }

        /// <summary>
        /// Acts on the shared instance rather than on this. A hidden window is made visible and put
        /// back in the taskbar; otherwise Show is called. Focus is requested in both cases.
        /// </summary>
        public void ShowWindow()
        {
            try
            {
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
            catch (Exception ex)
            {
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
            // DragMove is only valid while the left button is down, hence the check, made again
            // when the queued call runs, as the button may be released by then.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (Mouse.LeftButton == MouseButtonState.Pressed)
                    {
                        this.DragMove();
                    }
                }));

            }
            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>
        /// Toggles between normal and maximised. A minimised window is left as it is.
        /// </summary>
        private void Maxmized_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                WindowState = WindowState.Maximized;
            }
            else if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
            }
        }

        private void Minmized_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void Closed_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Any exception, including the one raised when no window is open, is swallowed, so this
        /// can be called at any time.
        /// </summary>
        public static void closeWindow()
        {
            try
            {
                instance.Close();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// The native handle exists only from SourceInitialized on, so the hook is added here. From
        /// then on WindowProc sees every message sent to this window.
        /// </summary>
        private void win_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WindowProc));

        }
        /// <summary>
        /// The method is static because it uses only its arguments. Only WM_GETMINMAXINFO is marked
        /// handled, which keeps WPF from processing it further, and every message returns zero.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x0024:/* WM_GETMINMAXINFO */
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = true;
                    break;
            }

            return IntPtr.Zero;
        }

        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {

            // The structure is copied out of the OS buffer and changed here. StructureToPtr at the
            // end writes it back; without that step the changes would not reach the OS.
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            // Adjust the maximized size and position to fit the work area of the correct monitor
            int MONITOR_DEFAULTTONEAREST = 0x00000002;
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
            // If no monitor is found, the structure is written back unchanged.
            if (monitor != IntPtr.Zero)
            {

                MONITORINFO monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);
                RECT rcWorkArea = monitorInfo.rcWork;
                RECT rcMonitorArea = monitorInfo.rcMonitor;
                // The maximised position is the work area's offset inside the monitor, and the
                // size is the work area's size. For example, a monitor at 0,0,1920,1080 with a
                // 40-pixel bar at the bottom gives a work area of 0,0,1920,1040, so position (0,0)
                // and size 1920×1040. A 60-pixel bar on the left instead gives position (60,0) and
                // size 1860×1080.
                mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);
                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top);
            }

            Marshal.StructureToPtr(mmi, lParam, true);
        }

        private void dXTabControl1_SelectionChanged(object sender, DevExpress.Xpf.Core.TabControlSelectionChangedEventArgs e)
        {
            // Each tab's control is made the first time the tab is shown and then kept in it.
            DXTabItem tab = dXTabControl1.SelectedTabItem;
            if( dXTabControl1.SelectedTabItem.Header.ToString()=="附件")
            tab.Content = tab.Content ?? new ShizhengsuanliangFujianControl();
            if ( dXTabControl1.SelectedTabItem.Header.ToString()=="其他工程计算表")
            tab.Content = tab.Content ?? new OddCaculateControl();
            if ( dXTabControl1.SelectedTabItem.Header.ToString()=="图纸问题集")
            tab.Content = tab.Content ?? new ProblemSetControl();
            // This tab's control goes into a separate panel rather than the tab's Content. The
            // Count check keeps it to a single instance across repeated selections.
            if (dXTabControl1.SelectedTabItem.Header.ToString() == "管网工程量" && shizhengsuanliangMainField.Children.Count == 0)
            shizhengsuanliangMainField.Children.Add(new GuanwanggongchengliangControl());
        }



    }
}
