/*
 * Asks a web service for the latest version and compares it numerically with the lastUpdateTime
 * app setting; if the service's is newer, the installer is downloaded on a thread pool thread into
 * the download folder. Each chunk's running byte count is posted to the UI thread through the
 * progress bar's dispatcher. SetProgressBar offers to run the file once the count equals maxSize.
 * The fields fileName and maxSize are shared between the worker and the UI thread.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Update
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Set by the worker before writing; read by SetProgressBar on the UI thread when
        /// launching.
        /// </summary>
        private string fileName;
        private long maxSize;

        private void Init()
        {
            try
            {
                ServiceReference.WebServiceSoapClient service = new ServiceReference.WebServiceSoapClient();
                ServiceReference.LastVersion lv = service.GetLastVersion();
                // A missing setting yields 0, so any positive service version triggers a download;
                // e.g. setting "1.2" against service "1.5" downloads.
                var lastTime = Convert.ToDouble(ConfigurationManager.AppSettings["lastUpdateTime"], CultureInfo.InvariantCulture);
                if (lastTime < double.Parse(lv.version, CultureInfo.InvariantCulture))
                {
                    DownLoad(lv.path, lv.version);
                }
                else
                {
                    MessageBox.Show("没有发现新版本");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DownLoad(string url,string version)
        {
            var req = WebRequest.Create(url);
            // The response is obtained synchronously on the UI thread, while its body is read
            // later on the worker.
            var res = req.GetResponse();
            // ContentLength is -1 when the server sends no length, which the check after the read
            // loop handles.
            pbDown.Maximum = res.ContentLength;
            maxSize= res.ContentLength;
            if (!Directory.Exists(Config.DownDir))
            {
                Directory.CreateDirectory(Config.DownDir);
            }
            
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    // Named by version, e.g. "1.5" gives DownDir + "1.5.exe"; FileMode.Create
                    // overwrites an existing file.
                    fileName = Config.DownDir+version+".exe";
                    using (Stream stream = res.GetResponseStream())
                    using (Stream out_stream = new FileStream(fileName, FileMode.Create))
                    {
                        byte[] buffer = new byte[1024];
                        long pos = 0;//下载进度
                        var readCount = stream.Read(buffer, 0, buffer.Length);
                        while (readCount > 0)
                        {
                            out_stream.Write(buffer, 0, readCount);
                            pos += readCount;
                            pbDown.Dispatcher.BeginInvoke(new ProgressBarSetter(SetProgressBar),pos);
                            readCount = stream.Read(buffer, 0, buffer.Length);
                        }
                        if (maxSize < 0)//没有长度(-1)时读完即下载完毕
                        {
                            // Runs on the UI thread so maxSize changes before SetProgressBar
                            // compares, letting the install prompt fire.
                            pbDown.Dispatcher.BeginInvoke(new Action(() => { maxSize = pos; SetProgressBar(pos); }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    pbDown.Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(ex.Message)));
                }
            }, null);
        }
        public delegate void ProgressBarSetter(double value);
        public void SetProgressBar(double value)
        {
            pbDown.Value = value;
            // Byte counts are whole numbers, so exact equality matches only on the final chunk.
            if (value == maxSize)
            {
                if (MessageBox.Show("下载完毕,是否立即安装", "提示", MessageBoxButton.YesNo) ==
                 MessageBoxResult.Yes)
                {
                    try
                    {
                        Process.Start(fileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
    }
}
