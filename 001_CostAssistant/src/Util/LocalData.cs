using System;
using System.Data.SQLite;
using System.IO;

namespace costassistant.Util
{
    /// <summary>
    /// The local data that ships with the program in its folder LocalData: the SQLite schema, the
    /// Excel templates and the fee-basis documents, laid out as under Config.SystemBase. Nothing else
    /// creates them, so start-up makes the missing folders and tables and copies the missing files.
    /// </summary>
    public class LocalData
    {
        public static string ShippedPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalData");

        public static void Ensure()
        {
            foreach (string folder in new string[] {
                Config.SystemBase + "\\DB", Config.ExcelTemplatePath, Config.ExcelTempFilePath,
                Config.TujiPath_03G, Config.TujiPath_11G, Config.TujiPath_16G, Config.TujiPath_xinanJ, Config.TujiPath_xinanG, Config.TujiPath_other,
                Config.jiafeitiaozhengPath, Config.ZhengcewenjianPath, Config.DingePath, Config.CankaozhiPath, Config.ShigongguifanPath, Config.OthernPath,
                Config.SystemBase + "\\工具箱\\Excel模板", Config.SystemBase + "\\收费标准文件" })
            {
                Directory.CreateDirectory(folder);
            }
            foreach (string file in Directory.GetFiles(ShippedPath, "*.*", SearchOption.AllDirectories))
            {
                if (Path.GetDirectoryName(file) == ShippedPath)
                {
                    continue;
                }
                string target = Config.SystemBase + "\\" + file.Substring(ShippedPath.Length + 1).Replace('/', '\\');
                if (!File.Exists(target))
                {
                    File.Copy(file, target);
                }
            }
            CreateTables();
        }

        /// <summary>
        /// Runs the shipped schema on Config.DBPath; it makes only the tables that are missing.
        /// </summary>
        public static void CreateTables()
        {
            SQLiteConnection conn = SqliteHelp.getConnection();
            try
            {
                SQLiteCommand command = conn.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(ShippedPath, "schema.sql"));
                command.ExecuteNonQuery();
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }
    }
}
