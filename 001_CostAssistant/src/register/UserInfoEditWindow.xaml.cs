/*
 * Lets the logged-in user edit nickname, remark, email and password, then saves them through the
 * web service. The constructor fills the form from MainWindow.LoginUser, and the save handler
 * writes the edited fields straight onto that same shared object before calling Save. A password
 * change needs the old password, whose DES encoding must match the stored one, plus a matching
 * confirmation. On success the user returned by the server replaces the login user and is
 * persisted. The window then closes and the profile window opens as a dialog owned by the main
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using costassistant;
using WelriVex;
using telviria.Util;
using DevExpress.Xpf.Core;
using CostAssistant.ServiceReference; 

namespace CostAssistant.register
{
    /// <summary>
    /// UserInfoEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserInfoEditWindow : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {
        public UserInfoEditWindow()
        {
            try
            {
                InitializeComponent();
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");// 皮肤
                loadUserInfo();
            }
            catch (Exception ex)
            { 
            }
        }

        /**
         * 查询用户信息
         */
        private void loadUserInfo()
        {
            User user = MainWindow.LoginUser;
            userName_top.Content = user.Nick;
            // A null nickname, remark or email shows as an empty box, so a later Trim in the save
            // handler never sees null.
            userName_input.Text = user.Nick == null ? "" : user.Nick;
            comment_input.Text = user.Mark == null ? "" : user.Mark;
            email_input.Text = user.Email == null ? "" : user.Email;
            inviteCode.Content = "邀请码：         " + user.InviteCode;
            phone.Content = "手   机：          " + user.Phone;
        }

        private void saveUserInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The network check runs first, so nothing on the login user is touched while
                // offline.
                if (!LocalNetworkStatus.IsConnection())
                {
                    MessageBox.Show("当前网络不可用,请在网络可用的环境下修改信息 !");
                    return ;
                }

                User user = MainWindow.LoginUser;
                // A new password goes to the server in plain text; if the save fails, the login user
                // gets back the stored (DES) password that the old-password check compares with.
                string storedPwd = user.Pwd;

                string nick = userName_input.Text.Trim();
                string comment = comment_input.Text.Trim();
                string email = email_input.Text.Trim();

                string oldPwd = oldPwd_input.Password.Trim();
                string pwd = newPwd_input.Password.Trim();
                string confirmPwd = confirmPwd_input.Password.Trim();

                // A blank nickname keeps the current one, but remark and email are overwritten
                // even when empty. These assignments hit the shared login user before any password
                // check, so they stay changed locally even when a check below returns early.
                if (!string.IsNullOrWhiteSpace(nick))
                    user.Nick = nick;
                user.Mark = comment;
                user.Email = email;

                if (!string.IsNullOrWhiteSpace(pwd))
                {
                    if (string.IsNullOrWhiteSpace(oldPwd))
                    {
                        MessageBox.Show("请输入旧密码！");
                        return;
                    }
                    // user.Pwd holds the DES-encoded password, so the typed old password is
                    // encoded with the same key before the comparison.
                    if (!DES.DESEnCode(oldPwd, DES.key).Equals(user.Pwd))
                    {
                        MessageBox.Show("你输入的旧密码不对，请重新输入！");
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(confirmPwd))
                    {
                        MessageBox.Show("请再次输入新密码！");
                        return;
                    }
                    if (!pwd.Equals(confirmPwd))
                    {
                        MessageBox.Show("两次密码不一致，请重新输入！");
                        return;
                    }
                    user.Pwd = pwd;
                }

                // 调用数据服务器，更新用户信息
                try
                {
                    // A new client is created for each save. Both a failed result and an exception
                    // restore the stored password.
                    WebServiceSoapClient client = new WebServiceSoapClient();
                    ExtResult ret = client.Save(user);
                    if (!ret.success)
                    {
                        user.Pwd = storedPwd;
                        MessageBox.Show("修改用户信息失败，" + ret.msg + "!");
                        return;
                    }
                    // The returned user holds the stored (DES) password; it becomes the login user
                    // and the last user, as at login.
                    MainWindow.LoginUser = ret.obj as User;
                    App.SaveLoginUser(MainWindow.LoginUser);

                    MessageBox.Show("修改用户信息成功！");
                    // ShowDialog keeps this handler blocked until the profile window is closed.
                    this.Close();
                    // 修改成功，返回开启的窗口
                    new UserInfoWindow() { Owner = MainWindow.instance }.ShowDialog();
                }
                catch (Exception ex)
                {
                    user.Pwd = storedPwd;
                    MessageBox.Show("修改用户信息失败,请检查网络环境是否可用！");
                    return;
                }

            }
            catch (Exception ex)
            {
            }
        }
    }
}
