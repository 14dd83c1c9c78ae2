namespace costassistant.model
{
    /**
     *   资料 实体说明：T_Attachment 的一行
     * */
    public class Ziliao
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 服务器上的相对路径（类别文件夹/文件名），下载地址为 Config.UrlAddress + Path
        /// </summary>
        public string Path { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// "是" 或 "否"
        /// </summary>
        public string isFileDownloaded { get; set; }
    }
}
