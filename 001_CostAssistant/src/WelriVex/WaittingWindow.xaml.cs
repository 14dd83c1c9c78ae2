/*
 * A WPF window that, once loaded, strips the system-menu style from its own native window, which
 * removes the title-bar icon menu and close button. It also exposes static flags and a file path
 * that other code can read or set. Any exception thrown during construction or loading is caught
 * and dropped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Timers;

namespace WelriVex
{
    /// <summary>
    /// WaittingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WaittingWindow : Window
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// GWL_STYLE selects the standard window-style word for GetWindowLong/SetWindowLong, and
        /// WS_SYSMENU is the Win32 style bit for the system menu.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        public static WaittingWindow instance;
        

        public WaittingWindow()
        {
            try
            {
                InitializeComponent();
               
            }
            catch (Exception e)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                IntPtr hwnd = new WindowInteropHelper(this).Handle;
                // The native handle exists only once the window's source has been created, which
                // Loaded guarantees. The current style is read, and only the WS_SYSMENU bit
                // (0x80000) is cleared with AND NOT before it is written back, so every other
                // style bit is kept.
                SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
            }
            catch (Exception f)
            {

            }
        }

        public static bool flag = true;

        public static bool isOver=false;

        public string filePath = "";

    }
}
