/*
 * Lets the user filter price information by periodical, region, name and date range, then pages
 * through results fetched from a SOAP web service fifty rows at a time. The region combo boxes
 * cascade. Choosing a periodical either fills the province list from the local SQLite table
 * T_TempRegion or puts one fixed city in the city list. The handlers loadCity and loadCounty then
 * list the child regions of the selected province or city, and each list ends with a blank entry.
 * The search handler copies the filters into fields and requests page 1. The previous-page and
 * next-page handlers reuse those fields, keep pageIndex and the currentPage label in step, and
 * rely on totalPage from the last successful search.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.SQLite;
using System.Windows.Ink;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Windows.Threading;
using System.Collections.Concurrent;
using CostAssistant.ServiceReference;
using CostAssistant;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Windows.Media.Effects;
using DevExpress.Xpf.LayoutControl;
using costassistant.Util;
using DevExpress.Xpf.Editors;
using costassistant.toolbox.shizhengsuanliang;
using NPOI.Util;
using NPOI.HSSF.Util;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;

namespace costassistant.dataManagement.infoPrice
{
    public partial class InfoPriceControl : UserControl
    {
        /// <summary>
        /// These filter fields are filled only by the search handler and are read by both paging
        /// handlers. Paging therefore keeps the filters of the last search even if the inputs are
        /// changed afterwards.
        /// </summary>
        private string periodical = null;

        private string province = null;

        private string city = null;

        private string county = null;

        private string name = null;

        private DateTime? startDate = null;

        private DateTime? endDate = null;

        /// <summary>
        /// Each holds a date as "yyyy-MM-dd" text, or null when its date box is blank, and is
        /// passed to the service in that form.
        /// </summary>
        private string startTime = null;

        private string endTime = null;

        /// <summary>
        /// This is the page number last sent to the service. It is 0 before any search, and every
        /// request increments or decrements it first, so the service is always asked for 1-based
        /// pages. A failed request sets it back to the page shown.
        /// </summary>
        private int pageIndex = 0;

        /// <summary>
        /// The same page size is sent with every request, so page numbers mean the same thing
        /// across the search and the paging handlers.
        /// </summary>
        private int pageSize = 50;

        /// <summary>
        /// This is set only by a successful search and reset to 0 when a search fails. Both paging
        /// handlers compare the page shown with it, so a value of 0 blocks any move to the next
        /// page.
        /// </summary>
        private int totalPage = 0; 

        //构造函数
        public InfoPriceControl()
        {
            InitializeComponent();
            //设置主题
            ThemeManager.SetThemeName(this, "DXStyle");
        }

        //加载产地信息
        private void loadProvince()
        {
            // Top-level regions are the rows with PID = 0.
            try
            {
                //清空此时试用的所有ComboBox的内容,防止多次点击后没有清空而出现叠加现象。
                province_input.Items.Clear();

                //查询所有省份
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand comm = conn.CreateCommand(); //建立一个语句
                SQLiteDataReader reader = null;
                // Only names are read, and DISTINCT folds rows that share a name into a single
                // entry.
                comm.CommandText = "SELECT DISTINCT(Name) from T_TempRegion Where PID = 0";
                reader = comm.ExecuteReader();
                

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var item = new ComboBoxItem();
                        item.Content = reader.GetString(0);
                        province_input.Items.Add(item);
                    }
                }

                // The blank entry goes last so the user can pick it to clear the province filter.
                // The search sends the combo box Text, which is then empty.
                var blankItem = new ComboBoxItem();
                blankItem.Content = "";
                province_input.Items.Add(blankItem);

                reader.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("加载省份失败！");
            }
            finally
            {
                // Running closeConnection in finally releases the shared connection whether the
                // query succeeds or throws.
                SqliteHelp.closeConnection();
            }
        }

        //加载市
        private void loadCity(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //清空此时试用的所有ComboBox的内容,防止多次点击后没有清空而出现叠加现象。
                city_input.Items.Clear();

                //查询该省下的市
                string province_name = ((ComboBoxItem)province_input.SelectedItem).Content.ToString().Trim();
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand comm = conn.CreateCommand(); //建立一个语句
                SQLiteDataReader reader = null;
                // This is a self-join in which T1 is the region with the selected name and T2 is
                // every row whose PID points at T1's ID. For example, a province row with ID 5
                // yields the rows with PID 5. The name is bound as a parameter rather than spliced
                // into the SQL.
                comm.CommandText = "SELECT T2.Name FROM T_TempRegion AS T1, T_TempRegion AS T2 WHERE T2.PID = T1.ID AND T1.Name = @name";
                comm.Parameters.AddWithValue("@name", province_name);
                reader = comm.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var item = new ComboBoxItem();
                        item.Content = reader.GetString(0);
                        city_input.Items.Add(item);
                    }
                }

                var blankItem = new ComboBoxItem();
                blankItem.Content = "";
                city_input.Items.Add(blankItem);

                reader.Close();
            }
            catch (Exception e1) { 
                // Clearing the province list leaves none selected, and an empty city list is right then.
                if (province_input.SelectedItem != null)
                    MessageBox.Show("加载城市失败！");
            }
            finally
            {
                SqliteHelp.closeConnection();
            }

        }

        //加载县
        private void loadCounty(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //清空此时试用的所有ComboBox的内容,防止多次点击后没有清空而出现叠加现象。
                county_input.Items.Clear();

                //直接查询县
                string city_name = ((ComboBoxItem)city_input.SelectedItem).Content.ToString().Trim();
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand comm = conn.CreateCommand(); //建立一个语句
                SQLiteDataReader reader = null;
                // This is the same parent-to-children query as in loadCity, one level down. For
                // the fixed "成都" entry it lists the children of the region named "成都".
                comm.CommandText = "SELECT T2.Name FROM T_TempRegion AS T1, T_TempRegion AS T2 WHERE T2.PID = T1.ID AND T1.Name = @name";
                comm.Parameters.AddWithValue("@name", city_name);
                reader = comm.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var item = new ComboBoxItem();
                        item.Content = reader.GetString(0);
                        county_input.Items.Add(item);
                    }
                }

                var blankItem = new ComboBoxItem();
                blankItem.Content = "";
                county_input.Items.Add(blankItem);

                reader.Close();
            }
            catch (Exception e1) {
                if (city_input.SelectedItem != null)
                    MessageBox.Show("加载区县失败！");
            }
            finally
            {
                SqliteHelp.closeConnection();
            }

        }

        //返回至资料管理
        private void StackPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This swaps the whole page out of the main window's field for a new data-management
            // control, so this instance and its filters are dropped.
            MainWindow.instance.mainField.Children.Clear();
            MainWindow.instance.mainField.Children.Add(new ZiliaoguanliControl());
        }

        //搜索
        private void search_infoPrice_Click(object sender, RoutedEventArgs e)
        {
            TutorialFormBase tform = new TutorialFormBase();
            tform.CreateWaitDialog("正在从服务器查询数据，请稍后...");
            try
            {
                // The filters are captured only here, and the paging handlers read these fields
                // rather than the inputs.
                periodical = periodical_input.Text;
                province = province_input.Text;
                city = city_input.Text;
                county = county_input.Text;
                name = name_input.Text;
                pageIndex = 0;
                // Convert.ToDateTime parses the box text with the current culture, and the value
                // is sent on as "yyyy-MM-dd" text.
                if (!string.IsNullOrWhiteSpace(startDate_input.Text))
                    startTime = Convert.ToDateTime(startDate_input.Text).ToString("yyyy-MM-dd");
                else
                    startTime = null;
                if (!string.IsNullOrWhiteSpace(endDate_input.Text))
                    endTime = Convert.ToDateTime(endDate_input.Text).ToString("yyyy-MM-dd");
                else
                    endTime = null;
                WebServiceSoapClient client = new WebServiceSoapClient();
                // The expression pageIndex+=1 is evaluated as the argument. Since pageIndex was
                // reset to 0 above, the service is asked for page 1, and pageIndex is already 1
                // when the label is set.
                GridDataResultOfPriceInfo result = client.ListByParm(name, periodical, province, city, county, startTime, endTime, pageIndex+=1, pageSize);
                totalPage = result.totalPage;
                // The total label is written only here, so paging leaves the totals of this search
                // in place.
                total.Content = "共 " + result.total + " 条数据，" + result.totalPage + " 页，当前第";
                currentPage.Content = pageIndex;
                priceInfoList.ItemsSource = result.items;
            }
            catch (Exception e1)
            {
                // Every failure in this block, including a date that cannot be parsed, shows this
                // network message. The filters may already be the new ones, so paging stays off
                // until a search goes through.
                totalPage = 0;
                currentPage.Content = pageIndex = 0;
                MessageBox.Show("查询失败，可能由于网络原因造成请求超时！");
            }
            finally { tform.DoClose(); }
            
        }

        //期刊选择，有四川省和成都市
        private void periodical_input_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string periodical_name = ((ComboBoxItem)periodical_input.SelectedItem).Content.ToString().Trim();

            // All three region lists are emptied before any refill, so entries from the previous
            // periodical never remain. Any periodical other than the two handled below leaves all
            // three lists empty.
            province_input.Items.Clear();
            city_input.Items.Clear();
            county_input.Items.Clear();

            if (periodical_name.Equals("四川省"))
            {
                province_input.IsEnabled = true;
                loadProvince();
            }
            else if (periodical_name.Equals("成都市"))
            {
                // For this periodical the province list stays empty and disabled. The city list
                // gets one fixed entry plus the blank one, so counties are loaded from the region
                // named "成都".
                province_input.IsEnabled = false;

                var chengduItem = new ComboBoxItem();
                chengduItem.Content = "成都";
                city_input.Items.Add(chengduItem);

                var blankItem = new ComboBoxItem();
                blankItem.Content = "";
                city_input.Items.Add(blankItem);
            }
        }


        //上一页选项，设置鼠标的样式（滑过是下划线、手的标样）
        private void previousPage_MouseEnter(object sender, MouseEventArgs e)
        {
            // The currentPage label holds the int written by the search or paging handlers, and
            // parsing it back gives the page shown. The link is underlined only when an earlier
            // page exists.
            int current_count = int.Parse(currentPage.Content.ToString());
            if (current_count > 1)
            {
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = TextDecorations.Underline;
                tb.Cursor = Cursors.Hand;
            }
        }

        private void previousPage_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            tb.TextDecorations = null;
        }

        private void nextPage_MouseEnter(object sender, MouseEventArgs e)
        {
            // With totalPage at 0 after a failed search, no page number passes this check, so the
            // link is never highlighted.
            int current_count = int.Parse(currentPage.Content.ToString());
            if (current_count < totalPage)
            {
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = TextDecorations.Underline;
                tb.Cursor = Cursors.Hand;
            }
        }

        private void nextPage_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            tb.TextDecorations = null;
        }


        //下一页选项
        private void nextPage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // For example, when page 3 of 5 is shown, 3 < 5 holds and pageIndex goes from 3 to 4
            // inside the call, so page 4 is requested and shown. On the last page, or with
            // totalPage at 0, the click does nothing.
            int current_count = int.Parse(currentPage.Content.ToString());
            if (current_count < totalPage)
            {
                TutorialFormBase tform = new TutorialFormBase();
                tform.CreateWaitDialog("正在从服务器查询数据，请稍后...");
                try
                {
                    WebServiceSoapClient client = new WebServiceSoapClient();
                    // This result is used only for its items. totalPage and the total label keep
                    // the values from the search.
                    GridDataResultOfPriceInfo result = client.ListByParm(name, periodical, province, city, county, startTime, endTime, pageIndex+=1, pageSize);
                    currentPage.Content = pageIndex;
                    priceInfoList.ItemsSource = result.items;
                }
                catch (Exception e1)
                {
                    // The page shown stays, so pageIndex goes back to it.
                    pageIndex = current_count;
                    MessageBox.Show("查询失败，可能由于网络原因造成请求超时！");
                }
                finally { tform.DoClose(); }

            }
        }


        //上一页选项
        private void previousPage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This check mirrors the one in nextPage_MouseUp: on page 1 the click does nothing, so
            // pageIndex is never stepped below 1.
            int current_count = int.Parse(currentPage.Content.ToString());
            if (current_count > 1)
            {
                TutorialFormBase tform = new TutorialFormBase();
                tform.CreateWaitDialog("正在从服务器查询数据，请稍后...");
                try
                {
                    WebServiceSoapClient client = new WebServiceSoapClient();
                    // The expression pageIndex-=1 runs before the call, so from page 2 it becomes
                    // 1 and page 1 is requested.
                    GridDataResultOfPriceInfo result = client.ListByParm(name, periodical, province, city, county, startTime, endTime, pageIndex-=1, pageSize);
                    currentPage.Content = pageIndex;
                    priceInfoList.ItemsSource = result.items;
                }
                catch (Exception e1)
                {
                    pageIndex = current_count;
                    MessageBox.Show("查询失败，可能由于网络原因造成请求超时！");
                }
                finally { tform.DoClose(); }
            }
        }

    }
}
