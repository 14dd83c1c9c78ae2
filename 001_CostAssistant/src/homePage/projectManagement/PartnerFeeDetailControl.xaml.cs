/*
 * Lists the logged-in user's partner fees for one commit year in a DevExpress grid, totals them in
 * a label and exports them to Excel. memberData is the collection bound to partnerFeeDetailGrid:
 * InitializeData empties and refills it from SQLite, and caculateHeji sums its rows into the heji
 * label. The year combo box drives both: loadYear picks the current year at start, and each later
 * change reloads and re-sums. The export writes the year, the heji text and the rows into a copy
 * of an .xls template and lets the user save it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using costassistant.model;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Grid;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.IO;
using System.Data;
using Microsoft.Win32;

namespace costassistant.homePage.projectManagement
{
    /// <summary>
    /// PartnerFeeDetailControl.xaml 的交互逻辑
    /// </summary>
    public partial class PartnerFeeDetailControl : DXRibbonWindow
    {
        /// <summary>
        /// Emptied in place rather than replaced, so the grid keeps the same instance; caculateHeji
        /// and the export both read it.
        /// </summary>
        private ObservableCollection<PartnerFeeDetailRecord> memberData = new ObservableCollection<PartnerFeeDetailRecord>();        
        /// <summary>
        /// Order matters: loadYear selects a year before InitializeData reads SelectedItem, and
        /// caculateHeji must run after the rows are loaded. Any exception here is shown in a
        /// message box.
        /// </summary>
        public PartnerFeeDetailControl()
        {
            try
            {
                this.InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                this.loadYear();
                this.InitializeData();
                this.caculateHeji();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Reloads memberData for the selected year: a blank year lists every year, any other value
        /// only rows whose CommitDate starts with it. Rows come from a four-table join limited to
        /// the logged-in user and to project and mapping rows whose IsDel is '否', ordered by
        /// CommitDate.
        /// </summary>
        private void InitializeData()
        {
            try
            {
                int cnt = memberData.Count;
                for (int i = 0; i < cnt; i++)
                {
                    memberData.RemoveAt(0); //remove items starting at index 0.  As these are removed the list gets smaller, but everything shifts up, thus removing everything by the end
                }

                SQLiteConnection Connection = Util.SqliteHelp.getConnection();
                try
                {
                    SQLiteCommand command = Connection.CreateCommand();
                    SQLiteDataReader reader = null;
                    string sql;

                    // SelectedItem is cast without a check; with no selection the cast yields
                    // null, Content throws, and the catch below shows the error.
                    ComboBoxItem item = (ComboBoxItem)yearSelection_input.SelectedItem;
                    string value = item.Content.ToString();
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        // unpayment is worked out by SQLite as Cost - Payment; cost 100 and
                        // payment 30 give 70.
                        sql = "SELECT T_Project.Name, T_ProjectUser.Name, T_InfoType.Name, cost, CommitDate, Mark, Consigner, T_ProjectUserMapping.Payment, T_ProjectUserMapping.Cost - T_ProjectUserMapping.Payment as unpayment from T_Project, T_ProjectUserMapping, T_InfoType, T_ProjectUser where T_Project.ID = T_ProjectUserMapping.Project and T_Project.DataType = T_InfoType.ID and T_Project.IsDel = '否' and T_ProjectUserMapping.IsDel = '否' and T_ProjectUserMapping.ProjectUser = T_ProjectUser.ID and T_Project.UserId = @userId and T_InfoType.UserId = @userId and T_ProjectUserMapping.UserId = @userId and T_ProjectUser.UserId = @userId ORDER BY CommitDate ASC";
                    }
                    else
                    {
                        sql = "SELECT T_Project.Name, T_ProjectUser.Name, T_InfoType.Name, cost, CommitDate, Mark, Consigner, T_ProjectUserMapping.Payment, T_ProjectUserMapping.Cost - T_ProjectUserMapping.Payment as unpayment from T_Project, T_ProjectUserMapping, T_InfoType, T_ProjectUser where T_Project.ID = T_ProjectUserMapping.Project and T_Project.DataType = T_InfoType.ID and T_Project.IsDel = '否' and T_ProjectUserMapping.IsDel = '否' and T_ProjectUserMapping.ProjectUser = T_ProjectUser.ID and T_Project.UserId = @userId and T_InfoType.UserId = @userId and T_ProjectUserMapping.UserId = @userId and T_ProjectUser.UserId = @userId and T_Project.CommitDate LIKE @commitYear ORDER BY CommitDate ASC";
                        // int.Parse turns "2024" into 2024 and "%" makes "2024%", so LIKE matches
                        // CommitDate text that begins with 2024; text that isn't a number throws
                        // FormatException, which the catch shows.
                        command.Parameters.AddWithValue("@commitYear", int.Parse(value) + "%");
                    }
                    command.CommandText = sql;
                    // The one @userId value serves the filters on all four tables.
                    command.Parameters.AddWithValue("@userId", MainWindow.LoginUser.ID);
                    reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Each Get call follows the SELECT order, jumping from Mark at index 5
                            // to Payment at 7; a NULL in a read column throws and ends the load
                            // with the rows added so far.
                            memberData.Add(new PartnerFeeDetailRecord
                            {
                                projectName = reader.GetString(0),
                                projectPartner = reader.GetString(1),
                                dataType = reader.GetString(2),
                                cost = reader.GetDouble(3),
                                commitDate = reader.GetString(4),
                                mark = reader.GetString(5),
                                payment = reader.GetDouble(7),
                                unpayment = reader.GetDouble(8)
                            });
                        }
                    }
                    // From the second load on, the grid already has this collection as its
                    // ItemsSource; assigning it again keeps the same instance.
                    this.partnerFeeDetailGrid.ItemsSource = memberData;
                    Connection.Close();

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                finally
                {
                    Util.SqliteHelp.closeConnection();
                }
            }
            catch (Exception err)
            {
            }
        }
        /// <summary>
        /// Sums cost, payment and unpayment over memberData into the heji label; with no rows all
        /// three stay 0. Rows (100, 30, 70) and (50, 50, 0) give 150, 80 and 70. The export copies
        /// this label text into the sheet.
        /// </summary>
        private void caculateHeji()
        {
            try
            {
                double? total = 0;
                double? totalPayment = 0;
                double? totalUnpayment = 0;
                foreach (var i in memberData)
                {
                    total = total + i.cost;
                    totalPayment = totalPayment + i.payment;
                    totalUnpayment = totalUnpayment + i.unpayment;
                }
                heji.Content = "合计：累计提成 = " + total + "；  已付款 = " + totalPayment + "；  未付款 = " + totalUnpayment;
            }
            catch (Exception err)
            {

            }
        }
        /// <summary>
        /// Fills a copy of the template with the year, the heji text and one row per record, writes
        /// it to a time-stamped temporary file, then copies that file to the place picked in the
        /// save dialog. Any exception, a missing template or sheet included, shows only the failure
        /// message.
        /// </summary>
        private void exportExce_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                // DateTime.Now.Ticks gives each export its own temporary file name.
                string filePath = Util.Config.ExcelTempFilePath + "\\合伙人费用明细表模板" + DateTime.Now.Ticks + ".xls";
                string tempPath = Util.Config.ExcelTemplatePath + "\\合伙人费用明细表模板.xls";
                FileStream fs = null;
                // Checked before the template is opened, so an empty list never touches the file
                // system.
                if (memberData.Count == 0)
                {
                    System.Windows.MessageBox.Show("没有数据可导出");
                    return;
                }
                if (!String.IsNullOrEmpty(tempPath))
                {
                    IWorkbook wk = null;
                    string extension = System.IO.Path.GetExtension(tempPath);
                    // The template stream is closed once the workbook has read it. The template
                    // needs a sheet named "sheet1" with rows 1 and 2 already present, or GetRow
                    // returns null and the export reports failure.
                    fs = new FileStream(tempPath, FileMode.Open, FileAccess.Read);
                    // HSSF reads the binary .xls format and XSSF the .xlsx format; with the fixed
                    // template name the .xls branch is taken.
                    if (extension.Equals(".xls"))
                    {
                        //把xls文件读入workbook变量，里面就有了xls文件的内容
                        wk = new HSSFWorkbook(fs);
                    }
                    else
                    {
                        wk = new XSSFWorkbook(fs);
                    }
                    fs.Close();
                    ISheet sheet = wk.GetSheet("sheet1");
                    // The year cell gets the selected item's text, the same value InitializeData
                    // used to load the rows.
                    ComboBoxItem item = (ComboBoxItem)yearSelection_input.SelectedItem;
                    string value = item.Content.ToString();
                    // Indexes are zero-based, so the year goes to cell B2 and the totals to A3.
                    var yearCell = sheet.GetRow(1).GetCell(1);
                    yearCell.SetCellValue(value);
                    var hejiCell = sheet.GetRow(2).GetCell(0);
                    hejiCell.SetCellValue(heji.Content.ToString());
                    // The data cells share one style of their own, so their borders and centring
                    // leave the workbook's default style, and the cells that use it, as they are.
                    ICellStyle dataStyle = wk.CreateCellStyle();
                    // Data starts at row index 4, Excel row 5, one row per record: the first
                    // column numbers the rows from 1 and the next eight hold name, partner, type,
                    // cost, payment, unpayment, date and mark.
                    for (int j = 0; j < memberData.Count; j++)
                    {
                        int colIndex = 0;
                        IRow dataRow = sheet.CreateRow(j + 4);

                        //NPOI的索引从0开始

                        ICell cell1 = dataRow.CreateCell(colIndex++);
                        // Every cell holds the same dataStyle object, so the borders and centring
                        // set through cell1 apply to all nine columns; the later assignments write
                        // the same values again.
                        cell1.CellStyle = dataStyle;
                        cell1.SetCellValue(j + 1);
                        //设置单元格样式 颜色 字体等等样式
                        cell1.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        cell1.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                        ICell cell2 = dataRow.CreateCell(colIndex++);
                        cell2.CellStyle = dataStyle;
                        cell2.SetCellValue(System.Convert.ToString(memberData[j].projectName));
                        cell2.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        cell2.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;


                        ICell cell3 = dataRow.CreateCell(colIndex++);
                        cell3.CellStyle = dataStyle;
                        cell3.SetCellValue(System.Convert.ToString(memberData[j].projectPartner));
                        cell3.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;

                        ICell cell4 = dataRow.CreateCell(colIndex++);
                        cell4.CellStyle = dataStyle;
                        cell4.SetCellValue(System.Convert.ToString(memberData[j].dataType));
                        cell4.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;

                        ICell cell5 = dataRow.CreateCell(colIndex++);
                        cell5.CellStyle = dataStyle;
                        // Convert.ToString stores the number as text, so the cell is a string
                        // cell; 2.5 becomes "2.5".
                        cell5.SetCellValue(System.Convert.ToString(memberData[j].cost));
                        cell5.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;

                        ICell cell6 = dataRow.CreateCell(colIndex++);
                        cell6.CellStyle = dataStyle;
                        cell6.SetCellValue(System.Convert.ToString(memberData[j].payment));
                        cell6.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;

                        ICell cell7 = dataRow.CreateCell(colIndex++);
                        cell7.CellStyle = dataStyle;
                        cell7.SetCellValue(System.Convert.ToString(memberData[j].unpayment));
                        cell7.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;

                        ICell cell8 = dataRow.CreateCell(colIndex++);
                        cell8.CellStyle = dataStyle;
                        cell8.SetCellValue(System.Convert.ToString(memberData[j].commitDate));
                        cell8.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;

                        ICell cell9 = dataRow.CreateCell(colIndex++);
                        cell9.CellStyle = dataStyle;
                        cell9.SetCellValue(System.Convert.ToString(memberData[j].mark));
                        cell9.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell9.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell9.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell9.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                    }
                    // The whole workbook is written before the dialog opens; disposing the stream
                    // releases the file for the Copy below.
                    using (FileStream saveStream = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate))
                    {
                        wk.Write(saveStream);
                        saveStream.Flush();
                        saveStream.Close();
                    }

          
                    //save to xls
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.InitialDirectory = Util.Config.DesktopDirectory;
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.Filter = " excel files(*.xls)|*.xls|All files(*.*)|*.*";
                    // ShowDialog returns bool?, so only an explicit true counts; on cancel nothing
                    // is copied.
                    if (saveFileDialog1.ShowDialog() == true)
                    {
                        string FileOutPath = saveFileDialog1.FileName.ToString();
                        // Copy overwrites a file of the same name; the temporary file is deleted
                        // only after the success message is closed.
                        System.IO.File.Copy(filePath, FileOutPath, true);
                        System.Windows.MessageBox.Show("导出成功！");
                        System.IO.File.Delete(filePath);
                    } 

                }
            }
            catch (Exception error)
            {
                System.Windows.MessageBox.Show("导出失败！");
            }
        }
        /// <summary>
        /// Updates the year label, reloads the rows and sums them again, in that order since
        /// caculateHeji reads the reloaded memberData. A null selection makes Content throw, and
        /// the empty catch swallows it.
        /// </summary>
        private void currentYear_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox select = (ComboBox)sender;
                ComboBoxItem value = (ComboBoxItem)select.SelectedItem;
                string content = value.Content.ToString();
                this.currentYear.Content = "当前年份：" + content;
                InitializeData();
                caculateHeji();
            }
            catch (Exception err)
            {

            }
        }
        /// <summary>
        /// Lists the years from 2016 to the current one and selects the current year; a clock
        /// before 2016 selects 2016.
        /// </summary>
        private void loadYear()
        {
            try
            {
                int yearNow = DateTime.Now.Year;
                // The XAML lists 2016 to 2026; the later years up to this one are added here.
                for (int year = 2027; year <= yearNow; year++)
                {
                    yearSelection_input.Items.Add(new ComboBoxItem() { Content = year.ToString() });
                }
                // Each branch selects index yearNow - 2016, so item n holds year 2016 + n; in 2029
                // the loop adds 2027 to 2029 at indexes 11 to 13 and index 13 is selected.
                if (yearNow == 2016)
                {
                    yearSelection_input.SelectedIndex = 0;
                }
                else if (yearNow == 2017)
                    yearSelection_input.SelectedIndex = 1;
                else if (yearNow == 2018)
                    yearSelection_input.SelectedIndex = 2;
               else if (yearNow == 2019)
                    yearSelection_input.SelectedIndex = 3;
                else if (yearNow == 2020)
                    yearSelection_input.SelectedIndex = 4;
                else if (yearNow == 2021)
                    yearSelection_input.SelectedIndex = 5;
                else if (yearNow == 2022)
                    yearSelection_input.SelectedIndex = 6;
                else if (yearNow == 2023)
                    yearSelection_input.SelectedIndex = 7;
                else if (yearNow == 2024)
                    yearSelection_input.SelectedIndex = 8;
                else if (yearNow == 2025)
                    yearSelection_input.SelectedIndex = 9;
                else if (yearNow == 2026)
                    yearSelection_input.SelectedIndex = 10;
                else if (yearNow > 2026)
                    yearSelection_input.SelectedIndex = yearNow - 2016;
                else
                    yearSelection_input.SelectedIndex = 0;

  

                // The label shows yearNow itself, not the selected item's text.
                this.currentYear.Content = "当前年份：" + yearNow;
            }
            catch (Exception err)
            {

            }
        }
    }
}
