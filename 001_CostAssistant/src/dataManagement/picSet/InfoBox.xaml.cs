/*
 * Displays one attachment record (Ziliao) as a WPF tile with its name, a tooltip, a downloaded
 * marker and an icon. initUI must run first, because it stores the local folder and puts the
 * record in Tag, which the other methods read. The icon comes from a cached file in that folder;
 * if that file is missing, empty or unreadable, it is fetched on a background thread, and a
 * bundled picture chosen by file extension shows meanwhile. Double-clicking opens the local copy
 * through explorer.exe, or downloads it with progress, marks it downloaded in SQLite, opens it and
 * calls refreshListDataHanlder. Background threads touch the UI only through Dispatcher.Invoke.
 */
using costassistant.model;
using costassistant.Util;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Net;
using System.IO;
using System.Data.SQLite;
using System.Threading;
using System.Windows.Shapes;

namespace costassistant.dataManagement.picSet
{
    public partial class InfoBox : UserControl
    {
        /// <summary>
        /// Local folder prefix. File names are appended to it by plain concatenation, so it needs a
        /// trailing separator: "C:\cache\" + "a.png" gives "C:\cache\a.png".
        /// </summary>
        private string path;
        /// <summary>
        /// Shared signature for every single-argument call marshalled to the UI thread:
        /// DoRefreshImageSource, DoOpenFile and hideProgressbar.
        /// </summary>
        public delegate void RefreshImageSourceDelegate(object o);
        public delegate void RefreshListDataHanlder();

        /// <summary>
        /// Invoked by DoOpenFile after a downloaded file has been handed to explorer; left null,
        /// nothing is notified.
        /// </summary>
        public RefreshListDataHanlder refreshListDataHanlder;

