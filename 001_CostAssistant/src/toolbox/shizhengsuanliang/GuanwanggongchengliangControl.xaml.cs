/*
 * Shows pipe segments in a grid bound to a static collection that starts with 20 blank rows, and
 * recomputes a row through GuanwangJisuan.jisuan whenever one of its cells changes. Toolbar
 * handlers append five rows, insert one before the focused row, or delete the focused row. Save
 * writes the segments together with ProblemSetControl.problemSet as a two-item list, and open
 * reads that list back into both existing collections. The chosen path is kept in the static
 * saveToDiskPath and shown in the window title, and the attachment tab uses it to find its folder.
 */
using costassistant.model;
using costassistant.Util;
using CostAssistant.ServiceReference;
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// 管网工程量：每行一段管道（两节点之间），录入覆土、距离、管材、管径、坡度、工作面、放坡、基础类型和各项是否，
    /// 求出管长、基础、模板、挖填土、防腐保温、破路和架桥工程量（GuanwangJisuan）
    /// </summary>
    public partial class GuanwanggongchengliangControl : UserControl
    {
        /// <summary>The segments; filled in place, never replaced.</summary>
        public static ObservableCollection<Guandaojisuan> guandaoSet = new ObservableCollection<Guandaojisuan>();
        /// <summary>计算文件保存的路径，显示在窗口标题上</summary>
        public static string saveToDiskPath;

        /// <summary>
        /// The save and open dialogs share this filter, which lists .szsl files first and all files
        /// as the second choice.
        /// </summary>
        private const string filter = "市政算量文件(*.szsl)|*.szsl|All files(*.*)|*.*";

        /// <summary>
        /// A static constructor runs once, before the class is first used, so the 20 blank rows are
        /// added once; each later instance binds to the same collection and sees whatever rows are
        /// left in it.
        /// </summary>
        static GuanwanggongchengliangControl()
        {
            for (int i = 1; i <= 20; i++)
            {
                guandaoSet.Add(new Guandaojisuan());
            }
        }

        public GuanwanggongchengliangControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                // The combo lists are the enum member names. Pipe sizes are re-sorted with
                // GuanjingCompare instead of staying in declaration order.
                guancaiEnum.ItemsSource = Enum.GetNames(typeof(Guancai));
                List<string> guanjingList = new List<string>(Enum.GetNames(typeof(Guanjing)));
                guanjingList.Sort(new GuanjingCompare());
                guanjingEnum.ItemsSource = guanjingList;
                jichuleixingEnum.ItemsSource = Enum.GetNames(typeof(Jichuleixing));
                // The grid binds to the static collection, so rows edited here are still there
                // when the control is created again.
                guanwangGrid.ItemsSource = guandaoSet;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 单元格修改后重新计算该行
        /// </summary>
        private void guanwangGrid_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            try
            {
                // The row comes from the grid's focus, not from the event arguments.
                Guandaojisuan row = guanwangGrid.GetFocusedRow() as Guandaojisuan;
                if (row != null)
                {
                    // Only this one row is recomputed; the other rows keep their earlier results.
                    GuanwangJisuan.jisuan(row);
                }
            }
            catch (Exception)
            {
            }
        }

        private void addRow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Five blank rows always go at the end, whatever row is selected.
                for (int i = 1; i <= 5; i++)
                {
                    guandaoSet.Add(new Guandaojisuan());
                }
            }
            catch (Exception)
            {
            }
        }

        private void AddBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                // 在选中行之前插入，未选中时加在末尾
                int index = guandaoSet.IndexOf(guanwangGrid.GetFocusedRow() as Guandaojisuan);
                // With focus on index 3, the new row takes index 3 and the old row moves to 4.
                // With nothing focused, the cast yields null, IndexOf returns -1, and the row is
                // appended.
                guandaoSet.Insert(index < 0 ? guandaoSet.Count : index, new Guandaojisuan());
            }
            catch (Exception)
            {
            }
        }

        private void DeleteBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                Guandaojisuan row = guanwangGrid.GetFocusedRow() as Guandaojisuan;
                // With no focused row this does nothing.
                if (row != null)
                {
                    guandaoSet.Remove(row);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存：管段和图纸问题集一起写入选定的文件
        /// </summary>
        private void save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog sfdFile = new SaveFileDialog();
                sfdFile.InitialDirectory = Config.DesktopDirectory;
                // Pre-filled with the last saved path, so saving again defaults to the same file.
                // Before the first save it is null and the name box starts empty.
                sfdFile.FileName = saveToDiskPath;
                sfdFile.Filter = filter;
                if (sfdFile.ShowDialog() != true)
                {
                    return;
                }
                // The order is fixed: index 0 holds the segments and index 1 the drawing
                // questions. open_Click reads them back in that order.
                ObservableCollection<object> data = new ObservableCollection<object> { guandaoSet, ProblemSetControl.problemSet };
                if (SaveToDisk.save(data, sfdFile.FileName))
                {
                    // The path and title change only after the write succeeds. On failure the old
                    // path stays.
                    saveToDiskPath = sfdFile.FileName;
                    Window.GetWindow(this).Title = "市政算量--" + saveToDiskPath;
                    MessageBox.Show("保存成功！");
                }
                else
                {
                    MessageBox.Show("保存失败！");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 打开：读出的管段和图纸问题替换表中的行
        /// </summary>
        private void open_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog ofdFile = new OpenFileDialog();
                ofdFile.InitialDirectory = Config.DesktopDirectory;
                ofdFile.Filter = filter;
                if (ofdFile.ShowDialog() != true)
                {
                    return;
                }
                ExtResult result = SaveToDisk.open(ofdFile.FileName);
                ObservableCollection<object> data = result.obj as ObservableCollection<object>;
                // A missing list, a list with fewer than two items, or a wrong type at index 0 all
                // leave rows null. That makes problems null too, so the single check below catches
                // every case.
                ObservableCollection<Guandaojisuan> rows = data == null || data.Count < 2 ? null : data[0] as ObservableCollection<Guandaojisuan>;
                ObservableCollection<TuzhiWenti> problems = rows == null ? null : data[1] as ObservableCollection<TuzhiWenti>;
                // A file that opened but holds the wrong shape is reported the same way as a read
                // failure.
                if (!result.success || problems == null)
                {
                    MessageBox.Show("打开失败！");
                    return;
                }
                // The loaded rows go into the existing collections, which are the objects the two
                // grids are bound to, instead of new collections.
                SaveToDisk.copyInto(rows, guandaoSet);
                SaveToDisk.copyInto(problems, ProblemSetControl.problemSet);
                // The path is recorded only after both copies, so the attachment tab then looks
                // beside the opened file.
                saveToDiskPath = ofdFile.FileName;
                Window.GetWindow(this).Title = "市政算量--" + saveToDiskPath;
            }
            catch (Exception)
            {
            }
        }
    }
}
