/*
 * Backs the calculation sheet page: a DevExpress grid bound to the static memberData list, which
 * every instance of this control shares. Editing a cell reruns GangjiegouSuanliang.jisuan on the
 * focused row, and the row's heavy and area setters notify the grid. Toolbar actions add, insert
 * or remove rows in that list. Save and open hand the list to SaveToDisk, and they update
 * saveToDiskPath and the window title only when the file operation succeeds.
 */
using costassistant.model;
using costassistant.Util;
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.toolbox.gangjiegousuanliang
{
    /// <summary>
    /// 工程量计算稿：录入构件的型号、规格、长度和数量，求出重量和油漆面积
    /// </summary>
    public partial class GongchengjisuangaoControl : UserControl
    {
        /// <summary>
        /// The rows of the sheet. GangjiegouhuizongControl keeps this reference, so it is filled in place
        /// and never replaced.
        /// </summary>
        public static ObservableCollection<GangJieGouJiSuan> memberData = new ObservableCollection<GangJieGouJiSuan>();
        /// <summary>计算稿保存的文件路径，显示在窗口标题上</summary>
        public static string saveToDiskPath;

        /// <summary>
        /// Runs once per process, so the first sheet starts with 20 empty rows. Later instances see
        /// whatever the list holds by then.
        /// </summary>
        static GongchengjisuangaoControl()
        {
            for (int i = 1; i <= 20; i++)
            {
                memberData.Add(new GangJieGouJiSuan());
            }
        }

        public GongchengjisuangaoControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                // Fills the type and unit drop-downs with every value of the two enums.
                typeEnum.ItemsSource = Enum.GetValues(typeof(GangType));
                unitEnum.ItemsSource = Enum.GetValues(typeof(GangUnit));
                jisuangaoGrid.ItemsSource = memberData;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 单元格修改后重新计算该行
        /// </summary>
        private void jisuangaoGrid_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            try
            {
                // Takes the row from the grid's focus, not from the event arguments, so it relies
                // on the edited row being the focused one.
                GangJieGouJiSuan row = jisuangaoGrid.GetFocusedRow() as GangJieGouJiSuan;
                if (row != null)
                {
                    GangjiegouSuanliang.jisuan(row);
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
                // Appends five empty rows at the end, whatever row is focused.
                for (int i = 1; i <= 5; i++)
                {
                    memberData.Add(new GangJieGouJiSuan());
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
                int index = memberData.IndexOf(jisuangaoGrid.GetFocusedRow() as GangJieGouJiSuan);
                // IndexOf gives −1 when no row is focused, and that becomes memberData.Count,
                // which appends. With the focused row at index 3, the new row takes index 3 and
                // the focused one moves to 4.
                memberData.Insert(index < 0 ? memberData.Count : index, new GangJieGouJiSuan());
            }
            catch (Exception)
            {
            }
        }

        private void DeleteBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                GangJieGouJiSuan row = jisuangaoGrid.GetFocusedRow() as GangJieGouJiSuan;
                if (row != null)
                {
                    memberData.Remove(row);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存计算稿：在选定的文件中写入全部行
        /// </summary>
        private void save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog sfdFile = new SaveFileDialog();
                sfdFile.InitialDirectory = Config.DesktopDirectory;
                // Pre-fills the dialog with the last saved or opened path, so saving again
                // defaults to that file.
                sfdFile.FileName = saveToDiskPath;
                sfdFile.Filter = "钢结构计算稿(*.gjg)|*.gjg|All files(*.*)|*.*";
                if (sfdFile.ShowDialog() != true)
                {
                    return;
                }
                // Only a true result from SaveToDisk.save updates the remembered path and the
                // title.
                if (SaveToDisk.save(memberData, sfdFile.FileName))
                {
                    saveToDiskPath = sfdFile.FileName;
                    Window.GetWindow(this).Title = "钢结构算量--" + saveToDiskPath;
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
        /// 打开计算稿：读出的行替换表中的行
        /// </summary>
        private void open_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog ofdFile = new OpenFileDialog();
                ofdFile.InitialDirectory = Config.DesktopDirectory;
                ofdFile.Filter = "钢结构计算稿(*.gjg)|*.gjg|All files(*.*)|*.*";
                if (ofdFile.ShowDialog() != true)
                {
                    return;
                }
                // The loaded rows reach memberData through copyInto, and the field is never
                // reassigned, so the reference that GangjiegouhuizongControl keeps stays the same.
                // On false, the path and title stay as they were.
                if (!SaveToDisk.copyInto(SaveToDisk.open(ofdFile.FileName).obj, memberData))
                {
                    MessageBox.Show("打开失败！");
                    return;
                }
                saveToDiskPath = ofdFile.FileName;
                Window.GetWindow(this).Title = "钢结构算量--" + saveToDiskPath;
            }
            catch (Exception)
            {
            }
        }
    }
}
