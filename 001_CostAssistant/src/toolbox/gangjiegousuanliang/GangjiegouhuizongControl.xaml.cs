/*
 * Sums steel-structure member rows from the shared GongchengjisuangaoControl.memberData collection
 * into three grouped tables, by name, by type and by size, and exports the visible table into a
 * copy of an Excel template. Each grouping handler shows its own panel and hides the other two. It
 * then walks the member rows and adds each row's heavy and area into a GatherGangjiegou kept in a
 * Hashtable under the group value, and finally binds the results to that panel's grid. Name and
 * type results live in static collections shared by every instance and are emptied on each of
 * those two clicks, while size results go to a fresh collection every time. exportExcel picks its
 * grid from panel visibility and reads the rows back through ItemsSource, so it reports no data
 * until the visible grid has been bound. Grouping errors are swallowed silently, and export errors
 * are shown in a message box.
 */
using costassistant.model;
using costassistant.Util;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Collections;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using System.Windows.Threading;
using System.IO;
using DevExpress.Xpf.Grid.Native;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

namespace costassistant.toolbox.gangjiegousuanliang
{
    /// <summary>
    /// GangjiegouhuizongControl.xaml 的交互逻辑
    /// </summary>
    public partial class GangjiegouhuizongControl : UserControl
    {
        /// <summary>
        /// Static, so shared by every instance. It holds the collection object that
        /// GongchengjisuangaoControl.memberData referred to when this class was first initialized,
        /// and the name and type groupings read their rows from it.
        /// </summary>
        static ObservableCollection<GangJieGouJiSuan> memberData = GongchengjisuangaoControl.memberData;
        /// <summary>
        /// Results of the by-name grouping. Being static, every instance of this control binds and
        /// clears this same collection.
        /// </summary>
        static ObservableCollection<GatherGangjiegou> gatherByName_memberData = new ObservableCollection<GatherGangjiegou>();
        /// <summary>
        /// Results of the by-type grouping, shared the same way. Both the name and type handlers
        /// empty this collection and the by-name one before filling one of them.
        /// </summary>
        static ObservableCollection<GatherGangjiegou> gatherByType_memberData = new ObservableCollection<GatherGangjiegou>();
        /// <summary>
        /// Any failure while building the content or applying the DXStyle theme is caught and
        /// dropped, so construction never throws and shows no message.
        /// </summary>
        public GangjiegouhuizongControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 高亮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gatherComponentByName_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The sender must be a Label. Any other sender throws an InvalidCastException,
                // which is swallowed and leaves the background unchanged.
                Label target = (Label)sender;
                ImageBrush bg = new ImageBrush();
                bg.ImageSource = new BitmapImage(new Uri("img\\btbg_xuanzhong1.png", UriKind.Relative));
                target.Background = bg;
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// 正常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gatherComponentByName_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Puts back the normal background image, with the same Label-only rule as the
                // mouse-enter handler.
                Label target = (Label)sender;
                ImageBrush bg = new ImageBrush();
                bg.ImageSource = new BitmapImage(new Uri("img\\btbg.png", UriKind.Relative));
                target.Background = bg;
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Groups rows by name: it shows only the by-name panel, rebuilds gatherByName_memberData
        /// from the member rows and rebinds the by-name grid. Any exception is swallowed, leaving
        /// whatever had been cleared or added up to that point.
        /// </summary>
        private void gatherComponentByName_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                byNameData_Panel.Visibility = Visibility.Visible;
                byTypeData_Panel.Visibility = Visibility.Hidden;
                bySizeData_Panel.Visibility = Visibility.Hidden;
                // Maps each distinct name to its running GatherGangjiegou. It is rebuilt on every
                // click, so totals never carry over from an earlier click.
                Hashtable ht = new Hashtable();
                // Counts are taken first because RemoveAt(0) shrinks the collection. Removing one
                // item at a time keeps the same bound instance and raises one change notification
                // per item. The by-type results are cleared here too, so after this click only the
                // by-name collection holds rows.
                int byTypeCount = gatherByType_memberData.Count();
                for (int i = 0; i < byTypeCount; i++)
                {
                    gatherByType_memberData.RemoveAt(0);
                }
                int byNameCount = gatherByName_memberData.Count();
                for (int i = 0; i < byNameCount; i++)
                {
                    gatherByName_memberData.RemoveAt(0);
                }
                if (memberData.Count > 0)
                {
                    for (int i = 0; i < memberData.Count; i++)
                    {
                        // Rows with a null, empty or whitespace name are left out of every total.
                        if (string.IsNullOrWhiteSpace(memberData[i].name))
                        {
                            continue;
                        }
                        GatherGangjiegou gangjiegou;
                        // Keys are compared exactly, so names that differ only in case or
                        // surrounding spaces form separate groups. Example: rows (A, heavy 2.5,
                        // area 1), (A, heavy 1.5, area empty) and (B, heavy empty, area 3) give A
                        // = 4 and 1, and B = 0 and 3.
                        if (ht.ContainsKey(memberData[i].name))
                        {
                            gangjiegou = (GatherGangjiegou)ht[memberData[i].name];
                            // An empty heavy or area (其他非钢材构件, or 钢材按重量计 without an
                            // area) counts as 0.
                            gangjiegou.goujianzhongliang = gangjiegou.goujianzhongliang + (memberData[i].heavy ?? 0);
                            gangjiegou.youqi = gangjiegou.youqi + (memberData[i].area ?? 0);
                        }
                        else
                        {
                            gangjiegou = new GatherGangjiegou();
                            // flag carries the group key, and the export writes it to the second
                            // column.
                            gangjiegou.flag = memberData[i].name;
                            gangjiegou.goujianzhongliang = (memberData[i].heavy ?? 0);
                            gangjiegou.youqi = (memberData[i].area ?? 0);
                            ht.Add(memberData[i].name, gangjiegou);
                        }
                    }
                }
                // Hashtable enumeration order is not defined, so groups are not guaranteed to
                // appear in the order they first occur in the member rows.
                foreach (DictionaryEntry de in ht)
                {
                    gatherByName_memberData.Add(((GatherGangjiegou)de.Value));
                }
                // The same static collection is assigned each time, and exportExcel later reads it
                // back through ItemsSource.
                byNameData.ItemsSource = gatherByName_memberData;
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Works like the by-name grouping but is keyed on type. It shows only the by-type panel,
        /// fills gatherByType_memberData and leaves the by-name collection empty.
        /// </summary>
        private void gatherComponentByType_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                byNameData_Panel.Visibility = Visibility.Hidden;
                byTypeData_Panel.Visibility = Visibility.Visible;
                bySizeData_Panel.Visibility = Visibility.Hidden;
                Hashtable ht = new Hashtable();
                int byTypeCount = gatherByType_memberData.Count();
                for (int i = 0; i < byTypeCount; i++)
                {
                    gatherByType_memberData.RemoveAt(0);
                }
                int byNameCount = gatherByName_memberData.Count();
                for (int i = 0; i < byNameCount; i++)
                {
                    gatherByName_memberData.RemoveAt(0);
                }
                if (memberData.Count > 0)
                {
                    for (int i = 0; i < memberData.Count; i++)
                    {
                        // Besides a non-blank type, a row needs a non-blank name to be counted. An
                        // empty heavy or area counts as 0, as in the other groupings.
                        if (memberData[i].type == null || string.IsNullOrWhiteSpace(memberData[i].type.ToString()) || string.IsNullOrWhiteSpace(memberData[i].name))
                        {
                            continue;
                        }
                        GatherGangjiegou gangjiegou;
                        // The Hashtable key is the type value itself, compared with its own
                        // equality, while flag below stores its ToString text.
                        if (ht.ContainsKey(memberData[i].type))
                        {
                            gangjiegou = (GatherGangjiegou)ht[memberData[i].type];
                            gangjiegou.goujianzhongliang = gangjiegou.goujianzhongliang + (memberData[i].heavy ?? 0);
                            gangjiegou.youqi = gangjiegou.youqi + (memberData[i].area ?? 0);
                        }
                        else
                        {
                            gangjiegou = new GatherGangjiegou();
                            gangjiegou.flag = memberData[i].type.ToString();
                            gangjiegou.goujianzhongliang = (memberData[i].heavy ?? 0);
                            gangjiegou.youqi = (memberData[i].area ?? 0);
                            ht.Add(memberData[i].type, gangjiegou);
                        }
                    }
                }
                foreach (DictionaryEntry de in ht)
                {
                    gatherByType_memberData.Add(((GatherGangjiegou)de.Value));
                }
                byTypeData.ItemsSource = gatherByType_memberData;
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Keyed on size, and both size and name must be non-blank. Unlike the other two groupings,
        /// it reads GongchengjisuangaoControl.memberData afresh into a local that hides the static
        /// field, and it fills a new collection on every click. No clearing is needed, and the
        /// by-name and by-type results are left untouched.
        /// </summary>
        private void gatherComponentBySize_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                byNameData_Panel.Visibility = Visibility.Hidden;
                byTypeData_Panel.Visibility = Visibility.Hidden;
                bySizeData_Panel.Visibility = Visibility.Visible;
                ObservableCollection<GangJieGouJiSuan> memberData = GongchengjisuangaoControl.memberData;
                ObservableCollection<GatherGangjiegou> gatherBySize_memberData = new ObservableCollection<GatherGangjiegou>();
                Hashtable ht = new Hashtable();
                if (memberData.Count > 0)
                {
                    for (int i = 0; i < memberData.Count; i++)
                    {
                        if (string.IsNullOrWhiteSpace(memberData[i].size) || string.IsNullOrWhiteSpace(memberData[i].name))
                        {
                            continue;
                        }
                        GatherGangjiegou gangjiegou;
                        // Size strings are compared exactly, so the same size written with
                        // different spacing or case is grouped separately.
                        if (ht.ContainsKey(memberData[i].size))
                        {
                            gangjiegou = (GatherGangjiegou)ht[memberData[i].size];
                            gangjiegou.goujianzhongliang = gangjiegou.goujianzhongliang + (memberData[i].heavy ?? 0);
                            gangjiegou.youqi = gangjiegou.youqi + (memberData[i].area ?? 0);
                        }
                        else
                        {
                            gangjiegou = new GatherGangjiegou();
                            gangjiegou.flag = memberData[i].size;
                            gangjiegou.goujianzhongliang = (memberData[i].heavy ?? 0);
                            gangjiegou.youqi = (memberData[i].area ?? 0);
                            ht.Add(memberData[i].size, gangjiegou);
                        }
                    }
                }
                foreach (DictionaryEntry de in ht)
                {
                    gatherBySize_memberData.Add(((GatherGangjiegou)de.Value));
                }
                // The grid gets a new collection on each click, and exportExcel reads it back from
                // ItemsSource.
                bySizeData.ItemsSource = gatherBySize_memberData;
            }
            catch (Exception ex)
            {

            }

        }



        /// <summary>
        /// Writes the rows of whichever grouping panel is visible into a copy of the matching .xls
        /// template and saves that under a temporary name. It then copies the file to the path the
        /// user picks. Visibility is checked in the order name, size, type. Any exception ends the
        /// export with a 导出失败 message that includes the exception text.
        /// </summary>
        private void exportExcel()
        {
            ObservableCollection<GatherGangjiegou> data = new ObservableCollection<GatherGangjiegou>();
            try
            {
                string tmpFileName = null;
                string templateFile = null;
                if (byNameData_Panel.Visibility == Visibility.Visible)
                {
                    // DateTime.Now.Ticks gives each export its own temporary file name inside
                    // Config.ExcelTempFilePath.
                    tmpFileName = Config.ExcelTempFilePath + "\\钢结构按名称汇总模板" + DateTime.Now.Ticks + ".xls";
                    templateFile = Config.ExcelTemplatePath + "\\钢结构按名称汇总模板.xls";
                    // The cast expects an ObservableCollection<GatherGangjiegou>. A grid that was
                    // never bound yields null, which the no-data check below catches. Any other
                    // ItemsSource type throws and is reported as an export failure.
                    data = (ObservableCollection<GatherGangjiegou>)byNameData.ItemsSource;
                }
                else if (bySizeData_Panel.Visibility == Visibility.Visible)
                {
                    tmpFileName = Config.ExcelTempFilePath + "\\钢结构按规格汇总模板" + DateTime.Now.Ticks + ".xls";
                    templateFile = Config.ExcelTemplatePath + "\\钢结构按规格汇总模板.xls";
                    data = (ObservableCollection<GatherGangjiegou>)bySizeData.ItemsSource;
                }
                else if (byTypeData_Panel.Visibility == Visibility.Visible)
                {
                    tmpFileName = Config.ExcelTempFilePath + "\\钢结构按型号汇总模板" + DateTime.Now.Ticks + ".xls";
                    templateFile = Config.ExcelTemplatePath + "\\钢结构按型号汇总模板.xls";
                    data = (ObservableCollection<GatherGangjiegou>)byTypeData.ItemsSource;
                }
                else
                {
                    MessageBox.Show("没有数据可导出");
                    return;
                }
                FileStream fs = null;
                // Reached when the visible grid has never been bound or when its grouping found no
                // rows with the required fields.
                if (data == null || data.Count == 0)
                {
                    MessageBox.Show("没有数据可导出");
                    return;
                }
                if (!string.IsNullOrEmpty(templateFile))
                {
                    NPOI.SS.UserModel.IWorkbook wk = null;
                    string extension = System.IO.Path.GetExtension(templateFile);
                    fs = new FileStream(templateFile, FileMode.Open, FileAccess.Read);
                    // Every template chosen above ends in .xls, so the HSSF reader is the one
                    // used. The XSSF branch would read an .xlsx template.
                    if (extension.Equals(".xls"))
                    {
                        //把xls文件读入workbook变量里，之后就可以关闭了
                        wk = new HSSFWorkbook(fs);
                    }
                    else
                    {
                        wk = new XSSFWorkbook(fs);
                    }
                    fs.Close();
                    // The template must contain a sheet named sheet1. Otherwise GetSheet returns
                    // null, the first CreateRow call throws, and the export is reported as failed.
                    NPOI.SS.UserModel.ISheet tmpSheet = wk.GetSheet("sheet1");
                    NPOI.SS.UserModel.IRow sheetRow = tmpSheet.GetRow(0);
                    // The data cells share one style of their own, so the borders and centring
                    // below leave the workbook's default style, and the template's headers, as
                    // they are.
                    NPOI.SS.UserModel.ICellStyle cellStyle = wk.CreateCellStyle();
                    for (int i = 0; i < data.Count; i++)
                    {
                        int j = 0;
                        // Data starts at row index 2, the third spreadsheet row, and rows 0 and 1
                        // are not written. Example: the first group goes to row index 2 with
                        // serial number 1, and the fifth group goes to row index 6 with serial
                        // number 5.
                        NPOI.SS.UserModel.IRow cellRows = tmpSheet.CreateRow(i + 2);
                        NPOI.SS.UserModel.ICell serialNumberCell = cellRows.CreateCell(j++);
                        serialNumberCell.CellStyle = cellStyle;
                        // The serial number is 1-based and follows the order of the bound
                        // collection.
                        serialNumberCell.SetCellValue(i + 1);
                        NPOI.SS.UserModel.ICell flagCell = cellRows.CreateCell(j++);
                        flagCell.CellStyle = cellStyle;
                        flagCell.SetCellValue(Convert.ToString(data[i].flag));
                        // All five cells in a row share cellStyle, so these border and centring
                        // settings change that one style object and appear in every data column,
                        // the serial number included. The later border lines set the same values
                        // on it again.
                        flagCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        flagCell.CellStyle.BorderTop = BorderStyle.Thin;
                        flagCell.CellStyle.BorderRight = BorderStyle.Thin;
                        flagCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        flagCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        flagCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        NPOI.SS.UserModel.ICell goujianzhongliangCell = cellRows.CreateCell(j++);
                        goujianzhongliangCell.CellStyle = cellStyle;
                        // Totals are written through Convert.ToString, so Excel stores them as
                        // text rather than as numbers.
                        goujianzhongliangCell.SetCellValue(Convert.ToString(data[i].goujianzhongliang));
                        goujianzhongliangCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        goujianzhongliangCell.CellStyle.BorderTop = BorderStyle.Thin;
                        goujianzhongliangCell.CellStyle.BorderRight = BorderStyle.Thin;
                        goujianzhongliangCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        NPOI.SS.UserModel.ICell youqiCell = cellRows.CreateCell(j++);
                        youqiCell.CellStyle = cellStyle;
                        youqiCell.SetCellValue(Convert.ToString(data[i].youqi));
                        youqiCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        youqiCell.CellStyle.BorderTop = BorderStyle.Thin;
                        youqiCell.CellStyle.BorderRight = BorderStyle.Thin;
                        youqiCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        NPOI.SS.UserModel.ICell commentCell = cellRows.CreateCell(j++);
                        commentCell.CellStyle = cellStyle;
                        // None of the groupings in this control assign comment, so this column
                        // holds whatever GatherGangjiegou carries on its own.
                        commentCell.SetCellValue(Convert.ToString(data[i].comment));
                        commentCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        commentCell.CellStyle.BorderTop = BorderStyle.Thin;
                        commentCell.CellStyle.BorderRight = BorderStyle.Thin;
                        commentCell.CellStyle.BorderLeft = BorderStyle.Thin;
                    }

                    //写入临时文件
                    FileStream files = new FileStream(tmpFileName, FileMode.OpenOrCreate);
                    // The workbook is written in full to the temporary file before the user is
                    // asked for a destination, so a write failure ends the export before any
                    // dialog appears.
                    wk.Write(files);
                    files.Flush();
                    files.Close();
                    SaveFileDialog sfdFile = new SaveFileDialog();
                    sfdFile.InitialDirectory = Config.DesktopDirectory;
                    sfdFile.RestoreDirectory = true;
                    sfdFile.Filter = @" excel files(*.xls)|*.xls|All files(*.*)|*.*";
                    // The file is copied only on OK, overwriting any file already at the chosen
                    // path, and then the temporary file is deleted. A cancel leaves the temporary
                    // file in Config.ExcelTempFilePath.
                    if ((bool)sfdFile.ShowDialog())
                    {
                        string filePath = sfdFile.FileName;
                        File.Copy(tmpFileName, filePath, true);
                        MessageBox.Show("导出成功！");
                        File.Delete(tmpFileName);
                    }
                }
            }
            catch (Exception ex1)
            {
                MessageBox.Show("导出失败!" + ex1.Message);
            }
        }

        
        /// <summary>
        /// exportExcel catches and reports its own errors, so this outer catch only swallows
        /// anything that escapes it.
        /// </summary>
        private void exportExce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                exportExcel();
            }
            catch (Exception ex)
            {

            }


        }
    }
}
