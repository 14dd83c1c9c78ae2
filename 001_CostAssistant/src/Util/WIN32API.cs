using System;
using System.Runtime.InteropServices;

namespace CostAssistant.Util
{
    /// <summary>
    /// The user32 calls that bring the running instance to the front.
    /// </summary>
    public class WIN32API
    {
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
