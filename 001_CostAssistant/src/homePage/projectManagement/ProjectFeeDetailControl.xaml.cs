/*
 * Lists the logged-in user's project fees for one year in a grid, shows their totals in a label,
 * and exports them to an .xls built from a template. The constructor fills the year combo box
 * before loading, because the load reads that box's selection. Changing the year reloads
 * memberData and recomputes the totals in that order. Export reads the same collection and the
 * totals text, so it writes what is currently shown. The user picks the destination for the
 * exported file.
 */
using costassistant.model;
using costassistant.Util;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.homePage.projectManagement
{
    /// <summary>
    /// ProjectFeeDetailControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProjectFeeDetailControl : DevExpress.Xpf.Ribbon.DXRibbonWindow
    {
        /// <summary>
        /// The one collection behind the grid. InitializeData empties and refills it in place,
        /// caculateHeji sums it, and the export walks it by index.
        /// </summary>
        private ObservableCollection<ProjectFeeDetailRecord> memberData = new ObservableCollection<ProjectFeeDetailRecord>();

        /// <summary>
        /// loadYear must run before InitializeData, because a null SelectedItem would make the load
        /// throw. Selecting the year may already load once through currentYear_Changed; the
        /// explicit call reloads, and the collection is emptied first, so rows are not doubled.
        /// </summary>
        public ProjectFeeDetailControl()
        {
            try
            {
                InitializeComponent();
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
                loadYear();
                InitializeData();
                caculateHeji();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 计算和
        /// </summary>
        private void caculateHeji()
        {
            try
            {
                // These are nullable sums: once a null value is added, that total stays null and
                // prints as empty text. For example, fees 100 and 50, payments 80 and 50, and
                // unpaid 20 and 0 give "费用 = 150；  已回 = 130；  未回 = 20".
                double? feeHeji = 0;
                double? paymentHeji = 0;
                double? unpaymentHeji = 0;
                foreach (ProjectFeeDetailRecord item in memberData)
                {
                    feeHeji += item.feiyong;
                    paymentHeji += item.payment;
                    unpaymentHeji += item.unpayment;
                }
                // The export copies this label text into the sheet, so the totals must be
                // recomputed after each reload.
                heji.Content = "合计：费用 = " + feeHeji + "；  已回 = " + paymentHeji + "；  未回 = " + unpaymentHeji;
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void InitializeData()
        {
            // The connection is taken outside the try, and the finally block releases it through
            // the helper even when the query throws.
            System.Data.SQLite.SQLiteConnection conn = SqliteHelp.getConnection();
            try
            {
                // Removes the first item size times, which empties the collection while raising
                // one removal notification per row. The grid is bound to this same instance, so it
                // stays in step with it.
                int size = memberData.Count;
                for (int i = 0; i < size; i++)
                {
                    memberData.RemoveAt(0);
                }

                System.Data.SQLite.SQLiteCommand cmdSqlite = conn.CreateCommand();
                System.Data.SQLite.SQLiteDataReader rdr = null;
                String sql;
                ComboBoxItem selectedYearItem = (ComboBoxItem)yearSelection_input.SelectedItem;
                string selectedYear = selectedYearItem.Content.ToString();

                // A blank year turns off the year filter, and every undeleted project of the user
                // is listed.
                if (String.IsNullOrWhiteSpace(selectedYear))
                {
                    sql = "select T_Project.Name, Consigner, Unit, T_InfoType.Name, ContractAmount, CommitDate, Text, Mark, Payment, ContractAmount - Payment as unback " +
                           "from T_Project, T_InfoType where T_Project.DataType = T_InfoType.ID and T_Project.IsDel = '否' and T_InfoType.IsDel = '否' and T_Project.UserId = @userId" +
                           " and T_InfoType.UserID = @userId ORDER BY CommitDate ASC";
                }
                else
                {
                    // Text that is not a whole number throws here, and the catch shows the
                    // message.
                    int year = int.Parse(selectedYear);
                    sql = "select T_Project.Name, Consigner, Unit, T_InfoType.Name, ContractAmount, CommitDate, Text, Mark, Payment, ContractAmount - Payment as unback " +
                           "from T_Project, T_InfoType where T_Project.DataType = T_InfoType.ID and T_Project.IsDel = '否' and T_InfoType.IsDel = '否' and T_Project.UserId = @userId" +
                           " and T_InfoType.UserID = @userId and T_Project.CommitDate LIKE @commitYear ORDER BY CommitDate ASC";
                    // LIKE with "2019%" keeps rows whose CommitDate text begins with the year, so
                    // the filter relies on dates being stored year first.
                    cmdSqlite.Parameters.AddWithValue("@commitYear", year + "%");
                }

                // One parameter binds both @userId placeholders. Both the project rows and their
                // info-type rows must belong to the logged-in user.
                cmdSqlite.Parameters.AddWithValue("@userId", MainWindow.LoginUser.ID);
                cmdSqlite.CommandText = sql;
                rdr = cmdSqlite.ExecuteReader();

                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        // Columns are read by position because two of them are called Name.
                        // Positions 0 to 9 follow the SELECT list. Position 9 is computed in SQL
                        // as ContractAmount - Payment, so a contract of 100 with 80 paid gives an
                        // unpaid value of 20.
                        memberData.Add(new ProjectFeeDetailRecord { projectName = rdr.GetString(0), consigner = rdr.GetString(1), chengjiefang = rdr.GetString(2),
                        ziliaoleixing = rdr.GetString(3), feiyong = rdr.GetDouble(4), tijiaoriqi = rdr.GetString(5), ziliaoneirong = rdr.GetString(6), beizhu = rdr.GetString(7),
                        payment = rdr.GetDouble(8), unpayment = rdr.GetDouble(9)});
                    }
                }
                rdr.Close();
                conn.Close();

                // Assigning the same instance again keeps the binding to one collection.
                projectFeeDetailGrid.ItemsSource = memberData;
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportExce_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                // DateTime.Now.Ticks makes each temporary file name distinct, so a new export does
                // not reuse an earlier file.
                String saveFile = Config.ExcelTempFilePath + @"\项目收费明细表模板" + DateTime.Now.Ticks + ".xls";
                String shareRDLibrary = Config.ExcelTemplatePath + @"\项目收费明细表模板.xls";
                FileStream fileStream = null;

                // The check runs before the template is opened, so an empty list reads no files.
                if (memberData.Count == 0)
                {
                    MessageBox.Show("没有数据可导出");
                    return;
                }

                if (!String.IsNullOrEmpty(shareRDLibrary))
                {
                    IWorkbook workbook = null;
                    String fileExt = Path.GetExtension(shareRDLibrary);
                    fileStream = new FileStream(shareRDLibrary, FileMode.Open, FileAccess.Read);

                    // .xls opens as the older binary format (HSSF) and anything else as the XML
                    // format (XSSF). The output is still named .xls.
                    if (fileExt.Equals(".xls"))
                    {
                        workbook = new HSSFWorkbook(fileStream);
                    }
                    else
                    {
                        workbook = new XSSFWorkbook(fileStream);
                    }
                    // The workbook holds the whole template now, so its file is closed here.
                    fileStream.Close();

                    // GetSheet returns null when no sheet has this name. The next access then
                    // throws, and the user sees the export-failed message.
                    ISheet sheet1 = workbook.GetSheet("sheet1");

                    ComboBoxItem selectedYearItem = (ComboBoxItem)yearSelection_input.SelectedItem;
                    string selectedYear = selectedYearItem.Content.ToString();
                    // Indexes are zero-based: the year goes to the cell in the second row and
                    // second column (B2). The template must already contain that row and cell.
                    IRow dateRow = sheet1.GetRow(1);
                    ICell dateRowCell = dateRow.GetCell(1);
                    dateRowCell.SetCellValue(selectedYear);

                    // The totals text goes into A3, the first cell of the third row.
                    IRow caculateRow = sheet1.GetRow(2);
                    ICell caculateRowCell = caculateRow.GetCell(0);
                    caculateRowCell.SetCellValue(heji.Content.ToString());

                    // The data cells share one style of their own, so their borders and centring
                    // leave the workbook's default style, and the cells that use it, as they are.
                    ICellStyle dataStyle = workbook.CreateCellStyle();

                    for (int i = 0; i < memberData.Count; i++)
                    {
                        int cellNum = 0;
                        // Data starts at row index 4, below the template's first four rows. The
                        // first record lands on sheet row 5, the tenth on row 14.
                        IRow row = sheet1.CreateRow(i + 4);
                        ICell cell1 = row.CreateCell(cellNum++);
                        cell1.CellStyle = dataStyle;
                        // The serial number starts at 1 and is written as a number.
                        cell1.SetCellValue(i + 1);
                        cell1.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell1.CellStyle.BorderTop = BorderStyle.Thin;
                        cell1.CellStyle.BorderRight = BorderStyle.Thin;
                        cell1.CellStyle.BorderLeft = BorderStyle.Thin;
                        // The alignment is set through the shared style, so it applies to every
                        // cell using dataStyle, including those that never set it.
                        cell1.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        cell1.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                        // 项目名称
                        ICell cell2 = row.CreateCell(cellNum++);
                        cell2.CellStyle = dataStyle;
                        // Text values go through Convert.ToString.
                        cell2.SetCellValue(Convert.ToString(memberData[i].projectName));
                        cell2.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell2.CellStyle.BorderTop = BorderStyle.Thin;
                        cell2.CellStyle.BorderRight = BorderStyle.Thin;
                        cell2.CellStyle.BorderLeft = BorderStyle.Thin;
                        cell2.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        cell2.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                        // 委托方
                        ICell cell3 = row.CreateCell(cellNum++);
                        cell3.CellStyle = dataStyle;
                        cell3.SetCellValue(Convert.ToString(memberData[i].consigner));
                        cell3.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell3.CellStyle.BorderTop = BorderStyle.Thin;
                        cell3.CellStyle.BorderRight = BorderStyle.Thin;
                        cell3.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 承接方
                        ICell cell4 = row.CreateCell(cellNum++);
                        cell4.CellStyle = dataStyle;
                        cell4.SetCellValue(Convert.ToString(memberData[i].chengjiefang));
                        cell4.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell4.CellStyle.BorderTop = BorderStyle.Thin;
                        cell4.CellStyle.BorderRight = BorderStyle.Thin;
                        cell4.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 资料类型
                        ICell cell5 = row.CreateCell(cellNum++);
                        cell5.CellStyle = dataStyle;
                        cell5.SetCellValue(Convert.ToString(memberData[i].ziliaoleixing));
                        cell5.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell5.CellStyle.BorderTop = BorderStyle.Thin;
                        cell5.CellStyle.BorderRight = BorderStyle.Thin;
                        cell5.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 费用
                        ICell cell6 = row.CreateCell(cellNum++);
                        cell6.CellStyle = dataStyle;
                        // The money values are also converted to strings, so the sheet holds them
                        // as text, not as numbers.
                        cell6.SetCellValue(Convert.ToString(memberData[i].feiyong));
                        cell6.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell6.CellStyle.BorderTop = BorderStyle.Thin;
                        cell6.CellStyle.BorderRight = BorderStyle.Thin;
                        cell6.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 已回
                        ICell cell7 = row.CreateCell(cellNum++);
                        cell7.CellStyle = dataStyle;
                        cell7.SetCellValue(Convert.ToString(memberData[i].payment));
                        cell7.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell7.CellStyle.BorderTop = BorderStyle.Thin;
                        cell7.CellStyle.BorderRight = BorderStyle.Thin;
                        cell7.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 未回
                        ICell cell8 = row.CreateCell(cellNum++);
                        cell8.CellStyle = dataStyle;
                        cell8.SetCellValue(Convert.ToString(memberData[i].unpayment));
                        cell8.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell8.CellStyle.BorderTop = BorderStyle.Thin;
                        cell8.CellStyle.BorderRight = BorderStyle.Thin;
                        cell8.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 提交日期
                        ICell cell9 = row.CreateCell(cellNum++);
                        cell9.CellStyle = dataStyle;
                        cell9.SetCellValue(Convert.ToString(memberData[i].tijiaoriqi));
                        cell9.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell9.CellStyle.BorderTop = BorderStyle.Thin;
                        cell9.CellStyle.BorderRight = BorderStyle.Thin;
                        cell9.CellStyle.BorderLeft = BorderStyle.Thin;

                        // 备注
                        ICell cell10 = row.CreateCell(cellNum++);
                        cell10.CellStyle = dataStyle;
                        cell10.SetCellValue(Convert.ToString(memberData[i].beizhu));
                        cell10.CellStyle.BorderBottom = BorderStyle.Thin;
                        cell10.CellStyle.BorderTop = BorderStyle.Thin;
                        cell10.CellStyle.BorderRight = BorderStyle.Thin;
                        cell10.CellStyle.BorderLeft = BorderStyle.Thin;
                    }

                    // The unique name means this creates a new file. The workbook is written in
                    // full and the stream closed before the copy below reads it.
                    FileStream savefileStream = new FileStream(saveFile, FileMode.OpenOrCreate);
                    workbook.Write(savefileStream);
                    savefileStream.Flush();
                    savefileStream.Close();

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.InitialDirectory = Config.DesktopDirectory;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = " excel files(*.xls)|*.xls|All files(*.*)|*.*";

                    // The temporary file is copied and deleted only when the user confirms a
                    // destination. With overwrite set, an existing file at that path is replaced.
                    if (saveFileDialog.ShowDialog() == true)
                    {
                        String filePath = saveFileDialog.FileName.ToString();
                        File.Copy(saveFile, filePath, true);
                        MessageBox.Show("导出成功！");
                        File.Delete(saveFile);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure shows the same message, including a missing template, a missing
                // sheet, row or cell, and a failed copy.
                MessageBox.Show("导出失败！");
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void search_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 年份改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void currentYear_Changed(object sender, SelectionChangedEventArgs e)
        {
            // The label is updated first, then the data is reloaded, then the totals are
            // recomputed from the new rows. Reversing the last two would sum the previous year's
            // rows.
            try
            {
                ComboBox yearBox = sender as ComboBox;
                ComboBoxItem selectedYearItem = (ComboBoxItem)yearBox.SelectedItem;
                string selectedYear = selectedYearItem.Content.ToString();
                currentYear.Content = "当前年份：" + selectedYear;
                InitializeData();
                caculateHeji();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// 加载年份
        /// </summary>
        private void loadYear()
        {
            try
            {
                // Selects the combo item for today's year, where index = year - 2016 (2019 gives
                // 3), or 2016 for a clock before it. Setting SelectedIndex fires
                // currentYear_Changed, which loads the data.
                int currentYear_number = DateTime.Now.Year;
                // The XAML lists 2016 to 2026; the later years up to this one are added here.
                for (int year = 2027; year <= currentYear_number; year++)
                {
                    // Appending in ascending order keeps the rule index = year - 2016 valid. In
                    // 2028, 2027 is added at index 11 and 2028 at index 12, which equals 2028 -
                    // 2016.
                    yearSelection_input.Items.Add(new ComboBoxItem() { Content = year.ToString() });
                }
                if (currentYear_number == 2016)
                {
                    yearSelection_input.SelectedIndex = 0;
                }
                else if (currentYear_number == 2017)
                    yearSelection_input.SelectedIndex = 1;
                else if (currentYear_number == 2018)
                    yearSelection_input.SelectedIndex = 2;
                else if (currentYear_number == 2019)
                    yearSelection_input.SelectedIndex = 3;
                else if (currentYear_number == 2020)
                    yearSelection_input.SelectedIndex = 4;
                else if (currentYear_number == 2021)
                    yearSelection_input.SelectedIndex = 5;
                else if (currentYear_number == 2022)
                    yearSelection_input.SelectedIndex = 6;
                else if (currentYear_number == 2023)
                    yearSelection_input.SelectedIndex = 7;
                else if (currentYear_number == 2024)
                    yearSelection_input.SelectedIndex = 8;
                else if (currentYear_number == 2025)
                    yearSelection_input.SelectedIndex = 9;
                else if (currentYear_number == 2026)
                    yearSelection_input.SelectedIndex = 10;
                else if (currentYear_number > 2026)
                    yearSelection_input.SelectedIndex = currentYear_number - 2016;
                else
                    yearSelection_input.SelectedIndex = 0;

                // This writes the label directly, so it shows the current year even if selecting
                // it raised no change event.
                currentYear.Content = "当前年份：" + currentYear_number;
            }
            catch (Exception)
            {}
        }
    }
}
