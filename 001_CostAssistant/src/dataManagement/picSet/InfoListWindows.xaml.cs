/*
 * Lists one attachment category. init stores the category name and local folder, then loadData
 * queries that category's attachments, pinned ones first and the rest by descending Sequence. It
 * rebuilds the panel with one InfoBox per row and hands each box the folder, this window and
 * loadData as its refresh callback.
 */
using costassistant.model;
using costassistant.Util;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows;

namespace costassistant.dataManagement.picSet
{
    /// <summary>
    /// 图集列表窗口：一个图集类别的资料，每个一块 InfoBox，双击下载或打开
    /// </summary>
    public partial class InfoListWindows : DXRibbonWindow
    {
        private string type;    //类别，即 T_AttachmentCategory.Name
        private string path;    //资料存储路径，以分隔符结尾

        public InfoListWindows()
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
        /// 初始化：标题即类别名，folderPath 为本地存放文件夹
        /// </summary>
        public void init(string title, string folderPath)
        {
            try
            {
                // type and path must be set before loadData, which uses type in the query and
                // passes path to each box.
                this.type = title;
                this.path = folderPath;
                this.Title = title;
                loadData();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 从数据库读出该类别的资料并重建列表；InfoBox 下载完一个文件后也调用它
        /// </summary>
        private void loadData()
        {
            List<Ziliao> items = new List<Ziliao>();
            try
            {
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT T_Attachment.ID, T_Attachment.Name, Path, Icon, isFileDownloaded FROM T_Attachment, T_AttachmentCategory WHERE T_Attachment.Category = T_AttachmentCategory.ID and T_AttachmentCategory.Name = @type ORDER BY IsTop DESC ,Sequence DESC";
                cmd.Parameters.AddWithValue("@type", type);
                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Column order follows the SELECT; isFileDownloaded is read as text, so that
                    // column must hold strings.
                    items.Add(new Ziliao() { Id = reader.GetInt32(0), Name = reader.GetString(1), Path = reader.GetString(2), Icon = reader.GetString(3), isFileDownloaded = reader.GetString(4) });
                }
                reader.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The connection is closed even when reading fails; rows read before a failure are
                // still shown.
                SqliteHelp.closeConnection();
            }
            // Clearing first keeps a refresh from stacking a second set of boxes.
            infoList.Children.Clear();
            foreach (Ziliao item in items)
            {
                InfoBox box = new InfoBox() { Width = 150, Height = 180, Margin = new Thickness(10) };
                box.initUI(item, path, this);
                box.refreshListDataHanlder = loadData;
                infoList.Children.Add(box);
            }
        }
    }
}
