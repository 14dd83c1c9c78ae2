/*
 * Builds a small .xls workbook in a temp file with NPOI, reads its second sheet through
 * SheetReader with a column map, and checks the items returned. The sheet holds a header, a blank
 * cell, a row of blank cells, an absent row and a formula cell, which pins down which rows are
 * skipped and how cell values become strings.
 */
using System.IO;
using ExcelCompare;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

public class SheetReaderTests
{
    [Fact]
    public void ReadsTheChosenSheetAndColumnsSkippingEmptyRows()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
        HSSFWorkbook wb = new HSSFWorkbook();
        // A cover sheet at index 0 means GetSheetAt(1) picks 清单, so the reader works on the sheet
        // it is handed, not the first one.
        wb.CreateSheet("封面").CreateRow(0).CreateCell(0).SetCellValue("封面");
        ISheet sheet = wb.CreateSheet("清单");
        string[] header = { "编号", "项目名称", "项目特征", "单位", "工程量", "备注" };
        IRow row = sheet.CreateRow(0);
        for (int i = 0; i < header.Length; i++)
            row.CreateCell(i).SetCellValue(header[i]);
        row = sheet.CreateRow(1);
        row.CreateCell(0).SetCellValue("010101001");
        row.CreateCell(1).SetCellValue("挖土方");
        row.CreateCell(2).SetCellValue("三类土");
        row.CreateCell(3).SetCellValue("m3");
        row.CreateCell(4).SetCellValue(12.5);
        row.CreateCell(5);                                  // a blank cell
        row = sheet.CreateRow(2);                           // an empty row of blank cells; row 3 is absent
        for (int i = 0; i < 6; i++)
            row.CreateCell(i);
        row = sheet.CreateRow(4);
        row.CreateCell(0).SetCellValue("010101002");
        row.CreateCell(1).SetCellValue("回填方");
        row.CreateCell(3).SetCellValue("m3");
        row.CreateCell(4).SetCellFormula("2*3");
        row.CreateCell(5).SetCellValue("夯填");
        using (FileStream fs = File.Create(path))
            wb.Write(fs);

        // columns: 编号 A, 项目名称 B, 工程量 E, 单位 D, 项目内容 none, 项目特征 C, 备注 F
        var items = SheetReader.read(SheetReader.open(path).GetSheetAt(1), 1, new[] { 0, 1, 4, 3, -1, 2, 5 });
        File.Delete(path);

        // Start row 1 passes over the header, and the blank row 2 and absent row 3 yield no items.
        Assert.Equal(2, items.Count);
        // The map entry -1 for 项目内容 yields null, the blank cell F also gives null rather than an
        // empty string, and the number 12.5 becomes "12.5".
        Assert.Equal(new[] { "010101001", "挖土方", "12.5", "m3", null, "三类土", null },
            new[] { items[0].No, items[0].ProjectName, items[0].ProjectLiang, items[0].Unit, items[0].ProjectContent, items[0].ProjectTx, items[0].Mark });
        // The formula 2*3 comes back as its value "6", and the cell C that was never created gives
        // null just like a blank one.
        Assert.Equal(new[] { "010101002", "回填方", "6", "m3", null, null, "夯填" },
            new[] { items[1].No, items[1].ProjectName, items[1].ProjectLiang, items[1].Unit, items[1].ProjectContent, items[1].ProjectTx, items[1].Mark });
    }
}
