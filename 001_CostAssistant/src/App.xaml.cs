using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using DevExpress.Xpf.Core;

namespace CostAssistant
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly Semaphore s_singleInstanceWatcher;
        private readonly bool s_createdNew;

        #region unmanaged methods
        /// <summary>
        /// 窗口显示方式枚举类型
        /// </summary>
        internal enum WindowShowStyle : uint
        {
            /// <summary>
            /// Hides the window and activates another window.
            /// </summary>
            /// <remarks>See SW_HIDE</remarks>
            Hide = 0,

            /// <summary>
            /// Activates and displays a window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when displaying the window 
            /// for the first time.
            /// </summary>
            /// <remarks>See SW_SHOWNORMAL</remarks>
            ShowNormal = 1,

            /// <summary>
            /// Activates the window and displays it as a minimized window.
            /// </summary>
            /// <remarks>See SW_SHOWMINIMIZED</remarks>
            ShowMinimized = 2,

            /// <summary>
            /// Activates the window and displays it as a maximized window.
            /// </summary>
            /// <remarks>See SW_SHOWMAXIMIZED</remarks>
            ShowMaximized = 3,

            /// <summary>
            /// Maximizes the specified window.
            /// </summary>
            /// <remarks>See SW_MAXIMIZE</remarks>
            Maximize = 3,

            /// <summary>
            /// Displays a window in its most recent size and position. This value 
            /// is similar to "ShowNormal", except the window is not actived.
            /// </summary>
            /// <remarks>See SW_SHOWNOACTIVATE</remarks>
            ShowNormalNoActivate = 4,

            /// <summary>
            /// Activates the window and displays it in its current size and position. 
            /// </summary>
            /// <remarks>See SW_SHOW</remarks>
            Show = 5,

            /// <summary>
            /// Minimizes the specified window and activates the next top-level 
            /// window in the Z order.
            /// </summary>
            /// <remarks>See SW_MINIMIZE</remarks>
            Minimize = 6,

            /// <summary>
            /// Displays the window as a minimized window. This value is similar to
            /// "ShowMinimized", except the window is not activated.
            /// </summary>
            /// <remarks>See SW_SHOWMINNOACTIVE</remarks>
            ShowMinNoActivate = 7,

            /// <summary>
            /// Displays the window in its current size and position. This value is 
            /// similar to "Show", except the window is not activated.
            /// </summary>
            /// <remarks>See SW_SHOWNA</remarks>
            ShowNoActivate = 8,

            /// <summary>
            /// Activates and displays the window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position. 
            /// An application should specify this flag when restoring a minimized window.
            /// </summary>
            /// <remarks>See SW_RESTORE</remarks>
            Restore = 9,

            /// <summary>
            /// Sets the show state based on the SW_* value specified in the 
            /// STARTUPINFO structure passed to the CreateProcess function by the 
            /// program that started the application.
            /// </summary>
            /// <remarks>See SW_SHOWDEFAULT</remarks>
            ShowDefault = 10,

            /// <summary>
            ///  <b>Windows 2000/XP:</b> Minimizes a window, even if the thread 
            /// that owns the window is not responding. This flag should only be 
            /// used when minimizing windows from a different thread.
            /// </summary>
            /// <remarks>See SW_FORCEMINIMIZE</remarks>
            ForceMinimized = 11
        }
        /// <summary>
        /// 操作系统API接口
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Sets the specified window's show state.
            /// </summary>
            /// <param name="hWnd">A handle to the window.</param>
            /// <param name="nCmdShow">
            /// Controls how the window is to be shown. This parameter can be one of the
            /// WindowShowStyle enumeration values.
            /// </param>
            /// <returns>
            /// If the window was previously visible, the return value is true.
            /// If the window was previously hidden, the return value is false.
            /// </returns>
            [DllImport("user32.dll")]
            internal static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);
            /// <summary>
            /// Brings the thread that created the specified window into the foreground 
            /// and activates the window. Keyboard input is directed to the window, 
            /// and various visual cues are changed for the user. The system assigns 
            /// a slightly higher priority to the thread that created the foreground 
            /// window than it does to other threads.
            /// </summary>
            /// <param name="hWnd">
            /// Handle to the window that should be activated and brought to 
            /// the foreground.
            /// </param>
            /// <returns>
            /// If the window was brought to the foreground, the return value is true.
            /// If the window was not brought to the foreground, the return value is false.
            /// </returns>
            [DllImport("user32.dll")]
            internal static extern bool SetForegroundWindow(IntPtr hWnd);
        }
        #endregion unmanaged methods

        /// <summary>
        /// Processes the running instance of the application.
        /// </summary>
        /// <param name="instance">Running instance of the application.</param>
        public static void HandleRunningInstance(Process instance)
        {
            try
            {
                //Make sure the window is not minimized or maximized
                CostAssistant.Util.WIN32API.ShowWindowAsync(instance.MainWindowHandle, (int)WindowShowStyle.ShowNormal);

                //Set the real intance to foreground window
                CostAssistant.Util.WIN32API.SetForegroundWindow(instance.MainWindowHandle);
            }
            catch (Exception ex)
            {

            }
        }

        public App()
        {
            try
            {
                this.Startup += new StartupEventHandler(App_Startup);

            }
            catch (Exception ex)
            {

            }

        }

        #region 应用程序启动时调用

        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                base.OnStartup(e);
                DXSplashScreen.Show<costassistant.SplashScreenWindow>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 在应用程序的Startup事件中定义初始化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            try
            {

                costassistant.Util.LocalData.Ensure();

                #region 判断登录情况，确定是否需要重新登录
                CostAssistant.ServiceReference.User user = GetLastLoginUser();
                if (user == null)
                {
                    // create the startup window
                    this.StartupUri = new Uri("LoginWindow.xaml", UriKind.Relative);
                }
                else
                {
                    if (WelriVex.LocalNetworkStatus.IsConnection())//联网状态下，验证账号信息是否正确
                    {

                        CostAssistant.ServiceReference.WebServiceSoapClient client = new CostAssistant.ServiceReference.WebServiceSoapClient();
                        string machineCode = CostAssistant.Util.PCHelper.GetCPUSerialNo();
                        Console.WriteLine("登陆时：CPUSerialNo：" + machineCode);
                        CostAssistant.ServiceReference.ExtResult result = client.Login(user.Phone, telviria.Util.DES.DESDeCode(user.Pwd, telviria.Util.DES.key), "", machineCode);
                        if (result.success)
                        {
                            CostAssistant.ServiceReference.User resultUser = result.obj as CostAssistant.ServiceReference.User;

                            costassistant.MainWindow.LoginUser = resultUser;  //第一登录业务执行时获得登录用户信息



                            // 更新本地登陆时间
                            if (!SaveLoginUser(resultUser))
                            {
                                Application.Current.Shutdown();
                                return;
                            }

                            SyncForLogin();
                            this.StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
                            costassistant.MainWindow.LoginUser = resultUser;  //获得登录用户信息


                        }
                        else
                        {
                            // create the startup window
                            this.StartupUri = new Uri("LoginWindow.xaml", UriKind.Relative);
                        }

                    }
                    else //本地离线状态
                    {
                        if (System.DateTime.Now < user.LastLoginTime)
                        {
                            MessageBox.Show("非法操作,应用程序即将退出！");
                            Application.Current.Shutdown();
                        }
                        else if (DateTime.Now.Date > user.LastLoginTime.Date.AddDays(15))
                        {
                            this.StartupUri = new Uri("LoginWindow.xaml", UriKind.Relative);
                        }
                        else
                        {
                            this.StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);

                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 把登录返回的用户存入本地 T_User（先删后插，最后登录时间为现在）；App 启动与 LoginWindow 共用
        /// </summary>
        /// <returns>写入是否成功</returns>
        internal static bool SaveLoginUser(CostAssistant.ServiceReference.User resultUser)
        {
            SQLiteConnection conn = costassistant.Util.SqliteHelp.getConnection();
            SQLiteTransaction trans = null;
            try
            {
                SQLiteCommand command = conn.CreateCommand();
                SQLiteDataReader sqliteReader = null;
                trans = conn.BeginTransaction();  //增添 事务的处理

                command.CommandText = "delete from T_User where ID = @ID";
                command.Parameters.AddWithValue("@ID", resultUser.ID);
                command.ExecuteNonQuery();
                command.Parameters.Clear();

                command.CommandText = "insert into T_User values(@ID, @Phone, @Pwd, @Nick, @CreateTime, @LastLoginTime, @Point, @UserLevel, @HeadImg, @Email, @Mark, @Gender, @token, @InviteCode, @Image)";
                command.Parameters.AddWithValue("@ID", resultUser.ID);
                command.Parameters.AddWithValue("@Phone", resultUser.Phone ?? "");
                command.Parameters.AddWithValue("@Pwd", resultUser.Pwd ?? "");
                command.Parameters.AddWithValue("@Nick", resultUser.Nick ?? "");
                command.Parameters.AddWithValue("@CreateTime", resultUser.CreateTime.ToString());
                command.Parameters.AddWithValue("@LastLoginTime", resultUser.LastLoginTime.ToString("yyyy-MM-dd HH:mm:ss"));
                command.Parameters.AddWithValue("@Point", resultUser.Point);
                command.Parameters.AddWithValue("@UserLevel", resultUser.UserLevel ?? "");
                command.Parameters.AddWithValue("@HeadImg", resultUser.HeadImg ?? "");
                command.Parameters.AddWithValue("@Email", resultUser.Email ?? "");
                command.Parameters.AddWithValue("@Mark", resultUser.Mark ?? "");
                command.Parameters.AddWithValue("@Gender", resultUser.Gender ?? "");
                command.Parameters.AddWithValue("@token", resultUser.token ?? "");
                command.Parameters.AddWithValue("@InviteCode", resultUser.InviteCode ?? "");
                command.Parameters.AddWithValue("@Image", resultUser.Image ?? "");
                command.ExecuteNonQuery();
                command.Parameters.Clear();

                command.CommandText = "update T_User set lastLoginTime = @lastLoginTime where ID = @ID";
                command.Parameters.AddWithValue("@lastLoginTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                command.Parameters.AddWithValue("@ID", resultUser.ID);
                command.ExecuteNonQuery();
                trans.Commit();//增添 事务的处理


            }
            catch (Exception ex)
            {
                MessageBox.Show("更新本地登录信息出错！");
                if (trans != null)
                    trans.Rollback();  //增添 事务的处理
                return false;
            }
            finally
            {
                costassistant.Util.SqliteHelp.closeConnection();
            }
            return true;
        }

        /// <summary>
        /// 登录后的数据同步：在工作线程上运行，界面线程等待，期间显示等待对话框
        /// </summary>
        internal static void SyncForLogin()
        {
            #region 进行数据同步更新
            costassistant.TutorialFormBase tuto = new costassistant.TutorialFormBase();
            tuto.CreateWaitDialog("正在进行数据同步，请稍后...");
            syncData.SyncData syncDataClass = new syncData.SyncData();
            System.Threading.Thread syncThread = new Thread(new ThreadStart(syncDataClass.syncAllForLogin));
            syncThread.Name = "syncData";
            syncThread.Start();
            while (syncThread.ThreadState != System.Threading.ThreadState.Stopped)
            {
                Thread.Sleep(10);
            }
            if (syncDataClass.isSyncSuccessForLogin)
            {
                tuto.DoClose();
            }
            else
            {
                tuto.DoClose();
                MessageBox.Show("数据同步失败！");
            }
            #endregion
        }

        /// <summary>
        /// 获取最近登录用户
        /// </summary>
        /// <returns>最近登录用户</returns>
        private CostAssistant.ServiceReference.User GetLastLoginUser()
        {
            CostAssistant.ServiceReference.User user = null;

            SQLiteConnection conn = costassistant.Util.SqliteHelp.getConnection();
           try
            {
                SQLiteCommand command = conn.CreateCommand();
                SQLiteDataReader sqliteReader = null;

                command.CommandText = "select * from T_User ORDER BY LastLoginTime DESC";
                sqliteReader = command.ExecuteReader();
                if (sqliteReader.Read())
                {
                    user = new CostAssistant.ServiceReference.User();
                    user.ID = sqliteReader.GetInt32(0);
                    user.Phone = sqliteReader.GetString(1);
                    user.Pwd = sqliteReader.GetString(2);
                    user.Nick = sqliteReader.GetString(3);
                    user.CreateTime = Convert.ToDateTime(sqliteReader.GetString(4));
                    user.LastLoginTime = Convert.ToDateTime(sqliteReader.GetString(5));
                    user.Point = sqliteReader.GetInt32(6);
                    user.UserLevel = sqliteReader.GetString(7);
                    user.HeadImg = sqliteReader.GetString(8);
                    user.Email = sqliteReader.GetString(9);
                    user.Mark = sqliteReader.GetString(10);
                    user.Gender = sqliteReader.GetString(11);
                    user.token = sqliteReader.GetString(12);
                    user.InviteCode = sqliteReader.GetString(13);
                    user.Image = sqliteReader.GetString(14);


                }
                sqliteReader.Close();
               
            }
            catch (Exception ex)
            {
                user = null;
            }
            finally
            {
                costassistant.Util.SqliteHelp.closeConnection();
            }
            costassistant.MainWindow.LoginUser = user;
            return user;
        }
        private bool isRun = false;
        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="sender">发送源</param>
        /// <param name="e">异常参数</param>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {



                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.AppendFormat("Error,{0}\n",
                    e.Exception.Message);
                if (e.Exception.InnerException != null)
                {
                    builder.AppendFormat("\n {0}",
                        e.Exception.InnerException.Message);
                }
                builder.AppendFormat("\n {0}", e.Exception.StackTrace);

                MessageBox.Show(builder.ToString());

                e.Handled = true;
            }
            catch (Exception ex)
            {

            }
        }

        #endregion  
    }
}
