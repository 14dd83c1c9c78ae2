/*
 * Carries one sheet row between SheetReader.read and its callers: read fills only the seven text
 * properties, and no shown code sets the seven Error flags, so each flag starts false.
 */
namespace ExcelCompare
{
    /// <summary>
    /// 清单的一行：七个字段的单元格文本（空单元格为 null），以及比较后各字段是否不同（标红）
    /// </summary>
    public class ProjectItem
    {
        public string No { get; set; }
        public string ProjectName { get; set; }
        public string ProjectLiang { get; set; }
        public string Unit { get; set; }
        public string ProjectContent { get; set; }
        public string ProjectTx { get; set; }
        public string Mark { get; set; }

        public bool NoError { get; set; }
        public bool ProjectNameError { get; set; }
        public bool ProjectLiangError { get; set; }
        public bool UnitError { get; set; }
        public bool ProjectContentError { get; set; }
        public bool ProjectTxError { get; set; }
        public bool MarkError { get; set; }
    }
}
