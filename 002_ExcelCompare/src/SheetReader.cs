/*
 * Loads an .xls workbook with NPOI's HSSF model and turns one sheet's rows into ProjectItem
 * objects. open returns the whole workbook, from which the caller picks an ISheet to hand to read.
 * read takes a start row and a column map, and evaluates formulas against the sheet's own
 * workbook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelCompare
{
    /// <summary>
    /// ConfigWindow 的读取部分：打开 .xls，把工作表的行读成 ProjectItem
    /// </summary>
    public static class SheetReader
    {
        /// <summary>
        /// 打开 .xls 文件
        /// </summary>
        public static IWorkbook open(string fileName)
        {
            // The stream closes when the using block ends. HSSFWorkbook reads the file in its
            // constructor, so the returned workbook stays usable. FileMode.Open throws if the file
            // does not exist.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return new HSSFWorkbook(fs);
            }
        }

        /// <summary>
        /// 从 firstRow 行（从 0 起）读到表尾。columns 依次是编号、项目名称、工程量、单位、项目内容、
        /// 项目特征、备注所在的列（从 0 起，-1 为没有该列）。取单元格显示的文本（公式取其结果），
        /// 空单元格为 null；七个字段都空的行跳过。
        /// </summary>
        public static List<ProjectItem> read(ISheet sheet, int firstRow, int[] columns)
        {
            List<ProjectItem> list = new List<ProjectItem>();
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator();
            // LastRowNum is the zero-based index of the last row and is inclusive here. Rows in
            // between may be missing, and GetRow then gives null, which the next line handles.
            for (int i = firstRow; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                // columns needs at least seven entries, because values[0] to values[6] are read
                // below. Any extra entries are read but dropped.
                string[] values = new string[columns.Length];
                bool empty = true;
                for (int j = 0; j < columns.Length; j++)
                {
                    ICell cell = row == null || columns[j] < 0 ? null : row.GetCell(columns[j]);
                    // With the evaluator, a formula cell yields its computed result, formatted as
                    // Excel would display it; for example, 12.5 under the format "0.00" gives
                    // "12.50".
                    string text = cell == null ? null : formatter.FormatCellValue(cell, evaluator);
                    // Whitespace-only text counts as empty: a cell holding "  " leaves its field
                    // null and does not keep the row.
                    if (!String.IsNullOrWhiteSpace(text))
                    {
                        values[j] = text;
                        empty = false;
                    }
                }
                if (empty)
                {
                    continue;
                }
                list.Add(new ProjectItem
                {
                    No = values[0],
                    ProjectName = values[1],
                    ProjectLiang = values[2],
                    Unit = values[3],
                    ProjectContent = values[4],
                    ProjectTx = values[5],
                    Mark = values[6]
                });
            }
            return list;
        }
    }
}
