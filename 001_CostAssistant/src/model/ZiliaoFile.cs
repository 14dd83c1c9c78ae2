/*
 * Holds a resource file's name and path as two settable strings.
 */
using System.Windows;
using System.Windows.Controls;

namespace costassistant.model
{
    /**
     *   资料文件 实体说明
     * */
    public class ZiliaoFile
    {
        public string fileName { get; set; }
        public string filePath { get; set; }
    }

}
