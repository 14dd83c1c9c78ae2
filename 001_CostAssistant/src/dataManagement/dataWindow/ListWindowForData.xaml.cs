/*
 * Shows the attachments of one category from the local SQLite database in a grid, marks the ones
 * already on disk, and opens or downloads a file on double-click. init must run first, because it
 * sets the category name and the local folder that loadDataList, isLocalExist and showData all
 * read. loadDataList fills ziliao_memberData, and isLocalExist then puts a status prefix on each
 * Name and binds the sorted list to the grid. A download runs on a background thread in
 * downloadAndOpen, which flags the row as downloaded in the database and uses Dispatcher.Invoke to
 * hide the progress bar and reload the list on the UI thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using CostAssistant.model;
using CostAssistant.Util;
using System.IO;
using DevExpress.Xpf.Ribbon;
using System.ComponentModel;
using System.Threading;
using costassistant.Util;
using costassistant.model;



namespace CostAssistant.dataManagement.dataWindow
{
    /// <summary>
    /// 资料汇编的数据表窗口
    /// </summary>
    public partial class ListWindowForData : DXRibbonWindow
    {
        /// <summary>
        /// Category name; it is matched against T_AttachmentCategory.Name in the query and also
        /// shown as the window title.
        /// </summary>
        private string type; //类型
        /// <summary>
        /// Local folder for the files. File names are appended to it by plain string concatenation,
        /// so it must end with a path separator. It is also compared for equality with the three
        /// Config paths to choose which folder prefix to strip.
        /// </summary>
        private string path;    //资料存储路径
        
        //数据列表的数据集
        private ObservableCollection<Ziliao> ziliao_memberData = new ObservableCollection<Ziliao>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ListWindowForData()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                
            }
            catch (Exception)
            {
            }
           

        }

        /// <summary>
        /// 加载DataList列表数据
        /// </summary>
        private void loadDataList()
        {
            try
            {
                // The list is rebuilt from the database on every load, so the status prefixes that
                // isLocalExist adds to Name never pile up across reloads.
                ziliao_memberData.Clear();

                // The connection is not disposed here; SqliteHelp.closeConnection in the finally
                // block closes it.
                SQLiteConnection  conn = SqliteHelp.getConnection();
                SQLiteDataReader reader = null;
                SQLiteCommand cmd = null;
                try
                {

                    // 从数据库中查询文件数据
                    cmd = conn.CreateCommand();

                    // Rows are joined to their category by ID and filtered on the category name,
                    // with IsTop rows first and then higher Sequence. isLocalExist later replaces
                    // this order by sorting on Name.
                    cmd.CommandText = "SELECT T_Attachment.ID, T_Attachment.Name, Path, Icon, isFileDownloaded FROM T_Attachment, T_AttachmentCategory WHERE T_Attachment.Category = T_AttachmentCategory.ID and T_AttachmentCategory.Name = @type ORDER BY IsTop DESC ,Sequence DESC";
                    cmd.Parameters.AddWithValue("@type", type);
                    reader = cmd.ExecuteReader();

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // isFileDownloaded is read as text; the code treats "是" as downloaded
                            // and any other value as not downloaded.
                            ziliao_memberData.Add(new Ziliao()
                            {
                                Id = reader.GetInt32(0),
                                Name = reader.GetString(1),
                                Path = reader.GetString(2),
                                Icon = reader.GetString(3),
                                isFileDownloaded = reader.GetString(4)
                            });
                        }
                    }
                    // Runs only after every row is read. The grid's ItemsSource is set inside it,
                    // so if it fails the grid keeps its previous contents.
                    isLocalExist(ziliao_memberData);
                }

                catch (Exception)
                {
                    MessageBox.Show("加载资料列表失败！");
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    SqliteHelp.closeConnection();
                }
                
                
            }
            catch (Exception)
            {
            }  
        }

        /// <summary>
        /// Strips the category folder from each Path to get the local file name, e.g. Path
        /// "价费调整/a.pdf" under jiafeitiaozhengPath is checked as path + "a.pdf". Only a file that
        /// exists and is flagged "是" gets the "已下载--" prefix, and every other name is padded with
        /// spaces. If path matches none of the three Config paths, exist stays false and every name
        /// is padded.
        /// </summary>
        private void isLocalExist(ObservableCollection<Ziliao> ziliao_memberData)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                // GetFiles throws when the folder does not exist, and the catch then leaves the
                // grid without the new items.
                FileInfo[] files = dirInfo.GetFiles();
                string name = null;
                bool exist = false;
                foreach (Ziliao z in ziliao_memberData)
                {
                    name = z.Path;
                    if (path.Equals(Config.jiafeitiaozhengPath))
                        exist = System.IO.File.Exists(path + name.Replace("价费调整/", ""));
                    else
                        if (path.Equals(Config.CankaozhiPath))
                            exist = System.IO.File.Exists(path + name.Replace("指标参考值/", ""));
                        else
                            if (path.Equals(Config.ShigongguifanPath))
                                exist = System.IO.File.Exists(path + name.Replace("建筑施工规范/", ""));
                    if (exist && z.isFileDownloaded.Equals("是"))
                        z.Name = "已下载--" + z.Name;
                    else
                        z.Name = "             " + z.Name;
                    
                }
                // Sorting in descending order on the prefixed Name replaces the order from the
                // database.
                dataList.ItemsSource = ziliao_memberData.OrderByDescending(x => x.Name);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 初始化数据集数据
        /// </summary>
        /// <param name="type">资料类型</param>
        public void init(string type, string path)
        {
            try
            {
                this.type = type;
                this.path = path;
                this.Title = type;
                // loadDataList reads both type and path, so both must be set before it runs.
                loadDataList();
            }
            catch (Exception)
            {
            }
            
        }
        
        /// <summary>
        /// 鼠标双击事件，打开对应文件
        /// </summary>
        private void showData(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {

                TableView tableView = (TableView)sender;

                // Nothing is focused, for example when the grid is empty, so there is nothing to
                // open.
                if (dataList.GetFocusedRow() == null)
                {
                    return;
                }

                DirectoryInfo dirInfo = new DirectoryInfo(path);
                FileInfo[] files = dirInfo.GetFiles();
                bool exist = false;
                string name = (dataList.GetFocusedRow() as Ziliao).Path;
                string localFileName = null;
                // Uses the same local-name rule as isLocalExist. If path matches none of the
                // Config paths, exist stays false and the file is downloaded instead.
                if (path.Equals(Config.jiafeitiaozhengPath))
                {
                    exist = System.IO.File.Exists(path + name.Replace("价费调整/", ""));
                    localFileName = path + name.Replace("价费调整/", "");
                }
                else
                    if (path.Equals(Config.CankaozhiPath))
                    {
                        exist = System.IO.File.Exists(path + name.Replace("指标参考值/", ""));
                        localFileName = path + name.Replace("指标参考值/", "");
                    }
                    else
                        if (path.Equals(Config.ShigongguifanPath))
                        {
                            exist = System.IO.File.Exists(path + name.Replace("建筑施工规范/", ""));
                            localFileName = path + name.Replace("建筑施工规范/", "");
                        }
                        

                // A file that is on disk but whose database flag is not "是" is downloaded again
                // instead of opened.
                if (exist && (dataList.GetFocusedRow() as Ziliao).isFileDownloaded.Equals("是"))
                {
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                    psi.FileName = "explorer.exe";
                    psi.Arguments = localFileName;
                    try
                    {
                        System.Diagnostics.Process.Start(psi);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("打开失败！");
                        return;
                    }
                    
                }
                else
                {
                    progressBar.Visibility = System.Windows.Visibility.Visible;
                    CostAssistant.model.DownLoadFile dlf = new CostAssistant.model.DownLoadFile();
                    // The remote URL is Config.UrlAddress followed by the row's Path;
                    // downloadAndOpen later removes that prefix to find the row to update.
                    dlf.filePath = Config.UrlAddress + (dataList.GetFocusedRow() as Ziliao).Path;
                    dlf.receivePath = path;
                    // The download runs on its own thread so the window stays responsive, and
                    // IsBackground lets the process exit without waiting for it.
                    Thread thread = new Thread(new ParameterizedThreadStart(downloadAndOpen));
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start(dlf);

                }

            }
            catch (Exception)
            {
                MessageBox.Show("打开失败！");
            }
        }

        /// <summary>
        /// Runs on the worker thread started by showData, so UI elements are only touched through
        /// Dispatcher.Invoke.
        /// </summary>
        public void downloadAndOpen(object obj)
        {
            try
            {
                if (!WelriVex.LocalNetworkStatus.IsConnection())
                {
                    MessageBox.Show("下载失败，网络连接不可用！");
                    // Hides the progress bar on the UI thread; the object array only fills the
                    // delegate's unused parameter.
                    Dispatcher.Invoke(new RefreshImageSourceDelegate(hideProgressbar), System.Windows.Threading.DispatcherPriority.Send, new object[] { new object() });
                    return;
                }
                CostAssistant.model.DownLoadFile dlf = (CostAssistant.model.DownLoadFile)obj;
                string url = dlf.filePath;
                System.Net.WebClient wc = new System.Net.WebClient();
                // Saves to receivePath plus the last URL segment, e.g. UrlAddress + "价费调整/a.pdf"
                // becomes path + "a.pdf", the same name that isLocalExist and showData check.
                wc.DownloadFile(new Uri(dlf.filePath), dlf.receivePath + Path.GetFileName(url));
                // A failure while updating the flag is swallowed. The file still opens, but the
                // row stays unflagged and is downloaded again on the next double-click.
                try
                {
                    SQLiteConnection conn = SqliteHelp.getConnection();
                    // 更新数据库中的文件下载状态
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = 	"UPDATE T_Attachment SET isFileDownloaded = '是' WHERE Path = @path";
                    // Cutting Config.UrlAddress off the URL gives back the original
                    // T_Attachment.Path value.
                    cmd.Parameters.AddWithValue("@path", dlf.filePath.Substring(Config.UrlAddress.Length));
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    
                }
                finally
                {
                    SqliteHelp.closeConnection();
                }
               
                
                
                
                // The file is opened first, and only then is the UI refresh queued.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = "explorer.exe", Arguments = dlf.receivePath + Path.GetFileName(url) });
                //信息反馈，进入刷新UI主线程
                Dispatcher.Invoke(new RefreshImageSourceDelegate(reFreshUI), System.Windows.Threading.DispatcherPriority.Send, new object[] { new object() });
            }
            catch (Exception)
            {
                MessageBox.Show("下载失败！");
                Dispatcher.Invoke(new RefreshImageSourceDelegate(hideProgressbar), System.Windows.Threading.DispatcherPriority.Send, new object[] { new object() });
            }
        }

        /// <summary>
        /// Runs on the UI thread after a successful download; reloading from the database shows the
        /// new "已下载--" prefix.
        /// </summary>
        private void reFreshUI(object obj)
        {
            try
            {
                progressBar.Visibility = System.Windows.Visibility.Hidden;
                loadDataList();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used on the failure paths; it hides the progress bar without reloading the list.
        /// </summary>
        private void hideProgressbar(object obj)
        {
            try
            {
                progressBar.Visibility = System.Windows.Visibility.Hidden;
               
            }
            catch (Exception)
            {
            }
        }

        private void searchKey_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // An empty key matches every item, because IndexOf of an empty string returns 0.
                string key = searchKey.Text.Trim();
                ObservableCollection<Ziliao> newData = new ObservableCollection<Ziliao>();
                foreach (Ziliao z in ziliao_memberData)
                {
                    // Name includes the status prefix, so typing "已下载" lists only the downloaded
                    // files.
                    if (z.Name.IndexOf(key) >= 0)
                        newData.Add(z);
                }
                dataList.ItemsSource = newData.OrderByDescending(x => x.Name);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Signature for the callbacks passed to Dispatcher.Invoke; the argument is ignored.
        /// </summary>
        public delegate void RefreshImageSourceDelegate(Object obj);

       

        
    }
}
