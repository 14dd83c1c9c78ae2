/*
 * Edits the grid-square earthwork table, where each row is one square held in a static collection.
 * A cell change, a row deletion or a file open reruns jisuan. That recomputes every row through
 * WanggetufangJisuan and rewrites the totals line below the grid. Files use the .wgtf extension.
 * Open fills the existing collection in place. Save writes to the remembered path, or asks for one
 * the first time. Both record the path in the static saveToDiskPath and in the window title.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using costassistant.model;

namespace costassistant.toolbox.wanggetufang
{
    /// <summary>
    /// 网格土方：一行一个方格，录入网格边长和四个角点的自然地坪标高、设计标高，求出土方量（WanggetufangJisuan）
    /// </summary>
    public partial class WanggetufangControl : UserControl
    {
        /// <summary>
        /// 当前打开或保存的文件，窗口标题上显示它。
        /// </summary>
        public static string saveToDiskPath;

        /// <summary>
        /// Shared by every instance, so the rows stay while the window is closed and opened again.
        /// </summary>
        public static ObservableCollection<WanggetufangJiSuanJieguo> data = new ObservableCollection<WanggetufangJiSuanJieguo>();

        public WanggetufangControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                wanggetufangGrid.ItemsSource = data;
                // Computing at construction makes the totals line match rows left from an earlier
                // session. With no rows every total reads 0.00.
                jisuan();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 重算每一行和合计。行对象不发变更通知，所以算完后刷新表格（放到编辑结束之后）。
        /// </summary>
        private void jisuan()
        {
            // Every row is recomputed, not just the edited one, so the totals below always come
            // from current values.
            foreach (WanggetufangJiSuanJieguo row in data)
            {
                WanggetufangJisuan.jisuan(row);
            }
            // This must follow the row loop, because heji adds the watu, washi, tiantu and tianshi
            // values that jisuan has just stored on each row.
            WanggetufangJiSuanJieguo he = WanggetufangJisuan.heji(data);
            // Each part is already formatted as "0.00". For example, 12.5 m³ of cut shows as "挖方
            // 12.50".
            heji_TextBlock.Text = "合计：挖方 " + he.wafang_label + "（土方 " + he.watu_label + "，石方 " + he.washi_label + "）  填方 "
                + he.tianfang_label + "（土方 " + he.tiantu_label + "，石方 " + he.tianshi_label + "）  挖方结余 "
                + he.wafang_jieyu_label + "  填方结余 " + he.tianfang_jieyu_label + "  (m³)";
        }

        private void wanggetufangGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                jisuan();
            }
            catch (Exception)
            {
            }
        }

        private void addRow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The new row has no inputs, so it adds nothing to the totals and its result
                // columns stay empty until it is edited.
                data.Add(new WanggetufangJiSuanJieguo());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 删除选中的行
        /// </summary>
        private void deleteRow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WanggetufangJiSuanJieguo row = wanggetufangGrid.GetFocusedRow() as WanggetufangJiSuanJieguo;
                if (row != null)
                {
                    data.Remove(row);
                    // The totals are rebuilt so the removed square no longer counts.
                    jisuan();
                }
            }
            catch (Exception)
            {
            }
        }

        private void open_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "网格土方文件(*.wgtf)|*.wgtf|All files(*.*)|*.*";
                if (dialog.ShowDialog() != true)
                {
                    return;
                }
                // Whether the open counts as a success is decided by copyInto's return value. The
                // rows land in the collection the grid is already bound to.
                if (!SaveToDisk.copyInto(SaveToDisk.open(dialog.FileName).obj, data))
                {
                    MessageBox.Show("打开失败!");
                    return;
                }
                // The loaded rows are recomputed so their derived columns and the totals match
                // their inputs.
                jisuan();
                setPath(dialog.FileName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 存到当前文件；还没有文件时先选一个。
        /// </summary>
        private void save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Once a path is known, saving writes there with no dialog. After opening x.wgtf,
                // Save overwrites x.wgtf.
                string path = saveToDiskPath;
                if (String.IsNullOrEmpty(path))
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "网格土方文件(*.wgtf)|*.wgtf";
                    if (dialog.ShowDialog() != true)
                    {
                        return;
                    }
                    path = dialog.FileName;
                }
                // The path is recorded only when the write succeeds.
                if (SaveToDisk.save(data, path))
                {
                    setPath(path);
                    MessageBox.Show("保存成功！");
                }
                else
                {
                    MessageBox.Show("保存失败!");
                }
            }
            catch (Exception)
            {
            }
        }

        private void setPath(string path)
        {
            saveToDiskPath = path;
            Window window = Window.GetWindow(this);
            // GetWindow returns null when the control is not inside a window. In that case only
            // the static path is updated.
            if (window != null)
            {
                window.Title = "网格土方--" + saveToDiskPath;
            }
        }
    }
}
