using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using WelriVex;

namespace costassistant
{
    /// <summary>
    /// 等待对话框：WaittingWindow 在自己的线程上显示，调用线程等待时它仍然响应
    /// </summary>
    public class TutorialFormBase
    {
        private WaittingWindow waittingWindow;

        /// <summary>
        /// Shows the wait dialog with this text; returns once the dialog exists, so a DoClose right
        /// after it closes it.
        /// </summary>
        public void CreateWaitDialog(string text)
        {
            DoClose();
            ManualResetEvent created = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                try
                {
                    waittingWindow = new WaittingWindow();
                    waittingWindow.textBlock1.Text = text;
                    waittingWindow.progressBar.IsIndeterminate = true;
                    waittingWindow.Closed += (sender, e) => Dispatcher.CurrentDispatcher.InvokeShutdown();
                    waittingWindow.Show();
                }
                catch (Exception ex)
                {
                    // Without a dialog the caller still goes on; nothing is left to run here.
                    waittingWindow = null;
                    return;
                }
                finally
                {
                    created.Set();
                }
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            created.WaitOne();
        }

        /// <summary>
        /// Closes the dialog if one is open; a second call does nothing.
        /// </summary>
        public void DoClose()
        {
            WaittingWindow window = waittingWindow;
            waittingWindow = null;
            if (window != null)
            {
                window.Dispatcher.BeginInvoke(new Action(window.Close));
            }
        }
    }
}
