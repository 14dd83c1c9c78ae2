/*
 * Hosts the signed-in user's workspace: a ribbon shell whose menu handlers each build a fresh page
 * and put it into mainField, so a page's state is lost when another is chosen. Its other buttons
 * open modal dialogs. Two static members tie it to the rest of the program: LoginUser must be set
 * by the login before construction, and instance, set in the constructor, lets pages replace
 * mainField's content and own their dialogs.
 */
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CostAssistant;
using CostAssistant.register;
using CostAssistant.ServiceReference;
using costassistant.homePage.projectManagement;
using costassistant.Util;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using WelriVex;

namespace costassistant
{
    /// <summary>
    /// 主窗口：菜单把各页面放进 mainField
    /// </summary>
    public partial class MainWindow : DXRibbonWindow
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static User LoginUser { get; set; }

        /// <summary>
        /// Owner of the dialogs that the pages open.
        /// </summary>
        public static MainWindow instance;

        public MainWindow()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                // Set before anything else that can throw, so instance is in place even if a later
                // step fails.
                instance = this;
                // A null LoginUser throws here, and the catch then skips the header image and the
                // first page.
                nick_label.Content = LoginUser.Nick;
                SetHeaderImg();
                ShowPage(new ProjectListControl());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Puts a page into the main field in place of the one shown.
        /// </summary>
        private void ShowPage(UIElement page)
        {
            // Clearing first keeps exactly one page in mainField.
            mainField.Children.Clear();
            mainField.Children.Add(page);
        }

        /// <summary>
        /// 头像：用户的 Image 从 Config.UrlAddress 取
        /// </summary>
        public void SetHeaderImg()
        {
            try
            {
                if (LoginUser.Image != null && LoginUser.Image.Trim() != "")
                {
                    // Image is appended to Config.UrlAddress with no separator added;
                    // RelativeOrAbsolute lets a result that is not an absolute URI still build a
                    // relative Uri.
                    header_Image.Source = new BitmapImage(new Uri(Config.UrlAddress + LoginUser.Image, UriKind.RelativeOrAbsolute));
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A missing key reads as null, so the step window shows only when the setting is
            // exactly the string 1, and it opens modeless.
            if (ConfigurationManager.AppSettings["IsShowStep"] == "1")
            {
                new StepByStepWindow() { Owner = this }.Show();
            }
        }

        private void header_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            new UserInfoWindow() { Owner = this }.ShowDialog();
        }

        private void projectManagement_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new ProjectListControl());
        }

        private void ziliaoguanli_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new costassistant.dataManagement.ZiliaoguanliControl());
        }

        private void gongjuxiang_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GongjuxiangControl());
        }

        private void syncData_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new costassistant.syncData.SyncDataControl());
        }

        private void contactMe_Click(object sender, RoutedEventArgs e)
        {
            new ContactMeWindow() { Owner = this }.ShowDialog();
        }

        private void operationManual_Click(object sender, RoutedEventArgs e)
        {
            new OperationManualWindow() { Owner = this }.ShowDialog();
        }
    }
}
