using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Core;



namespace costassistant
{
    /// <summary>
    /// ContactMeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ContactMeWindow : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {
        public ContactMeWindow()
        {

            // A failure while loading the XAML or applying the theme is shown in a message box; the
            // window may then open blank.
            try
            {
                InitializeComponent();
                // The theme is set after InitializeComponent so it applies to the elements the
                // XAML has just created.
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
