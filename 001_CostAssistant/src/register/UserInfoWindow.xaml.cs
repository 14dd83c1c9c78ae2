/*
 * Shows the logged-in user's profile and which paid tools are active, and lets the user change
 * their avatar. Loading copies MainWindow.LoginUser into labels and, when online, sets the avatar
 * from the server URL. The purchase check asks a new GongjuxiangControl about each of five tools
 * and hides that tool's buy button if its term covers today. Choosing a picture starts a
 * background thread that re-encodes it as GIF, uploads it as Base64, replaces LoginUser with the
 * returned user and writes the new image name into the local T_User table. Progress and results go
 * back to the UI thread through a static wait dialog.
 */
using CostAssistant.register;
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WelriVex;
using costassistant;
using costassistant.Util;
using CostAssistant.model;
using CostAssistant.ServiceReference;
using DevExpress.Xpf.Core;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CostAssistant.register
{
    /// <summary>
    /// 修改信息界面--业务处理类
    /// </summary>
    public partial class UserInfoWindow : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {
        /// <summary>
        /// Shared by every instance of this window; the wait dialog opened in ShowUpdateHint is
        /// closed through DoClose in ShowUpdateHintClose or RefreshUI.
        /// </summary>
        private static TutorialFormBase tfb = new TutorialFormBase();
        /// <summary>
        /// The single string-argument signature for the Dispatcher.Invoke calls from the upload
        /// thread, carrying either a message or the new image name.
        /// </summary>
        public delegate void RefreshImageSourceDelegate(string msg);
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserInfoWindow()
        {
            try
            {
                this.InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");

                // Profile labels are filled before the purchase check; an exception in either is
                // caught below, so construction completes with whatever was already set.
                this.loadUserInfo();
                checkProducts();
            }
            catch (Exception e)
            {
            }
        }
        

        /// <summary>
        /// 检查是否购买了专业工具
        /// </summary>
        private void checkProducts()
        {
            try
            {
                BuyProduct shizheng = new GongjuxiangControl().isBuyThisProduct("市政算量");
                // A tool counts as bought only if isBuy is set and today falls inclusively between
                // createTime and limitTime. Now.Date is midnight, so a createTime holding a later
                // time of day only matches from the next day, while the limitTime day itself still
                // matches.
                if (shizheng.isBuy && DateTime.Now.Date >= shizheng.createTime && DateTime.Now.Date <= shizheng.limitTime)
                {
                    shizhengsuanliang_isBuy.Content = "你已经购买该工具，使用期限为：" + shizheng.createTime.ToString("yyyy-MM-dd") + "—" + shizheng.limitTime.ToString("yyyy-MM-dd");
                    shizhengsuanliang_goBuy.Visibility = Visibility.Hidden;
                }
                // Each tool repeats the same check with its own name and its own label and buy
                // button; a tool that fails the check keeps its label and button unchanged.
                BuyProduct gangjiegou = new GongjuxiangControl().isBuyThisProduct("钢结构算量");
                if (gangjiegou.isBuy && DateTime.Now.Date >= gangjiegou.createTime && DateTime.Now.Date <= gangjiegou.limitTime)
                {
                    gangjiegousuanliang_isBuy.Content = "你已经购买该工具，使用期限为：" + gangjiegou.createTime.ToString("yyyy-MM-dd") + "—" + gangjiegou.limitTime.ToString("yyyy-MM-dd");
                    gangjiegousuanliang_goBuy.Visibility = Visibility.Hidden;
                }
                BuyProduct tiaocha = new GongjuxiangControl().isBuyThisProduct("材料调差");
                if (tiaocha.isBuy && DateTime.Now.Date >= tiaocha.createTime && DateTime.Now.Date <= tiaocha.limitTime)
                {
                    cailiaotiaocha_isBuy.Content = "你已经购买该工具，使用期限为：" + tiaocha.createTime.ToString("yyyy-MM-dd") + "—" + tiaocha.limitTime.ToString("yyyy-MM-dd");
                    cailiaotiaocha_goBuy.Visibility = Visibility.Hidden;
                }
                BuyProduct tufang = new GongjuxiangControl().isBuyThisProduct("网格土方");
                if (tufang.isBuy && DateTime.Now.Date >= tufang.createTime && DateTime.Now.Date <= tufang.limitTime)
                {
                    wanggetufang_isBuy.Content = "你已经购买该工具，使用期限为：" + tufang.createTime.ToString("yyyy-MM-dd") + "—" + tufang.limitTime.ToString("yyyy-MM-dd");
                    wanggetufang_goBuy.Visibility = Visibility.Hidden;
                }
                BuyProduct toubiao = new GongjuxiangControl().isBuyThisProduct("投标助手");
                if (toubiao.isBuy && DateTime.Now.Date >= toubiao.createTime && DateTime.Now.Date <= toubiao.limitTime)
                {
                    toubiaozhushou_isBuy.Content = "你已经购买该工具，使用期限为：" + toubiao.createTime.ToString("yyyy-MM-dd") + "—" + toubiao.limitTime.ToString("yyyy-MM-dd");
                    toubiaozhushou_goBuy.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 加载用户信息
        /// </summary>
        private void loadUserInfo()
        {
            // Reads the shared login user set elsewhere; the avatar is requested only when
            // LocalNetworkStatus reports a connection, so offline the Image keeps its initial
            // source.
            User user = MainWindow.LoginUser;
            userName_top.Content = user.Nick;

            userName.Content = "姓   名：" + user.Nick;
            comment.Content = "备   注：" + user.Mark;
            inviteCode.Content = "邀请码：" + user.InviteCode;
            phone.Content = "手   机：" + user.Phone;
            email.Content = "邮   箱：" + user.Email;

            if (LocalNetworkStatus.IsConnection())
            {
                SetHeaderImg();
            }
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        private void editUserInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This window closes first and the edit dialog then opens modally, owned by the
                // main window, so the edit dialog replaces this one.
                this.Close();
                UserInfoEditWindow userInfoEditWindow = new UserInfoEditWindow();
                userInfoEditWindow.Owner = MainWindow.instance;
                userInfoEditWindow.ShowDialog();
            }
            catch (Exception e1)
            {//异常捕获
            }
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "图像文件(*.jpg;*.gif;*.bmp)|*.jpg;*.gif;*.bmp";
            if (dialog.ShowDialog() == true)
            {
                // When offline, the chosen file is dropped without any message.
                if (LocalNetworkStatus.IsConnection())//在线
                {
                    //要传的图片，地址   
                    Thread imageSaveThread = new Thread(new ParameterizedThreadStart(UpdateLoad));
                    imageSaveThread.SetApartmentState(ApartmentState.STA);
                    // IsBackground lets the process exit even while an upload is still running.
                    imageSaveThread.IsBackground = true;
                    imageSaveThread.Start(dialog.FileName);
                }
            }
        }

        public void UpdateLoad(object o)
        {
            FileInfo file = new FileInfo((string)o);
            // Invoke with Send runs synchronously on the UI thread, so the wait dialog exists
            // before the upload begins.
            this.Dispatcher.Invoke(new RefreshImageSourceDelegate(ShowUpdateHint), DispatcherPriority.Send, "正在上传,请稍后...");
            ExtResult result;
            try
            {
                WebServiceSoapClient client = new WebServiceSoapClient();
                byte[] imgData;
                using (Bitmap img = new Bitmap((string)o))
                using (MemoryStream ms = new MemoryStream())
                {
                    // Whatever the source format, the bytes are re-encoded as GIF, yet file.Name
                    // is sent unchanged, e.g. photo.jpg carrying GIF data. A file that is not a
                    // readable image throws in the Bitmap constructor and lands in the catch
                    // below.
                    img.Save(ms, ImageFormat.Gif);//将图片放到流中
                    imgData = new byte[ms.Length];
                    ms.Position = 0;//读时从头读
                    ms.Read(imgData, 0, (int)ms.Length);//从流输出图片
                }
                string imageString = System.Convert.ToBase64String(imgData);
                // On success the reply carries the updated User in obj; on failure it carries a
                // message in msg.
                result = client.UploadImg(MainWindow.LoginUser.token, imageString, file.Name);
            }
            catch (Exception e)
            {
                //文件不是图片或上传出错时把awaitUI关闭
                this.Dispatcher.Invoke(new RefreshImageSourceDelegate(ShowUpdateHintClose), DispatcherPriority.Send, e.Message);
                return;
            }

            if (result.success)
            {
                User user = (User)result.obj;
                // LoginUser is replaced before the database update, so the ID used below comes
                // from the returned user.
                MainWindow.LoginUser = user;
                //更新本地用户表
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteTransaction tx = null;
                try
                {
                    SQLiteCommand com = conn.CreateCommand();
                    // The local T_User row is updated inside a transaction; if it fails it is
                    // rolled back and the wait dialog closes with the error.
                    tx = conn.BeginTransaction();
                    com.CommandText = "update T_User set Image = @Image where ID = @ID";
                    com.Parameters.AddWithValue("@Image", user.Image);
                    com.Parameters.AddWithValue("@ID", MainWindow.LoginUser.ID);
                    com.ExecuteNonQuery();
                    tx.Commit();
                    // The UI refresh runs only after the commit succeeds.
                    this.Dispatcher.Invoke(new RefreshImageSourceDelegate(RefreshUI), DispatcherPriority.Send, user.Image);
                }
                catch (Exception e)
                {
                    if (tx != null)
                        tx.Rollback();
                    this.Dispatcher.Invoke(new RefreshImageSourceDelegate(ShowUpdateHintClose), DispatcherPriority.Send, e.Message);
                }
                finally
                {
                    // The connection is closed through the helper whether the update committed or
                    // rolled back.
                    SqliteHelp.closeConnection();
                }
            }
            else
            {
                //上传失败后把awaitUI关闭
                this.Dispatcher.Invoke(new RefreshImageSourceDelegate(ShowUpdateHintClose), DispatcherPriority.Send, result.msg);
            }
        }

        public void ShowUpdateHint(string o)
        {
            tfb.CreateWaitDialog(o);
        }

        public void ShowUpdateHintClose(string o)
        {
            tfb.DoClose();
            MessageBox.Show(o);
        }

        public void RefreshUI(string o)
        {
            //关闭awaitUI
            tfb.DoClose();
            // An empty or whitespace image name leaves the current picture. Otherwise the URL is
            // baseURL + "Content/Attachment/" + name, e.g. the name a.gif gives baseURL followed
            // by Content/Attachment/a.gif.
            if (MainWindow.LoginUser.Image.Trim() != "")
            {
                Image.Source = new BitmapImage(new Uri(costassistant.Util.Config.baseURL + "Content/Attachment/" + MainWindow.LoginUser.Image, UriKind.RelativeOrAbsolute));
            }

            // Also refreshes the main window's header avatar from the new LoginUser.
            MainWindow.instance.SetHeaderImg();

            MessageBox.Show("上传成功");
        }

        /// <summary>
        /// Uses the same URL rule as RefreshUI but neither closes the wait dialog nor shows a
        /// message; it runs during load.
        /// </summary>
        public void SetHeaderImg()
        {
            if (MainWindow.LoginUser.Image.Trim() != "")
            {
                Image.Source = new BitmapImage(new Uri(costassistant.Util.Config.baseURL + "Content/Attachment/" + MainWindow.LoginUser.Image, UriKind.RelativeOrAbsolute));
            }
        }

        private void goBuyProduct_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the payment page through the system's default handler for the URL, passing
                // the login token as a query parameter; a failed launch is caught and nothing is
                // shown.
                Process.Start(costassistant.Util.Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);//跳转到支付界面
            }
            catch (Exception e1)
            {//异常捕获
            }
        }
    }
}
