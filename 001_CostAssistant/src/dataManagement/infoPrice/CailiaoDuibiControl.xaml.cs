/*
 * Provides a WPF control for querying material price records from a SOAP web service, filtered by
 * period, province, city, county, name and a date range, with paged results shown in
 * priceInfoList. The region combo boxes are filled from the local SQLite table T_TempRegion, and
 * each level lists the children of the name picked one level up. A search stores the filters in
 * fields and fetches page 1. The previous and next handlers reuse those stored filters and the
 * pageIndex field, with the currentPage label as the shown page and totalPage as the upper bound.
 * memberData holds the rows on screen, and the Excel export writes those rows into a copy of a
 * template workbook.
 */
using costassistant.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ServiceReference = CostAssistant.ServiceReference;

namespace costassistant.dataManagement.infoPrice
{
    /// <summary>
    /// CailiaoDuibiControl.xaml 的交互逻辑
    /// </summary>
    public partial class CailiaoDuibiControl : UserControl
    {
        /// <summary>
        /// These fields hold the filter values captured by the last search, and paging sends them
        /// again, so edits to the inputs after a search have no effect until the next search.
        /// </summary>
        private String periodical = null;
        private String province = null;
        private String city = null;
        private String county = null;
        private String name = null;
        private DateTime? startDate = null;
        private DateTime? endDate = null;
        /// <summary>
        /// startTime and endTime hold the date inputs formatted as yyyy-MM-dd, or null when an
        /// input is blank.
        /// </summary>
        private String startTime = null;
        private String endTime = null;
        /// <summary>
        /// pageIndex is the 1-based page last requested from the service, and 0 means no page has
        /// been loaded. A search sets it to 1, next page adds one and previous page subtracts one.
        /// </summary>
        private int pageIndex = 0;
        /// <summary>
        /// The number of rows requested per page, passed as the last argument of every ListByParm
        /// call.
        /// </summary>
        private int pageSize = 50;
        /// <summary>
        /// The page count reported by the last successful search. It is reset to 0 after a failed
        /// search, so the next-page handlers then see no further page.
        /// </summary>
        private int totalPage = 0;
        /// <summary>
        /// The rows currently shown in priceInfoList, which is also the collection the export reads
        /// from.
        /// </summary>
        private ObservableCollection<ServiceReference.PriceInfo> memberData = new ObservableCollection<ServiceReference.PriceInfo>();
        public CailiaoDuibiControl()
        {
            // Any exception during setup is swallowed, which leaves the control as far as setup
            // got.
            try
            {
                InitializeComponent();
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
                // Fills the province list at startup; loadProvince shows its own message if this
                // fails.
                this.loadProvince();
            }
            catch (Exception)
            {
            }
        }
        private void StackPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Replaces the whole main area of the shared MainWindow with a
                // ZiliaoguanliControl, which discards this control together with its loaded
                // results.
                MainWindow.instance.mainField.Children.Clear();
                MainWindow.instance.mainField.Children.Add(new ZiliaoguanliControl());
            }
            catch (Exception)
            {
            }
        }

        /**
         * 加载省份
         */
        private void loadProvince()
        {
            try
            {
                province_input.Items.Clear();
                // SqliteHelp hands out the connection, and the finally block closes it through
                // SqliteHelp.closeConnection whether the query succeeds or fails.
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand cmd = conn.CreateCommand();
                SQLiteDataReader reader = null;    //  执行查询语句，得到SQLiteDataReader对象
                // Rows with PID = 0 are the top-level regions, and DISTINCT keeps a name that
                // appears more than once from being listed twice.
                cmd.CommandText = "SELECT DISTINCT(Name) from T_TempRegion Where PID = 0";
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())      //  循环读取
                    {
                        ComboBoxItem cbi = new ComboBoxItem();
                        cbi.Content = reader.GetString(0);
                        province_input.Items.Add(cbi);
                    }
                }
                // A blank entry is added after the names so the user can clear the choice. Its
                // Text is then an empty string, which the search passes on as the province filter.
                ComboBoxItem item = new ComboBoxItem();
                item.Content = "";
                province_input.Items.Add(item);
                reader.Close();      //  关闭datareader
            }
            catch (Exception)
            {
                MessageBox.Show("加载省份失败！");
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        /**
         * 加载城市
         */
        private void loadCity(object sender, SelectionChangedEventArgs e)
        {
            // Lists the cities under the selected province.
            try
            {
                city_input.Items.Clear();
                // If this runs while nothing is selected, as after the province list is cleared,
                // reading Content on a null item throws, and the catch below stays silent because
                // no province is selected.
                String provinceName = ((ComboBoxItem)province_input.SelectedItem).Content.ToString().Trim();
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand cmd = conn.CreateCommand();
                SQLiteDataReader reader = null;    //  执行查询语句，得到SQLiteDataReader对象
                // This self-join on T_TempRegion treats T1 as the row with the chosen name and T2
                // as its children, whose PID equals T1.ID. If several rows share that name, the
                // children of all of them are listed.
                cmd.CommandText = "SELECT T2.Name FROM T_TempRegion AS T1, T_TempRegion AS T2 WHERE T2.PID = T1.ID AND T1.Name = @name";
                cmd.Parameters.AddWithValue("@name", provinceName);
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())      //  循环读取
                    {
                        ComboBoxItem cbi = new ComboBoxItem();
                        cbi.Content = reader.GetString(0);
                        city_input.Items.Add(cbi);
                    }
                }
                // As with provinces, a trailing blank entry lets the user clear the city filter.
                ComboBoxItem item = new ComboBoxItem();
                item.Content = "";
                city_input.Items.Add(item);
                reader.Close();      //  关闭datareader
            }
            catch (Exception)
            {
                // Only a real lookup failure is reported; an exception caused by an empty
                // selection is ignored.
                if (province_input.SelectedItem != null)
                {
                    MessageBox.Show("加载城市失败！");
                }
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        /**
         * 加载区县
         */
        private void loadCounty(object sender, SelectionChangedEventArgs e)
        {
            // Works like loadCity one level down: the children of the chosen city in the same
            // table become the counties.
            try
            {
                county_input.Items.Clear();
                // This throws when the city selection is empty, and the catch then stays silent
                // because city_input has no selected item.
                String cityName = ((ComboBoxItem)city_input.SelectedItem).Content.ToString().Trim();
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand cmd = conn.CreateCommand();
                SQLiteDataReader reader = null;    //  执行查询语句，得到SQLiteDataReader对象
                cmd.CommandText = "SELECT T2.Name FROM T_TempRegion AS T1, T_TempRegion AS T2 WHERE T2.PID = T1.ID AND T1.Name = @name";
                cmd.Parameters.AddWithValue("@name", cityName);
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())      //  循环读取
                    {
                        ComboBoxItem cbi = new ComboBoxItem();
                        cbi.Content = reader.GetString(0);
                        county_input.Items.Add(cbi);
                    }
                }
                ComboBoxItem item = new ComboBoxItem();
                item.Content = "";
                county_input.Items.Add(item);
                reader.Close();      //  关闭datareader
            }
            catch (Exception)
            {
                if (city_input.SelectedItem != null)
                {
                    MessageBox.Show("加载区县失败！");
                }
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        /**
         * 单击查询按钮
         */
        private void search_duibi_Click(object sender, RoutedEventArgs e)
        {
            // The wait dialog is shown before the service call, which is synchronous and blocks
            // here until the reply arrives.
            TutorialFormBase waitDialog = new TutorialFormBase();
            waitDialog.CreateWaitDialog("正在从服务器查询数据，请稍后...");
            try
            {
                // Rows are removed one at a time from index 0, so the same collection instance
                // stays in place. The count is read once beforehand because it shrinks as rows are
                // removed.
                int count = this.memberData.Count;
                for (int i = 0; i < count; i++)
                {
                    this.memberData.RemoveAt(0);
                }
                // The Text values of the inputs are copied into fields here, and later paging
                // requests reuse them.
                this.periodical = this.periodical_input.Text;
                this.province = this.province_input.Text;
                this.city = this.city_input.Text;
                this.county = this.county_input.Text;
                this.name = this.name_input.Text;
                // pageIndex is reset to 0 so that the increment inside the ListByParm call below
                // requests page 1 and leaves pageIndex at 1.
                this.pageIndex = 0;
                if (!String.IsNullOrWhiteSpace(this.startDate_input.Text))
                {
                    // Convert.ToDateTime parses the text with the current culture. Text it cannot
                    // parse throws and ends in the failure message below.
                    this.startTime = Convert.ToDateTime(this.startDate_input.Text).ToString("yyyy-MM-dd");
                }
                else
                {
                    this.startTime = null;
                }
                if (!String.IsNullOrWhiteSpace(this.endDate_input.Text))
                {
                    this.endTime = Convert.ToDateTime(this.endDate_input.Text).ToString("yyyy-MM-dd");
                }
                else
                {
                    this.endTime = null;
                }
                // A new SOAP client is created for each request.
                ServiceReference.WebServiceSoapClient client = new ServiceReference.WebServiceSoapClient();

                // The assignment inside the argument list runs before the call, so the service
                // receives page 1 here.
                ServiceReference.GridDataResultOfPriceInfo result = client.ListByParm(this.name, this.periodical, this.province, this.city, this.county, this.startTime, this.endTime, pageIndex = pageIndex + 1, this.pageSize);
                // totalPage bounds the next-page handlers.
                totalPage = result.totalPage;
                // The summary text ends with 当前第, and the currentPage label set next supplies the
                // page number after it.
                this.total.Content = "共 " + result.total + " 条数据，" + result.totalPage + " 页，当前第";
                // The label holds the int value of pageIndex, and the paging and hover handlers
                // read the page back by parsing this content.
                this.currentPage.Content = pageIndex;

                // Rows are added to the existing memberData, so the list bound to that collection
                // shows the new page.
                foreach (ServiceReference.PriceInfo p in result.items)
                {
                    this.memberData.Add(p);
                }

                this.priceInfoList.ItemsSource = this.memberData;

            }
            catch (Exception)
            {
                waitDialog.DoClose();
                // The filters may already be the new ones, so paging stays off until a search
                // goes through.
                this.totalPage = 0;
                this.currentPage.Content = this.pageIndex = 0;
                // Any failure in the try block, from date parsing to the service call, ends in
                // this same timeout message.
                MessageBox.Show("查询失败，可能由于网络原因造成请求超时！");
            }
            finally
            {
                // This runs in every case, so the dialog is also closed after a successful search.
                waitDialog.DoClose();
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void exportExcel_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                // Adding the tick count to the name gives each temporary copy a distinct name, so
                // repeated exports do not collide.
                String newTempPath = Config.ExcelTempFilePath + "\\结算材料对比查询模板" + DateTime.Now.Ticks + ".xls";
                // The template is only read. The filled workbook is written to the temporary path
                // instead.
                String selectedTemplatePath = Config.ExcelTemplatePath + "\\结算材料对比查询模板.xls";
                FileStream fileStream = null;
                // When there are no rows, the method stops here before any file is touched.
                if (this.memberData.Count == 0)
                {
                    MessageBox.Show("没有数据可导出!");
                    return;
                }
                if (!String.IsNullOrEmpty(selectedTemplatePath))
                {
                    //从模板生成报表                        
                    IWorkbook workBook = null;
                    String fileExtension = Path.GetExtension(selectedTemplatePath);
                    fileStream = new FileStream(selectedTemplatePath, FileMode.Open, FileAccess.Read);
                    // The file extension picks the NPOI workbook type: HSSFWorkbook for .xls and
                    // XSSFWorkbook otherwise. With the fixed template name, the .xls branch is the
                    // one taken.
                    if (fileExtension.Equals(".xls"))
                    {
                        workBook = new HSSFWorkbook(fileStream); //xls方式              
                    }
                    else
                    {
                        workBook = new XSSFWorkbook(fileStream); //xlsx方式 
                    }
                    // The template stream is closed once the workbook is in memory, and all
                    // changes below affect only that in-memory copy.
                    fileStream.Close();
                    //获取数据表
                    ISheet sheet = workBook.GetSheet("sheet1");
                    // A single style, created once here, is shared by every data cell in every
                    // row.
                    ICellStyle dataStyle = workBook.CreateCellStyle();
                    //添加数据样式
                    for (int i = 0; i < this.memberData.Count; i++)
                    {
                        // Data starts at row index 2, the third row, which leaves the first two
                        // template rows untouched; item i goes to row i + 2.
                        int startRow = 2;
                        IRow dataRow = sheet.CreateRow(i + startRow);
                        ICell cell1 = dataRow.CreateCell(0);
                        ICell cell2 = dataRow.CreateCell(1);
                        ICell cell3 = dataRow.CreateCell(2);
                        ICell cell4 = dataRow.CreateCell(3);
                        ICell cell5 = dataRow.CreateCell(4);
                        ICell cell6 = dataRow.CreateCell(5);
                        ICell cell7 = dataRow.CreateCell(6);
                        ICell cell8 = dataRow.CreateCell(7);
                        // Column 0 holds a 1-based running number rather than a field of the
                        // record; for example, the fifth data row gets 5.
                        cell1.SetCellValue(i + 1);
                        // A new cell has the workbook's shared default style. The data cells get
                        // their own style first, so the borders below leave other cells alone.
                        foreach (ICell cell in dataRow.Cells)
                        {
                            cell.CellStyle = dataStyle;
                        }
                        // Every data cell points to dataStyle, so these border and alignment
                        // settings all apply to that one shared style. Setting them again for each
                        // cell only repeats the same values.
                        cell1.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell1.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell1.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        // Columns 1 to 7 take Name, Price, Unit, PriceList, Periodical, Province
                        // and City, in that order.
                        cell2.SetCellValue(this.memberData[i].Name);
                        cell3.SetCellValue(this.memberData[i].Price);
                        cell4.SetCellValue(this.memberData[i].Unit);
                        cell5.SetCellValue(this.memberData[i].PriceList);
                        cell6.SetCellValue(this.memberData[i].Periodical);
                        cell7.SetCellValue(this.memberData[i].Province);
                        cell8.SetCellValue(this.memberData[i].City);
                        cell2.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell2.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell2.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        cell3.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell3.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell3.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        cell4.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell4.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell4.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        cell5.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell5.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell5.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        cell6.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell6.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell6.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        cell7.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell7.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell7.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        cell8.CellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                        cell8.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        cell8.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;


                    }
                    // The fresh tick-based name means OpenOrCreate creates a new file here.
                    using (FileStream fs = new FileStream(newTempPath, FileMode.OpenOrCreate))
                    {
                        workBook.Write(fs);
                        fs.Flush();
                        fs.Close();
                    }
                    /*
                       保存模板
                       */
                    var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                    // The save dialog opens in the configured desktop folder and lists .xls files
                    // first.
                    saveFileDialog.InitialDirectory = Config.DesktopDirectory;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = " excel files(*.xls)|*.xls|All files(*.*)|*.*";
                    if (saveFileDialog.ShowDialog() == true)
                    {
                        String saveExcelPath = saveFileDialog.FileName.ToString();
                        // The finished workbook is copied over any existing file at the chosen
                        // path, and the temporary copy is deleted afterwards.
                        File.Copy(newTempPath, saveExcelPath, true);
                        MessageBox.Show("导出成功！");
                        File.Delete(newTempPath);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, from reading the template to copying the file, is reported with
                // this one message.
                System.Windows.MessageBox.Show("导出失败！");
            }
        }

        /**
         * 当选择期数的时候
         */
        private void periodical_input_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The chosen period decides which region lists apply, and every change first clears
            // all three lists.
            string periodicalContent = ((ComboBoxItem)periodical_input.SelectedItem).Content.ToString().Trim();
            this.province_input.Items.Clear();
            this.city_input.Items.Clear();
            this.county_input.Items.Clear();
            // 四川省 re-enables the province list and refills it from the database. For any other
            // value not handled below, all three lists stay empty.
            if (periodicalContent.Equals("四川省"))
            {
                this.province_input.IsEnabled = true;
                this.loadProvince();
            }
            else if(periodicalContent.Equals("成都市"))
            {
                // 成都市 fixes the region: the province list is disabled, the city list offers only
                // 成都 and a blank entry, and the county list stays cleared here.
                this.province_input.IsEnabled = false;
                ComboBoxItem chengduItem = new ComboBoxItem();
                chengduItem.Content = "成都";
                this.city_input.Items.Add(chengduItem);
                ComboBoxItem blankItem = new ComboBoxItem();
                blankItem.Content = "";
                this.city_input.Items.Add(blankItem);
            }
        }

        /**
         * 当鼠标移入上一页的时候
         */
        private void previousPage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The page on the label decides whether the link is active. If the label does not
                // hold a number, parsing throws and the text is left unchanged.
                int currentPage = int.Parse(this.currentPage.Content.ToString());
                // The text is underlined as a link only when an earlier page exists, that is, when
                // the shown page is 2 or higher.
                if (currentPage > 1)
                {
                    TextBlock tb = (TextBlock)sender;
                    tb.TextDecorations = TextDecorations.Underline;
                    tb.Cursor = Cursors.Hand;
                }
            }
            catch (Exception)
            {
            }
        }

        /**
         * 当鼠标移出上一页的时候
         */
        private void previousPage_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Removes the underline whether or not it was set on entry.
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = null;
            }
            catch (Exception)
            {
            }
        }

        /**
         * 当鼠标移入下一页的时候
         */
        private void nextPage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The text is underlined only while the shown page is below totalPage; with
                // totalPage 3, only pages 1 and 2 qualify.
                int currentPage = int.Parse(this.currentPage.Content.ToString());
                if (currentPage < this.totalPage)
                {
                    TextBlock tb = (TextBlock)sender;
                    tb.TextDecorations = TextDecorations.Underline;
                    tb.Cursor = Cursors.Hand;
                }
            }
            catch (Exception)
            {
            }
        }

        /**
         * 当鼠标移出下一页的时候
         */
        private void nextPage_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = null;
            }
            catch (Exception)
            {
            }
        }

        /**
         * 当鼠标松下一页的时候
         */
        private void nextPage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TutorialFormBase waitDialog = null;
            try
            {
                // The check against totalPage uses the page on the label, not pageIndex.
                int currentPage = int.Parse(this.currentPage.Content.ToString());
                // With totalPage at 0 after a failed search, this condition is never true.
                if (currentPage < this.totalPage)
                {
                    // If the request throws, the catch closes the wait dialog.
                    waitDialog = new TutorialFormBase();
                    waitDialog.CreateWaitDialog("正在从服务器查询数据，请稍后...");
                    ServiceReference.WebServiceSoapClient client = new ServiceReference.WebServiceSoapClient();
                    // pageIndex is advanced before the call, and the call itself passes the
                    // already advanced value. If the service call throws, the catch sets it back
                    // to the page on the label.
                    ServiceReference.GridDataResultOfPriceInfo result = client.ListByParm(this.name, this.periodical, this.province, this.city, this.county, this.startTime, this.endTime, pageIndex = pageIndex + 1, this.pageSize);
                    // The label is updated only after the service has replied successfully.
                    this.currentPage.Content = this.pageIndex;
                    // The page goes into memberData, so export writes the page on screen.
                    this.memberData = new ObservableCollection<ServiceReference.PriceInfo>(result.items);
                    this.priceInfoList.ItemsSource = this.memberData;
                    // The dialog is closed here on success; on failure, the catch closes it.
                    waitDialog.DoClose();
                }
            }
            catch (Exception)
            {
                // Without a dialog nothing was requested: the label held no page yet.
                if (waitDialog != null)
                {
                    waitDialog.DoClose();
                    // For example, with 2 on the label, a failed request for page 3 leaves
                    // pageIndex at 2 again.
                    this.pageIndex = int.Parse(this.currentPage.Content.ToString());
                    MessageBox.Show("查询失败，可能由于网络原因造成请求超时！");
                }
            }
        }

        /**
         * 当鼠标松上一页的时候
         */
        private void previousPage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TutorialFormBase waitDialog = null;
            try
            {
                // This mirrors the next-page handler: nothing is requested unless the label shows
                // page 2 or higher.
                int currentPage = int.Parse(this.currentPage.Content.ToString());
                if (currentPage > 1)
                {
                    waitDialog = new TutorialFormBase();
                    waitDialog.CreateWaitDialog("正在从服务器查询数据，请稍后...");
                    ServiceReference.WebServiceSoapClient client = new ServiceReference.WebServiceSoapClient();
                    // pageIndex is decreased before the call, and the service receives the
                    // decreased value, so from page 3 it asks for page 2.
                    ServiceReference.GridDataResultOfPriceInfo result = client.ListByParm(this.name, this.periodical, this.province, this.city, this.county, this.startTime, this.endTime, pageIndex = pageIndex - 1, this.pageSize);
                    this.currentPage.Content = this.pageIndex;
                    // As with the next page, memberData is replaced by the fetched rows, and the
                    // list is bound to the new collection.
                    this.memberData = new ObservableCollection<ServiceReference.PriceInfo>(result.items);
                    this.priceInfoList.ItemsSource = this.memberData;
                    waitDialog.DoClose();
                }
            }
            catch (Exception)
            {
                // A null dialog means the exception came from parsing the label before any request
                // was made, so no message is shown.
                if (waitDialog != null)
                {
                    waitDialog.DoClose();
                    // Restores pageIndex from the label after a failed request, which undoes the
                    // decrement.
                    this.pageIndex = int.Parse(this.currentPage.Content.ToString());
                    MessageBox.Show("查询失败，可能由于网络原因造成请求超时！");
                }
            }
        }

        /**
         * 当鼠标移入Textblock
         */
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // This general hover handler underlines any TextBlock, without the page check that
                // the paging links use.
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = TextDecorations.Underline;
            }
            catch (Exception)
            {
            }
        }

        /**
         * 当鼠标移出textblock
         */
        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock tb = (TextBlock)sender;
                // Clears the underline set on entry.
                tb.TextDecorations = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
