/*
 * Lists attachments kept in a folder beside the saved calculation file. The folder name is the
 * file path without its extension plus "_附件". Each time the tab loads it clears the view, rebuilds
 * the folder from GuanwanggongchengliangControl.saveToDiskPath, and fills the tree and file list
 * only if the folder exists. Adding copies the chosen files into the selected folder and creates
 * it on first use. Double-clicking a file opens it with the program the shell associates with it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfApplication1.toolbox.shizhengsuanliang;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// 附件：本计算文件的附件，存放在计算文件旁的“文件名_附件”文件夹中；左边文件夹，右边文件，双击打开
    /// </summary>
    public partial class ShizhengsuanliangFujianControl : UserControl
    {
        /// <summary>The folder whose files are listed; null until the calculation is saved.</summary>
        private DirectoryRecord current;

        public ShizhengsuanliangFujianControl()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs each time the tab is shown, so a calculation saved or opened since then shows its own attachments.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cleared first, so nothing from an earlier calculation stays on screen if the
                // path is empty or a later step throws.
                current = null;
                folderTree.ItemsSource = null;
                fileList.ItemsSource = null;
                if (String.IsNullOrEmpty(GuanwanggongchengliangControl.saveToDiskPath))
                {
                    folder_TextBlock.Text = "保存计算文件后可添加附件";
                    return;
                }
                // For example, C:\work\road.szsl gives C:\work\road_附件, because ChangeExtension
                // with null strips ".szsl".
                current = new DirectoryRecord { Info = new DirectoryInfo(Path.ChangeExtension(GuanwanggongchengliangControl.saveToDiskPath, null) + "_附件") };
                folder_TextBlock.Text = current.Info.FullName;
                // When the folder does not exist yet, the lists stay empty but current is still
                // set, so add_Click can create the folder.
                if (current.Info.Exists)
                {
                    folderTree.ItemsSource = new[] { current };
                    fileList.ItemsSource = current.Files;
                }
            }
            catch (Exception)
            {
            }
        }

        private void folderTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A selection that is not a DirectoryRecord, or null while the tree is being
                // cleared, leaves current unchanged.
                DirectoryRecord selected = folderTree.SelectedItem as DirectoryRecord;
                if (selected != null)
                {
                    current = selected;
                    fileList.ItemsSource = current.Files;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 添加附件：选中的文件复制到当前文件夹（同名文件被替换）
        /// </summary>
        private void add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (current == null)
                {
                    MessageBox.Show("请先保存计算文件！");
                    return;
                }
                Microsoft.Win32.OpenFileDialog ofdFile = new Microsoft.Win32.OpenFileDialog();
                ofdFile.Multiselect = true;
                if (ofdFile.ShowDialog() != true)
                {
                    return;
                }
                // This does nothing if the folder exists. It creates the folder for the first
                // attachment.
                Directory.CreateDirectory(current.Info.FullName);
                foreach (string file in ofdFile.FileNames)
                {
                    // Overwrite is on, so a same-named file already in the folder is replaced. If
                    // two chosen files share a name, the last one copied wins.
                    File.Copy(file, Path.Combine(current.Info.FullName, Path.GetFileName(file)), true);
                }
                // The tree is filled here only when the folder was just created by this add.
                if (folderTree.ItemsSource == null)
                {
                    folderTree.ItemsSource = new[] { current };
                }
                // The list is bound to current.Files again after copying, so it picks up the new
                // files.
                fileList.ItemsSource = current.Files;
            }
            catch (Exception)
            {
                // Files copied before the failing one stay in the folder.
                MessageBox.Show("添加附件失败！");
            }
        }

        private void fileList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FileInfo file = fileList.SelectedItem as FileInfo;
                if (file != null)
                {
                    // Process.Start with a plain file path opens the file through the shell, using
                    // the program registered for its extension.
                    Process.Start(file.FullName);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("打开附件失败！");
            }
        }
    }
}
