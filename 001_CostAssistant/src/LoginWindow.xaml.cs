/*
 * Logs a user in by phone and password. The entered pair and this machine's processor id go to the
 * web service's Login, and the main window opens only for a successful result whose user
 * App.SaveLoginUser accepts. After login the order matters: MainWindow.LoginUser is set before
 * MainWindow is constructed, because its constructor reads the nick from it. This window closes
 * only after the new one is shown.
 */
using System;
using System.Windows;
using CostAssistant;
using CostAssistant.register;
using CostAssistant.ServiceReference;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;

namespace costassistant
{
    /// <summary>
    /// 登录窗口：登录成功后存入本地用户、同步数据并打开主窗口
    /// </summary>
    public partial class LoginWindow : DXRibbonWindow
    {
        public LoginWindow()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception ex)
            {
            }
        }

        private void login_Click(object sender, RoutedEventArgs e)
        {
            // The phone is trimmed, but the password is sent as typed, spaces included.
            string phone = phone_input.Text.Trim();
            string pwd = pwd_input.Password;
            if (phone == "" || pwd == "")
            {
                MessageBox.Show("请输入手机号和密码！");
                return;
            }
            try
            {
                WebServiceSoapClient client = new WebServiceSoapClient();
                ExtResult result = client.Login(phone, pwd, "", CostAssistant.Util.PCHelper.GetCPUSerialNo());
                if (!result.success)
                {
                    MessageBox.Show(result.msg);
                    return;
                }
                // obj is typed object, so a value that is not a User gives null here.
                User user = result.obj as User;
                if (!App.SaveLoginUser(user))
                {
                    return;
                }
                MainWindow.LoginUser = user;
                App.SyncForLogin();
                MainWindow mainWindow = new MainWindow();
                Application.Current.MainWindow = mainWindow;
                mainWindow.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("登录失败：" + ex.Message);
            }
        }

        private void userAgreement_Click(object sender, RoutedEventArgs e)
        {
            new UserAgreementWindow() { Owner = this }.ShowDialog();
        }
    }
}
