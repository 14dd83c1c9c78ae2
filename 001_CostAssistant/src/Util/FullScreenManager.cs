using System;
using System.Windows;

namespace CostAssistant.Util
{
    /// <summary>
    /// A borderless window that is maximised covers the taskbar; this keeps it to the work area of
    /// the monitor it is on.
    /// </summary>
    public class FullScreenManager
    {
        public static void RepairWpfWindowFullScreenBehavior(Window wpfWindow)
        {
            if (wpfWindow == null)
            {
                return;
            }
            wpfWindow.StateChanged += (sender, e) =>
            {
                if (wpfWindow.WindowState == WindowState.Maximized && wpfWindow.WindowStyle == WindowStyle.None)
                {
                    System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(wpfWindow).Handle);
                    PresentationSource source = PresentationSource.FromVisual(wpfWindow);
                    double scaleX = source == null ? 1 : source.CompositionTarget.TransformFromDevice.M11;
                    double scaleY = source == null ? 1 : source.CompositionTarget.TransformFromDevice.M22;
                    wpfWindow.MaxWidth = screen.WorkingArea.Width * scaleX;
                    wpfWindow.MaxHeight = screen.WorkingArea.Height * scaleY;
                }
            };
        }
    }
}