        private InfoListWindows window;
        /// <summary>
        /// Carries a download percentage from DownLoadSoft to showProgressValue.
        /// </summary>
        public delegate void RefreshProgressDelegate(float o);
        public InfoBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the text, tooltip and Tag, then picks an icon: a cached download first, otherwise a
        /// placeholder by extension. Every exception ends in a message box.
        /// </summary>
        internal void initUI(Ziliao item, string path, InfoListWindows window)
        {
            try
            {
                this.window = window;
                string name = item.Name;
                this.path = path;
                Name_Lable.Text = name;
                this.Tag = item;
                ToolTip t = new ToolTip();
                t.Content = name;
                this.ToolTip = t;

                // The marker is hidden when the flag is "否" or the file is missing locally, for
                // example path + "a.pdf" for Path "/files/a.pdf". Otherwise its visibility is left
                // unchanged.
                if (item.isFileDownloaded == "否" || !File.Exists(path + item.Path.Substring(item.Path.LastIndexOf("/") + 1)))
                {
                    Downloaded_Lable.Visibility = Visibility.Hidden;
                }

                if (item.Icon != null && item.Icon.LastIndexOf("/") != -1)
                {
                    int lastIndex = item.Icon.LastIndexOf("/");
                    string iconName = item.Icon.Substring(lastIndex + 1);
                    string iconFullName = path + iconName;
                    FileInfo f = new FileInfo(iconFullName);
                    // A zero-length file counts as absent, so a truncated earlier download
                    // triggers a new fetch instead of being shown.
                    if (File.Exists(iconFullName) && f.Length != 0)
                    {//已存在，则不需重新下载
                        try
                        {
                            Icon_Image.Source = new BitmapImage(new Uri(iconFullName, UriKind.RelativeOrAbsolute));
                            // Returning here skips the extension placeholders below.
                            return;
                        }
                        catch (Exception)
                        {
                            // The cached file could not be loaded as an image, so it is deleted
                            // and fetched again.
                            GetImageSourceThread(item.Icon, path);
                        }
                    }
                    else
                    {
                        GetImageSourceThread(item.Icon, path);
                    }
                }
                // Reached when there is no icon URL or a fetch has just started. The placeholder
                // stays until DoRefreshImageSource replaces it. The lowercase comparison makes
                // "Report.XLSX" match "xlsx" and show excel.png.
                if (item.Path.ToLower().EndsWith("png") ||
                    item.Path.ToLower().EndsWith("jpg") ||
                    item.Path.ToLower().EndsWith("bmp") ||
                    item.Path.ToLower().EndsWith("gif"))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\jpg.png", UriKind.Relative));
                    return;
                }
                else if (item.Path.ToLower().EndsWith("xls") ||
                    item.Path.ToLower().EndsWith("xlsx"))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\excel.png", UriKind.Relative));
                    return;
                }
                else if (item.Path.ToLower().EndsWith("pdf"))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\pdf.png", UriKind.Relative));
                    return;
                }
                else if (item.Path.ToLower().EndsWith("doc")
                    || item.Path.ToLower().EndsWith("docx"))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\word.png", UriKind.Relative));
                    return;
                }
                else if (item.Path.ToLower().EndsWith("chm"))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\chm.png", UriKind.Relative));
                    return;
                }
                else if (item.Path.ToLower().EndsWith("txt"))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\txt.png", UriKind.Relative));
                    return;
                }
                else
                {
                    // Any extension not listed, including an empty Path, falls back to nopic.jpg.
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\nopic.jpg", UriKind.Relative));
                    return;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Removes any existing copy before fetching. A stale or partial file would otherwise pass
        /// the File.Exists check in DoRefreshImageSource. A URL without "/" yields no file name, so
        /// nothing is done.
        /// </summary>
        internal void GetImageSourceThread(string imagePath, string path)
        {
            int lastIndex = imagePath.LastIndexOf("/");
            if (lastIndex == -1)
                return;
            string iconName = imagePath.Substring(lastIndex + 1);
            string iconFullName = path + iconName;

            if (File.Exists(iconFullName))
            {
                File.Delete(iconFullName);
            }

            Thread t = new Thread(new ParameterizedThreadStart(GetICONSource));
            // STA matches the UI threading model. A background thread does not keep the process
            // alive on exit.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start(imagePath);
        }

        public void GetICONSource(object o)
        {
            try
            {
                // If the connectivity check fails, nothing is downloaded and the extension
                // placeholder remains.
                if (WelriVex.LocalNetworkStatus.IsConnection())
                {
                    int lastIndex = o.ToString().LastIndexOf("/");
                    if (lastIndex == -1)
                        return;
                    string iconName = o.ToString().Substring(lastIndex + 1);
                    DownLoadSoft(o.ToString(), path + iconName);
                    // Invoke blocks until the UI thread has refreshed. It runs even when
                    // DownLoadSoft returned false, since a failed download deletes the file and
                    // the refresh then falls back to nopic.jpg.
                    this.Dispatcher.Invoke(new RefreshImageSourceDelegate(DoRefreshImageSource), System.Windows.Threading.DispatcherPriority.Send, o);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It shows the downloaded icon if the file exists, else nopic.jpg.
        /// </summary>
        public void DoRefreshImageSource(object o)
        {
            try
            {
                int lastIndex = o.ToString().LastIndexOf("/");
                if (lastIndex == -1)
                    return;
                string iconName = o.ToString().Substring(lastIndex + 1);
                string iconFullName = path + iconName;
                if (File.Exists(iconFullName))
                {
                    Icon_Image.Source = new BitmapImage(new Uri(iconFullName));
                }
                else
                {
                    Icon_Image.Source = new BitmapImage(new Uri(@"..\..\img\nopic.jpg", UriKind.Relative));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }


        }

        /// <summary>
        /// 下载文件
        /// </summary>
        private Boolean DownLoadSoft(string url, string filePath)
        {
            bool result = false;
            try
            {
                // Creates the tile's folder, not the directory of filePath. Every caller passes
                // path plus a bare file name, so the two are the same.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // FileMode.Create truncates any existing file, so a re-download overwrites rather
                // than appends.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);
                    using HttpWebResponse myResp = (HttpWebResponse)myRequest.GetResponse();
                    using Stream ns = myResp.GetResponseStream();
                    // ContentLength is -1 when the server sends no length. The check below then
                    // skips progress updates.
                    long totalBytes = myResp.ContentLength;
                    byte[] nbytes = new byte[10000];
                    int nReadSize = 0;
                    while ((nReadSize = ns.Read(nbytes, 0, nbytes.Length)) > 0)
                    {
                        fs.Write(nbytes, 0, nReadSize);
                        // Percentage of bytes written so far: 25000 of 100000 bytes gives 25.
                        float value = (float)(fs.Length * 100) / totalBytes;
                        if (totalBytes > 0)
                            this.Dispatcher.Invoke(new RefreshProgressDelegate(showProgressValue), System.Windows.Threading.DispatcherPriority.Send, value);
                        Console.Write(value);

                    }
                    // Success is judged only by a non-empty file, not by matching ContentLength.
                    if (fs.Length > 0)
                        result = true;
                    fs.Flush();
                    fs.Close();
                }

            }
            catch (Exception e)
            {
                // On any failure the partial file is removed, so later File.Exists checks do not
                // treat it as downloaded.
                File.Delete(filePath);
                Console.WriteLine(e.Message);
            }
            return result;
        }

        /// <summary>
        /// The handler is attached to the control itself, so sender is this tile and its Tag holds
        /// the record set by initUI.
        /// </summary>
        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                InfoBox box = sender as InfoBox;
                if (box != null)
                {
                    Ziliao item = (Ziliao)box.Tag;
                    int lastIndex = item.Path.LastIndexOf("/");
                    if (lastIndex == -1)
                        return;
                    string fileName = item.Path.Substring(lastIndex + 1);
                    string allFileName = path + fileName;
                    // Opening needs both the file and the "是" flag. A file present without the
                    // flag is downloaded again and overwritten.
                    if (File.Exists(allFileName) && item.isFileDownloaded.Equals("是"))
                    {
                        FileInfo tagFile = new FileInfo(allFileName);
                        System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                        psi.FileName = "explorer.exe";
                        psi.Arguments = tagFile.FullName;
                        try
                        {
                            System.Diagnostics.Process.Start(psi);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("打开文件失败，请确认文件是否有效");
                            return;
                        }
                    }
                    else
                    {
                        // Shown before the thread starts. It is hidden again by DoOpenFile or
                        // hideProgressbar.
                        progressBar.Visibility = Visibility.Visible;
                        Thread t = new Thread(new ParameterizedThreadStart(DownloadFile));
                        t.SetApartmentState(ApartmentState.STA);
                        t.IsBackground = true;
                        t.Start(item);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread started by the double-click handler. It downloads the
        /// attachment and records success in the database.
        /// </summary>
        public void DownloadFile(object obj)
        {
            try
            {
                Ziliao item = (Ziliao)obj;
                if (WelriVex.LocalNetworkStatus.IsConnection())
                {
                    int lastIndex = item.Path.LastIndexOf("/");
                    if (lastIndex == -1)
                        return;
                    string fileName = item.Path.Substring(lastIndex + 1);
                    // The full URL is Config.UrlAddress followed by the record's Path, for example
                    // base + "/files/a.pdf".
                    bool downloadSuc = DownLoadSoft(Config.UrlAddress + item.Path, path + fileName);
                    if (downloadSuc)
                    {
                        try
                        {
                            // Marks every row with this Path as downloaded. Database errors are
                            // swallowed and the connection is closed in finally.
                            SQLiteConnection conn = SqliteHelp.getConnection();
                            SQLiteCommand cmd = conn.CreateCommand();
                            cmd.CommandText = "UPDATE T_Attachment SET isFileDownloaded = '是' WHERE Path = @path";
                            cmd.Parameters.AddWithValue("@path", item.Path);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                        }
                        finally
                        {
                            SqliteHelp.closeConnection();
                        }
                        // The in-memory flag is set after a successful download even if the
                        // database update failed, so this tile opens the file directly next time.
                        item.isFileDownloaded = "是";
                    }
                    // Called whether or not the download succeeded. DoOpenFile reports failure
                    // when the file does not exist.
                    this.Dispatcher.Invoke(new RefreshImageSourceDelegate(DoOpenFile), System.Windows.Threading.DispatcherPriority.Send, path + fileName);
                }
                else
                {
                    MessageBox.Show("下载失败，网络连接不可用！");
                    // The argument only satisfies the delegate signature and is ignored.
                    this.Dispatcher.Invoke(new RefreshImageSourceDelegate(hideProgressbar), System.Windows.Threading.DispatcherPriority.Send, new object());
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        void hideProgressbar(object obj)
        {
            try
            {
                progressBar.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Receives values from 0 to 100 from DownLoadSoft via the dispatcher.
        /// </summary>
        public void showProgressValue(float f)
        {
            progressBar.Value = f;
        }

        /// <summary>
        /// Hides the progress bar in both outcomes. On success it also shows the downloaded marker,
        /// opens the file with explorer.exe and then notifies refreshListDataHanlder, even if the
        /// open failed.
        /// </summary>
        public void DoOpenFile(object o)
        {
            FileInfo tagFile = new FileInfo(o.ToString());
            if (!tagFile.Exists)
            {
                MessageBox.Show("下载失败！");
                progressBar.Visibility = Visibility.Hidden;
                return;
            }
            else
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                psi.FileName = "explorer.exe";
                psi.Arguments = tagFile.FullName;
                progressBar.Visibility = Visibility.Hidden;
                Downloaded_Lable.Visibility = Visibility.Visible;
                try
                {
                    System.Diagnostics.Process.Start(psi);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("打开文件失败，请确认文件是否有效！");
                }
                if (refreshListDataHanlder != null)
                    refreshListDataHanlder();
            }
        }
    }
}
