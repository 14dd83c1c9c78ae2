/*
 * Builds the download folder path under the user's roaming application data.
 */
namespace Update
{
    public class Config
    {
        public static string SystemBase = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Costassistant_v1.0";
        public static string DownDir = SystemBase + "\\Files\\";
    }
}
