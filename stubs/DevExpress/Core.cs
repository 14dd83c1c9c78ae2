// Stands in for DevExpress (the real DevExpress is not available here): DevExpress.Xpf.Core on WPF's
// own Window and TabControl.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Adds nothing to Window in this stub, whereas DevExpress's DXWindow draws its own themed
    /// window frame.
    /// </summary>
    public class DXWindow : Window
    {
    }

    /// <summary>Keeps the theme name on the element; no theme is applied.</summary>
    public static class ThemeManager
    {
        public static readonly DependencyProperty ThemeNameProperty =
            DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager));

        public static string GetThemeName(DependencyObject element) => (string)element.GetValue(ThemeNameProperty);

        public static void SetThemeName(DependencyObject element, string value) => element.SetValue(ThemeNameProperty, value);
    }

    /// <summary>
    /// Shows a splash window on its own UI thread, so it stays live while the application's thread
    /// is busy. It closes on Close() or, as DevExpress does, when the application's main window has
    /// loaded.
    /// </summary>
    public static class DXSplashScreen
    {
        private static Window window;
        private static bool closeOnMainWindowLoaded;

        public static void Show<T>() where T : Window, new()
        {
            if (window != null)
                return;
            Exception error = null;
            using (var shown = new ManualResetEvent(false))
            {
                var thread = new Thread(() =>
                {
                    try
                    {
                        window = new T();
                        window.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                        window.Show();
                    }
                    catch (Exception e)
                    {
                        error = e;
                        window = null;
                    }
                    shown.Set();
                    if (error == null)
                        Dispatcher.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                shown.WaitOne();
            }
            if (error != null)
                throw error;
            if (!closeOnMainWindowLoaded && Application.Current != null)
            {
                closeOnMainWindowLoaded = true;
                EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnWindowLoaded));
            }
        }

        public static void Close()
        {
            Window splash = window;
            window = null;
            splash?.Dispatcher.BeginInvoke(new Action(splash.Close));
        }

        private static void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            Application app = Application.Current;
            if (app != null && app.Dispatcher.CheckAccess() && sender == app.MainWindow)
                Close();
        }
    }

    public delegate void TabControlSelectionChangedEventHandler(object sender, TabControlSelectionChangedEventArgs e);

    /// <summary>
    /// Carries no data in this stub, unlike DevExpress's arguments, which give the old and new
    /// selected index and item. A handler must read SelectedTabItem from the control instead.
    /// </summary>
    public class TabControlSelectionChangedEventArgs : EventArgs
    {
    }

    public class DXTabItem : TabItem
    {
    }

    public class DXTabControl : TabControl
    {
        public DXTabItem SelectedTabItem => SelectedItem as DXTabItem;

        public new event TabControlSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new TabControlSelectionChangedEventArgs());
        }
    }
}
