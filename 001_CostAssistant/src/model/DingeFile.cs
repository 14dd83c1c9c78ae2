/*
 * Plain data holder pairing a file name with its path.
 */
using System.Data.SQLite;

namespace costassistant.model
{
    public class DingeFile
    {
        public string fileName { get; set; }
        public string filePath { get; set; }
    }
}
