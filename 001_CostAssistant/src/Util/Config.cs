/*
 * Builds, at type initialization, the absolute paths the program uses under a Costassistant_v1.0
 * folder in the user's roaming AppData, plus the desktop folder, two server addresses and a
 * version number. Every field is public and static, so other code reads them directly and could
 * reassign them at run time. The two addresses come from App.config when present and otherwise
 * fall back to built-in defaults.
 */
#pragma warning disable 66191
using System;

namespace costassistant.Util
{
    public class Config
    {

        // 版本
        public static string SystemBase = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Costassistant_v1.0";

        /// <summary>
        /// Static initializers run top to bottom, so SystemBase must stay above this and every
        /// field built from it; if it were moved below, it would still be null here and the path
        /// would start with a bare backslash.
        /// </summary>
        public static string ExcelTemplatePath = Config.SystemBase + "\\Excel\\" + "template"; //导出  Excel  模板路径

        /// <summary>
        /// Like the template path, this has no trailing backslash, so callers must add a separator
        /// before appending a file name.
        /// </summary>
        public static string ExcelTempFilePath = Config.SystemBase + "\\Excel\\" + "tempfile";

        public static string DesktopDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

        /// <summary>
        /// The 资料管理 folder paths end in a backslash, so a file name can be appended directly.
        /// </summary>
        public static string TujiPath_03G = Config.SystemBase + "\\资料管理\\图集\\03G系列图集\\"; //图集存放文件夹，是一个文件夹绝对路径的字符串
        public static string TujiPath_11G = Config.SystemBase + "\\资料管理\\图集\\11G系列图集\\"; //图集存放文件夹，是一个文件夹绝对路径的字符串
        public static string TujiPath_16G = Config.SystemBase + "\\资料管理\\图集\\16G系列图集\\"; //图集存放文件夹，是一个文件夹绝对路径的字符串
        public static string TujiPath_xinanJ = Config.SystemBase + "\\资料管理\\图集\\西南J系列图集\\"; //图集存放文件夹，是一个文件夹绝对路径的字符串
        public static string TujiPath_xinanG = Config.SystemBase + "\\资料管理\\图集\\西南G系列图集\\"; //西南G系列图集存放文件夹，是一个文件夹绝对路径的字符串
        public static string TujiPath_other = Config.SystemBase + "\\资料管理\\图集\\其他图集\\"; //其他图集存放文件夹，是一个文件夹绝对路径的字符串

        public static string jiafeitiaozhengPath = Config.SystemBase + "\\资料管理\\价费调整\\"; //价费调整图片存放文件夹，是一个文件夹绝对路径的字符串

        /// <summary>
        /// Parent of the six series folders above.
        /// </summary>
        public static string TujiPath = Config.SystemBase + "\\资料管理\\图集\\"; //图集存放文件夹，是一个文件夹绝对路径的字符串

        public static string ZhengcewenjianPath = Config.SystemBase + "\\资料管理\\政策文件\\"; //政策文件文件夹，是一个文件夹绝对路径的字符串
        public static string DingePath = Config.SystemBase + "\\资料管理\\定额说明\\"; //定额文件夹，是一个文件夹绝对路径的字符串
        public static string CankaozhiPath = Config.SystemBase + "\\资料管理\\指标参考值\\"; //参考值文件夹，是一个文件夹绝对路径的字符串
        public static string ShigongguifanPath = Config.SystemBase + "\\资料管理\\建筑施工规范\\"; //施工规范文件夹，是一个文件夹绝对路径的字符串
        public static string OthernPath = Config.SystemBase + "\\资料管理\\其他资料\\"; //其他资料文件夹，是一个文件夹绝对路径的字符串

        public static string DBPath = Config.SystemBase + "\\DB\\db"; //数据库文件夹，是一个文件夹绝对路径的字符串

        /// <summary>
        /// These are files, not folders: full paths to .xls templates under the toolbox folder.
        /// </summary>
        public static string WanggetufangMuban = Config.SystemBase + "\\工具箱\\Excel模板\\方格网计算土方模板（只读，请填写后选择另存为）.xls";
        public static string GangjiegouMuban = Config.SystemBase + "\\工具箱\\Excel模板\\钢结构计算稿模板（只读，请填写后选择另存为）.xls";
        public static string CailiaotiaochaMuban = Config.SystemBase + "\\工具箱\\Excel模板\\可调材料价格表模板（只读，请填写后选择另存为）.xls";
        public static string ShizhengsuanliangMuban = Config.SystemBase + "\\工具箱\\Excel模板\\市政管网模板（只读，请填写后选择另存为）.xls";
        public static string BiaogesuanliangMuban = Config.SystemBase + "\\工具箱\\Excel模板\\表格算量（只读，请填写后选择另存为）.xls";

        /// <summary>
        /// An appSetting of the same name in App.config overrides each of these two.
        /// </summary>
        public static string UrlAddress = System.Configuration.ConfigurationManager.AppSettings["UrlAddress"] ?? "http://updates.example/Content/Attachment/";//活动下载路径
        /// <summary>
        /// AppSettings returns null for a missing key, so the built-in address applies only then;
        /// an empty value in App.config is kept as is.
        /// </summary>
        public static string baseURL = System.Configuration.ConfigurationManager.AppSettings["baseURL"] ?? "http://updates.example/";//post版本更新
        /// <summary>
        /// Fixed in code, unlike the two addresses above, so App.config cannot change it.
        /// </summary>
        public static double currentVersion = 1.3; //post版本更新    
    }
}
