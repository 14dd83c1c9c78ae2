/*
 * A dialog that imports one worksheet into MainWindow. init opens the workbook and lists its
 * sheets. The user picks a sheet, a first data row, and either a column letter or "无" for each of
 * the seven fields. OK reads the rows with SheetReader.read and passes them to
 * MainWindow.instance.initData along with the side index. init must run before OK, because the
 * workbook is only set there.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using NPOI.SS.UserModel;

namespace ExcelCompare
{
    /// <summary>
    /// ConfigWindow.xaml 的交互逻辑：选择工作表、数据起始行和各字段所在的列，导入到 MainWindow
    /// </summary>
    public partial class ConfigWindow : DXWindow
    {
        private IWorkbook workbook;
        private int index;
        private ComboBox[] columnBoxes;

        public ConfigWindow()
        {
            InitializeComponent();
            DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
            // 字段依次占 A、B、C… 列；“无”表示表中没有该字段
            columnBoxes = new ComboBox[] { No_ComboBox, ProjectName_ComboBox, ProjectLiang_ComboBox, Unit_ComboBox, ProjectContent_ComboBox, ProjectTx_ComboBox, Mark_ComboBox };
            // Each box gets "无" at index 0 and then A to Z at indices 1 to 26.
            for (int i = 0; i < columnBoxes.Length; i++)
            {
                columnBoxes[i].Items.Add("无");
                for (char c = 'A'; c <= 'Z'; c++)
                {
                    columnBoxes[i].Items.Add(c.ToString());
                }
                // The defaults run in order: the first field starts at A and the seventh at G.
                columnBoxes[i].SelectedIndex = i + 1;
            }
        }

        /// <summary>
        /// 打开文件并列出工作表；读不了的文件抛出异常，由调用方显示其消息
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="index">1 导入左边，2 导入右边</param>
        public void init(string fileName, int index)
        {
            this.index = index;
            // An unreadable file throws from here before any sheet is listed.
            workbook = SheetReader.open(fileName);
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                Sheet_ComboBox.Items.Add(workbook.GetSheetName(i));
            }
            Sheet_ComboBox.SelectedIndex = 0;
        }

        private void Ok_Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int firstRow;
                // The row is 1-based for the user and is passed on 0-based, so entering 2 reads
                // from row index 1.
                if (!int.TryParse(FirstRow_TextBox.Text, out firstRow) || firstRow < 1)
                {
                    MessageBox.Show(this, "请输入正确的数据起始行");
                    return;
                }
                int[] columns = new int[columnBoxes.Length];
                for (int i = 0; i < columnBoxes.Length; i++)
                {
                    // With "无" at index 0, choosing "C" (index 3) gives column 2, and choosing "无"
                    // gives -1.
                    columns[i] = columnBoxes[i].SelectedIndex - 1;
                }
                List<ProjectItem> list = SheetReader.read(workbook.GetSheetAt(Sheet_ComboBox.SelectedIndex), firstRow - 1, columns);
                MainWindow.instance.initData(list, index);
                Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a read error, shows its message and leaves the dialog
                // open so the settings can be changed.
                MessageBox.Show(this, ex.Message);
            }
        }
    }
}
