/*
 * A WPF grid for entering measurement rows (item, formula, unit, quantity, comment, yes/no flag),
 * with Excel export and SQLite save. Every instance of the control shares one static row
 * collection. Editing a grid cell recomputes the row's quantity from its formula. Typing a project
 * name copies it into every row. Export drops blank rows and fills a copy of an .xls template
 * starting at the fourth row. Save inserts, in one transaction, each row not already stored for
 * the project and logged-in user.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using costassistant.Util;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using costassistant.model;
using costassistant.tools;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// Interaction logic for ODDCaculateControl.xaml
    /// </summary>
    public partial class OddCaculateControl : UserControl
    {
        /// <summary>
        /// Static, so the rows outlive any one control and a reopened control shows the same data.
        /// The grid is bound to this collection, so adding, removing or moving items here updates
        /// the grid at once.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<OddCaculate> oddCaculateSet;

        /// <summary>
        /// Runs once, before the first use of the class, and gives the grid twenty empty rows to
        /// type into.
        /// </summary>
        static OddCaculateControl()
        {
            oddCaculateSet = new System.Collections.ObjectModel.ObservableCollection<OddCaculate>();

            try
            {

                for (int i = 1; i <= 20; i++)
                {
                    oddCaculateSet.Add(new OddCaculate());
                }



            }
            catch (System.Exception)
            {


            }
        }

        public OddCaculateControl()
        {
            try
            {
                InitializeComponent();

                ThemeManager.SetThemeName(this, "DXStyle");
                bindOddCaculateGrid();

                // The shared rows may already hold a project name from an earlier control, so it
                // is restored into the text box. Setting Text raises the TextChanged handler,
                // which writes the name back onto every row.
                if (oddCaculateSet.Count > 0)
                {
                    projectName_input.Text = oddCaculateSet[0].projectName;
                }
            }
            catch (System.Exception)
            {

            }
        }

        private void exportExcel_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                // This removes blank rows from the shared collection itself, so the grid loses
                // them too. A grid holding only blank rows then counts as empty.
                deleteNullRow();

                if (oddCaculateSet.Count == 0)
                {
                    MessageBox.Show("没有数据可导出!");
                    return;
                }

                ICell serialNumberCell, oddProjectNameCell, formulaCell, unitCell, quantityCell, commentCell, isCaculateCell;

                // The tick count makes each temp file name unique, so repeated exports do not
                // reuse the same file.
                string tempFilePath = Config.ExcelTempFilePath + "\\" + "零星工程计量表模板" + System.DateTime.Now.Ticks + ".xls";
                string templateFilePath = Config.ExcelTemplatePath + "\\零星工程计量表模板.xls";
                FileStream fileStream = null;
                if (!String.IsNullOrEmpty(templateFilePath)) //打开Excel模板
                {
                    IWorkbook workbook = null;
                    string fileExtension = Path.GetExtension(templateFilePath);
                    fileStream = new FileStream(templateFilePath, FileMode.Open, FileAccess.Read);

                    // Only an extension of exactly ".xls" or ".XLS" selects the binary HSSF
                    // reader. Every other extension, ".Xls" included, goes to the XSSF reader for
                    // .xlsx.
                    if (fileExtension.Equals(".xls") || fileExtension.Equals(".XLS"))
                    {

                        workbook = new HSSFWorkbook(fileStream);

                    }
                    else
                    {

                        workbook = new XSSFWorkbook(fileStream);

                    }
                    // The workbook is built in memory from the stream. The template is only read
                    // and never changed, and the output goes to a separate temp file.
                    fileStream.Close();

                    // The sheet is looked up by name. If the template has no such sheet, the next
                    // line throws and the user sees the export-failure message.
                    ISheet sheet = workbook.GetSheet("sheet1");

                    //设置分项名称
                    IRow shixiang_row = sheet.GetRow(1);
                    // Row index 1, column index 1 (cell B2 of the template) receives the project
                    // name.
                    shixiang_row.GetCell(1).SetCellValue(projectName_input.Text);

                    // The data cells share one style of their own, so the borders and centring
                    // below leave the workbook's default style, and the template, as they are.
                    ICellStyle cellStyle = workbook.CreateCellStyle();

                    // Data starts at row index 3, the fourth sheet row. Item i=0 goes to row 3 and
                    // item i=2 to row 5.
                    for (int i = 0; i < oddCaculateSet.Count; i++)
                    {

                        //开始的行数
                        int begin_row = 3;

                        IRow dataRow = sheet.CreateRow(i + begin_row);




                        // All seven cells get the same ICellStyle object, so any border or
                        // alignment set through one cell applies to all of them. Changing the
                        // style of one column alone needs a style object of its own.
                        serialNumberCell = dataRow.CreateCell(0);
                        serialNumberCell.CellStyle = cellStyle;
                        oddProjectNameCell = dataRow.CreateCell(1);
                        oddProjectNameCell.CellStyle = cellStyle;
                        formulaCell = dataRow.CreateCell(2);
                        formulaCell.CellStyle = cellStyle;
                        unitCell = dataRow.CreateCell(3);
                        unitCell.CellStyle = cellStyle;
                        quantityCell = dataRow.CreateCell(4);
                        quantityCell.CellStyle = cellStyle;
                        commentCell = dataRow.CreateCell(5);
                        commentCell.CellStyle = cellStyle;
                        isCaculateCell = dataRow.CreateCell(6);
                        isCaculateCell.CellStyle = cellStyle;

                        // Serial numbers are 1-based, so the row at index 3 shows 1.
                        serialNumberCell.SetCellValue(i + 1);
                        serialNumberCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        serialNumberCell.CellStyle.BorderTop = BorderStyle.Thin;
                        serialNumberCell.CellStyle.BorderRight = BorderStyle.Thin;
                        serialNumberCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        serialNumberCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        serialNumberCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        oddProjectNameCell.SetCellValue(oddCaculateSet[i].oddProjectName);
                        formulaCell.SetCellValue(oddCaculateSet[i].formula);
                        unitCell.SetCellValue(oddCaculateSet[i].unit);
                        // Quantity is held as text, the ToString of the evaluated formula, so
                        // Excel receives a string cell rather than a number.
                        quantityCell.SetCellValue(oddCaculateSet[i].quantity);
                        commentCell.SetCellValue(oddCaculateSet[i].comment);
                        // The flag is written as the yes/no text chosen from the grid's dropdown.
                        isCaculateCell.SetCellValue(oddCaculateSet[i].isCaculate);




                        oddProjectNameCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        oddProjectNameCell.CellStyle.BorderTop = BorderStyle.Thin;
                        oddProjectNameCell.CellStyle.BorderRight = BorderStyle.Thin;
                        oddProjectNameCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        oddProjectNameCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        oddProjectNameCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        formulaCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        formulaCell.CellStyle.BorderTop = BorderStyle.Thin;
                        formulaCell.CellStyle.BorderRight = BorderStyle.Thin;
                        formulaCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        formulaCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        formulaCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        unitCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        unitCell.CellStyle.BorderTop = BorderStyle.Thin;
                        unitCell.CellStyle.BorderRight = BorderStyle.Thin;
                        unitCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        unitCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        unitCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        quantityCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        quantityCell.CellStyle.BorderTop = BorderStyle.Thin;
                        quantityCell.CellStyle.BorderRight = BorderStyle.Thin;
                        quantityCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        quantityCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        quantityCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        commentCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        commentCell.CellStyle.BorderTop = BorderStyle.Thin;
                        commentCell.CellStyle.BorderRight = BorderStyle.Thin;
                        commentCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        commentCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        commentCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        isCaculateCell.CellStyle.BorderBottom = BorderStyle.Thin;
                        isCaculateCell.CellStyle.BorderTop = BorderStyle.Thin;
                        isCaculateCell.CellStyle.BorderRight = BorderStyle.Thin;
                        isCaculateCell.CellStyle.BorderLeft = BorderStyle.Thin;
                        isCaculateCell.CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        isCaculateCell.CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;





                    }

                    // The filled workbook goes to the temp path first. It is copied to the user's
                    // location only after the dialog is confirmed.
                    FileStream newFileStream = new FileStream(tempFilePath, FileMode.OpenOrCreate);
                    workbook.Write(newFileStream);

                    newFileStream.Flush();
                    newFileStream.Close();

                    Microsoft.Win32.SaveFileDialog theDialog = new Microsoft.Win32.SaveFileDialog();

                    theDialog.InitialDirectory = Config.DesktopDirectory;





                    theDialog.RestoreDirectory = true;
                    theDialog.Filter = " excel files(*.xls)|*.xls|All files(*.*)|*.*";

                    // ShowDialog returns a nullable bool, and only an explicit true proceeds. Copy
                    // with overwrite true replaces any existing file at the chosen path. The temp
                    // file is deleted only after the copy succeeds.
                    if (theDialog.ShowDialog() == true)
                    {

                        string saveFilePath = theDialog.FileName;
                        File.Copy(tempFilePath, saveFilePath, true);
                        MessageBox.Show("导出成功！");
                        File.Delete(tempFilePath);
                    }
                }
            }
            catch (System.Exception)
            {
                // A missing template, a locked target file or a failed sheet lookup all end here
                // with the same message.
                MessageBox.Show("导出失败！");
            }

        }

        /// <summary>
        /// This handler and its Leave partner swap the label's background image, so hovering
        /// highlights the button and leaving restores it.
        /// </summary>
        private void exportExcel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Label l = (Label)sender;

                ImageBrush ib = new ImageBrush();
                ib.ImageSource = new BitmapImage(new Uri("img\\btbg_xuanzhong1.png", UriKind.Relative));
                l.Background = ib;
            }
            catch (System.Exception)
            {

            }
        }

        private void exportExcel_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Label l = (Label)sender;

                ImageBrush ib = new ImageBrush();
                ib.ImageSource = new BitmapImage(new Uri("img\\btbg.png", UriKind.Relative));
                l.Background = ib;
            }
            catch (System.Exception)
            {

            }
        }





        /// <summary>
        /// Sets the choices for the yes/no column and the unit column, then binds the grid to the
        /// shared collection. Grid edits therefore write directly into the OddCaculate objects used
        /// by export and save.
        /// </summary>
        private void bindOddCaculateGrid()
        {
            try
            {
                List<string> isCaculateList = new List<string>();

                isCaculateList.Add("是");
                isCaculateList.Add("否");

                isCaculateEnum.ItemsSource = isCaculateList;




                List<string> unitList = new List<string>();

                unitList.Add("m3");
                unitList.Add("m2");
                unitList.Add("m");
                unitList.Add("个");
                unitList.Add("项");
                unitList.Add("套");

                unitEnum.ItemsSource = unitList;

                oddCaculateGrid.ItemsSource = oddCaculateSet;
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Unlike export, save does not remove blank rows first, so they are checked and inserted
        /// like any other row.
        /// </summary>
        private void save_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {

                if (oddCaculateSet.Count <= 0)
                {
                    MessageBox.Show("没有数据可保存！");
                    return;
                }



                // The project name is part of the key for the duplicate check and of every
                // inserted record, so it must not be blank.
                if (String.IsNullOrWhiteSpace(projectName_input.Text))
                {
                    MessageBox.Show("请输入项目名称！");
                    return;
                }

                var conn = SqliteHelp.getConnection();
                var cmd = conn.CreateCommand();
                System.Data.SQLite.SQLiteDataReader sqlData = null;
                // All inserts of one save run in a single transaction, so either every new row is
                // stored or none is.
                var tran = conn.BeginTransaction();//开启事物



                try
                {


                    String id = null;


                    // Each row is stored only when no record with the same values is found. Two
                    // identical grid rows give one record, because the second lookup sees the
                    // first insert within the same transaction. A row edited after an earlier save
                    // no longer matches its old record, so a new record is added and the old one
                    // stays.
                    for (int i = 0; i < oddCaculateSet.Count; i++)
                    {
                        // The filter isDel = '否' means records marked deleted do not count as
                        // existing, so a matching row is inserted again. "is" also matches an
                        // empty field with an empty field.
                        cmd.CommandText = "select * from T_OddCaculate where projectName=@projectName and oddProjectName is @oddProjectName and formula is @formula and unit is @unit and quantity is @quantity and comment is @comment and isCaculate is @isCaculate and userId=@userId and isDel = '否'";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddRange(new[]{
                     new System.Data.SQLite.SQLiteParameter("@projectName",  projectName_input.Text),
                     new System.Data.SQLite.SQLiteParameter("@oddProjectName", oddCaculateSet[i].oddProjectName),
                     new System.Data.SQLite.SQLiteParameter("@formula", oddCaculateSet[i].formula),
                     new System.Data.SQLite.SQLiteParameter("@unit", oddCaculateSet[i].unit),
                     new System.Data.SQLite.SQLiteParameter("@quantity", oddCaculateSet[i].quantity),
                     new System.Data.SQLite.SQLiteParameter("@comment", oddCaculateSet[i].comment),
                     new System.Data.SQLite.SQLiteParameter("@isCaculate", oddCaculateSet[i].isCaculate),
                     new System.Data.SQLite.SQLiteParameter("@userId", MainWindow.LoginUser.ID)
                });
                        // The reader is closed in both branches before the same command object is
                        // given new text and parameters.
                        sqlData = cmd.ExecuteReader();

                        if (sqlData.HasRows)
                        {
                            sqlData.Close();
                        }
                        else
                        {
                            sqlData.Close();

                            // Format "N" gives 32 hex digits with no hyphens.
                            id = System.Guid.NewGuid().ToString("N");

                            // The insert has no column list, so the value order must match the
                            // column order of T_OddCaculate. The final '否' sets the record as not
                            // deleted, which the lookup above filters on.
                            cmd.CommandText = "insert into T_OddCaculate values(@id, @projectName, @oddProjectName, @formula, @unit, @quantity, @comment, @isCaculate, @userId , '否')";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddRange(new[]{
                     new System.Data.SQLite.SQLiteParameter("@id", id),
                     new System.Data.SQLite.SQLiteParameter("@projectName",  projectName_input.Text),
                     new System.Data.SQLite.SQLiteParameter("@oddProjectName", oddCaculateSet[i].oddProjectName),
                     new System.Data.SQLite.SQLiteParameter("@formula", oddCaculateSet[i].formula),
                     new System.Data.SQLite.SQLiteParameter("@unit", oddCaculateSet[i].unit),
                     new System.Data.SQLite.SQLiteParameter("@quantity", oddCaculateSet[i].quantity),
                     new System.Data.SQLite.SQLiteParameter("@comment", oddCaculateSet[i].comment),
                     new System.Data.SQLite.SQLiteParameter("@isCaculate", oddCaculateSet[i].isCaculate),
                     new System.Data.SQLite.SQLiteParameter("@userId", MainWindow.LoginUser.ID)
                });
                            cmd.ExecuteNonQuery();

                        }


                    }

                    // The commit happens only after every row has been checked, so a failure on
                    // any row rolls back the whole save.
                    tran.Commit();//提交事物
                    MessageBox.Show("保存成功！");


                }
                catch (System.Exception)
                {
                    // Discards every insert made during this save. Rows already stored by earlier
                    // saves are untouched.
                    tran.Rollback();
                    MessageBox.Show("保存数据失败!");

                }
                finally
                {


                    // Runs after both commit and rollback, so the connection is released either
                    // way.
                    SqliteHelp.closeConnection();

                }






            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// This handler and save_MouseLeave swap the save label's background image, the same way
        /// the export label does on hover.
        /// </summary>
        private void save_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Label l = (Label)sender;

                ImageBrush ib = new ImageBrush();
                ib.ImageSource = new BitmapImage(new Uri("img\\btbg_xuanzhong1.png", UriKind.Relative));
                l.Background = ib;
            }
            catch (System.Exception)
            {

            }

        }

        private void save_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Label l = (Label)sender;

                ImageBrush ib = new ImageBrush();
                ib.ImageSource = new BitmapImage(new Uri("img\\btbg.png", UriKind.Relative));
                l.Background = ib;
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Underlining on hover, and removing it on leave, marks the text block as clickable. The
        /// other text-block handlers below do the same.
        /// </summary>
        private void addRow_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock t = (TextBlock)sender;

                t.TextDecorations = System.Windows.TextDecorations.Underline;
            }
            catch (System.Exception)
            {

            }
        }

        private void addRow_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock t = (TextBlock)sender;
                t.TextDecorations = null;
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Appends five empty rows at the end of the shared collection. The grid shows them at once
        /// through the binding.
        /// </summary>
        private void addRow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {


                for (int i = 1; i <= 5; i++)
                {
                    oddCaculateSet.Add(new OddCaculate());
                }


            }
            catch (System.Exception)
            {

            }
        }

        private void deleteNullRow_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock t = (TextBlock)sender;
                t.TextDecorations = System.Windows.TextDecorations.Underline;
            }
            catch (System.Exception)
            {

            }
        }

        private void deleteNullRow_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock t = (TextBlock)sender;
                t.TextDecorations = null;
            }
            catch (System.Exception)
            {

            }
        }

        private void deleteNullRow_MouseUp(object sender, MouseEventArgs e)
        {
            deleteNullRow();
        }

        /// <summary>
        /// A row counts as blank when all five text fields are null or whitespace. Quantity and
        /// project name are not checked: quantity comes from the formula, and the project name is
        /// copied onto every row.
        /// </summary>
        private void deleteNullRow()
        {
            try
            {
                System.Collections.ObjectModel.ObservableCollection<OddCaculate> removeList = new System.Collections.ObjectModel.ObservableCollection<OddCaculate>();

                // Rows are collected first and removed afterwards. Removing by index inside this
                // loop would shift the next row into the current index, and that row would be
                // skipped.
                for (int i = 0; i < oddCaculateSet.Count; i++)
                {

                    if (String.IsNullOrWhiteSpace(oddCaculateSet[i].oddProjectName) && String.IsNullOrWhiteSpace(oddCaculateSet[i].formula) && String.IsNullOrWhiteSpace(oddCaculateSet[i].unit) && String.IsNullOrWhiteSpace(oddCaculateSet[i].comment) && String.IsNullOrWhiteSpace(oddCaculateSet[i].isCaculate))
                    {
                        removeList.Add(oddCaculateSet[i]);
                    }

                }

                foreach (var row in removeList)
                {
                    oddCaculateSet.Remove(row);

                }
            }
            catch (System.Exception)
            {

            }
        }

        private void deleteAllRow_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock t = (TextBlock)sender;
                t.TextDecorations = System.Windows.TextDecorations.Underline;
            }
            catch (System.Exception)
            {

            }
        }

        private void deleteAllRow_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock t = (TextBlock)sender;
                t.TextDecorations = null;
            }
            catch (System.Exception)
            {

            }
        }

        private void deleteAllRow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The count is taken once because it shrinks with each removal. Removing index 0
                // that many times empties the collection one item at a time.
                int totalCount = oddCaculateSet.Count;

                for (int i = 0; i < totalCount; i++)
                {
                    oddCaculateSet.RemoveAt(0);


                }



            }
            catch (System.Exception)
            {

            }




        }

        /// <summary>
        /// Runs after any cell edit, not only edits to the formula. Changing the unit therefore
        /// also recomputes quantity, and a quantity typed by hand is overwritten whenever the
        /// formula is not blank.
        /// </summary>
        private void oddCaculateGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {

            try
            {
                // The as cast yields null when the focused row is not an OddCaculate. The next
                // line then throws, and the outer catch ignores the event.
                OddCaculate o = oddCaculateGrid.GetFocusedRow() as OddCaculate;

                // A blank formula leaves the quantity as it was, including a value typed by hand.
                if (String.IsNullOrWhiteSpace(o.formula))
                {
                    return;
                }

                try
                {
                    o.quantity = EvaluateStringExpression.Eval(o.formula).ToString();


                }
                catch (System.Exception)
                {
                    // A formula that cannot be evaluated clears the quantity, so no stale result
                    // stays beside the bad formula.
                    o.quantity = null;


                    return;
                }




            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Every existing row gets the same project name. This handler does not touch rows added
        /// after the last change.
        /// </summary>
        private void projectName_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                String projectName = projectName_input.Text;

                foreach (var row in oddCaculateSet)
                {
                    row.projectName = projectName;
                }







            }
            catch (System.Exception)
            {

            }
        }

        private void AddBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {

                // The new row is first appended and then moved to the focused row's index, so it
                // takes that position and pushes the focused row down. With three rows and index 1
                // focused, the row is added at 3 and moved to 1, and the old row 1 becomes row 2.
                int focusRow = oddCaculateSet.IndexOf((OddCaculate)oddCaculateGrid.GetFocusedRow());
                OddCaculate odd = new OddCaculate();
                oddCaculateSet.Add(odd);
                oddCaculateSet.Move(oddCaculateSet.IndexOf(odd), focusRow);











            }
            catch (System.Exception)
            {

            }


        }

        /// <summary>
        /// Removes the focused row object from the shared collection. The bound grid drops it too.
        /// </summary>
        private void DeleteBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                OddCaculate o = (OddCaculate)oddCaculateGrid.GetFocusedRow();
                oddCaculateSet.Remove(o);
            }
            catch (System.Exception)
            {

            }

        }
    }
}
