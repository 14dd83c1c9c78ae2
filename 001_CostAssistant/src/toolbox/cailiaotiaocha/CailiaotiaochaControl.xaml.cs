/*
 * Edits a material price-adjustment table whose rows live in a static collection, so the rows and
 * the current file path survive closing and reopening the page. Any cell change recalculates every
 * row through TiaochaJisuan, and add and delete change the collection directly. Save writes to the
 * recorded path or falls back to save-as, and open copies a file's rows into the same collection.
 * Both record the path and window title only when SaveToDisk reports success.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using costassistant.Util;
using costassistant.model;

namespace costassistant.toolbox.cailiaotiaocha
{
    /// <summary>
    /// 材料调差表：录入材料的用量、风险幅度、基准价、投标单价、施工期均价，按川建造价发（2009）75号
    /// 文件算出单价差、合价差（TiaochaJisuan），保存、打开调差文件（SaveToDisk）
    /// </summary>
    public partial class CailiaotiaochaControl : UserControl
    {
        /// <summary>
        /// 当前调差文件的路径，窗口标题显示它；尚未保存或打开过文件时为空
        /// </summary>
        public static string saveToDiskPath;

        /// <summary>
        /// 表格的材料行；静态，窗口关闭后再打开仍是这些行
        /// </summary>
        public static ObservableCollection<CailiaotiaochaJisuan> cailiaoSet = new ObservableCollection<CailiaotiaochaJisuan>();

        /// <summary>
        /// Shared by the open and save dialogs, so .cltc is the default type in both.
        /// </summary>
        private const string fileFilter = "材料调差文件(*.cltc)|*.cltc|All files(*.*)|*.*";

        public CailiaotiaochaControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                // 单位取 33 个单位的 toolbox/cailiaotiaocha/TiaochaUnit
                unitEnum.ItemsSource = Enum.GetNames(typeof(TiaochaUnit));
                // The grid is bound to the static collection, so every instance of this control
                // shows and edits the same rows.
                cailiaotiaochaGrid.ItemsSource = cailiaoSet;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 任一格改动后重算各行的单价差、合价差
        /// </summary>
        private void cailiaotiaochaGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Every row is recomputed, not only the edited one, so each change costs one pass
                // over the table.
                foreach (CailiaotiaochaJisuan row in cailiaoSet)
                {
                    TiaochaJisuan.jisuan(row);
                }
            }
            catch (Exception)
            {
            }
        }

        private void addRow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                cailiaoSet.Add(new CailiaotiaochaJisuan());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 删除选中行；没有选中行时不删
        /// </summary>
        private void deleteRow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no material row focused, the as-cast yields null and Remove finds nothing
                // to delete.
                cailiaoSet.Remove(cailiaotiaochaGrid.GetFocusedRow() as CailiaotiaochaJisuan);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存到当前文件；还没有文件时同另存为
        /// </summary>
        private void save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null or empty path means no file yet, so the user picks one.
                if (String.IsNullOrEmpty(saveToDiskPath))
                {
                    saveAs();
                }
                else
                {
                    save(saveToDiskPath);
                }
            }
            catch (Exception)
            {
            }
        }

        private void saveAs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                saveAs();
            }
            catch (Exception)
            {
            }
        }

        private void saveAs()
        {
            Microsoft.Win32.SaveFileDialog theDialog = new Microsoft.Win32.SaveFileDialog();
            theDialog.InitialDirectory = Config.DesktopDirectory;
            theDialog.RestoreDirectory = true;
            theDialog.Filter = fileFilter;
            // Cancelling the dialog saves nothing and keeps the old path.
            if (theDialog.ShowDialog() == true)
            {
                save(theDialog.FileName);
            }
        }

        private void save(string path)
        {
            // The path and title change only on success, so a failed save keeps the previous file
            // as the target.
            if (SaveToDisk.save(cailiaoSet, path))
            {
                setSaveToDiskPath(path);
                MessageBox.Show("保存成功！");
            }
            else
            {
                MessageBox.Show("保存失败！");
            }
        }

        /// <summary>
        /// 打开调差文件，表格换成文件中的行
        /// </summary>
        private void open_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog theDialog = new Microsoft.Win32.OpenFileDialog();
                theDialog.InitialDirectory = Config.DesktopDirectory;
                theDialog.RestoreDirectory = true;
                theDialog.Filter = fileFilter;
                if (theDialog.ShowDialog() != true)
                {
                    return;
                }

                // Rows are copied into the existing cailiaoSet rather than replacing it, so the
                // grid binding stays. On failure the path and title stay as they were.
                if (!SaveToDisk.copyInto(SaveToDisk.open(theDialog.FileName).obj, cailiaoSet))
                {
                    MessageBox.Show("打开失败！");
                    return;
                }
                setSaveToDiskPath(theDialog.FileName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 记下文件路径，并显示在窗口标题上
        /// </summary>
        private void setSaveToDiskPath(string path)
        {
            saveToDiskPath = path;
            // GetWindow returns null while the control is not in a window; then only the static
            // path is set.
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Title = "材料调差--" + path;
            }
        }

        /// <summary>
        /// 显示调差所依据的川建造价发（2009）75号文件
        /// </summary>
        private void chuanjian200975hao_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Chuanjian200975haoWindow window = new Chuanjian200975haoWindow();
                window.Owner = Window.GetWindow(this);
                // Show is modeless, so each click opens another copy; the owner keeps it above
                // this window.
                window.Show();
            }
            catch (Exception)
            {
            }
        }
    }
}
