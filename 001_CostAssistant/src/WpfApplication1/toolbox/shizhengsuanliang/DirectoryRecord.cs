/*
 * Wraps a DirectoryInfo so a folder can be walked as a tree. Files lists the folder's files on
 * each read. Directories wraps each immediate subfolder in a new DirectoryRecord.
 */
using System.IO;
using System.Linq;

namespace WpfApplication1.toolbox.shizhengsuanliang
{
    class DirectoryRecord
    {
        public DirectoryInfo Info { get; set; }

        public System.Collections.Generic.IEnumerable<System.IO.FileInfo> Files
        {
            get
            {
                return Info.GetFiles();
            }
        }

        public System.Collections.Generic.IEnumerable<DirectoryRecord> Directories
        {
            get
            {
                // Only the top level is listed, so deeper folders are reached by reading
                // Directories on each child record in turn.
                return from di in Info.GetDirectories("*",
                           System.IO.SearchOption.TopDirectoryOnly)
                       select new DirectoryRecord
                       {
                           Info = di
                       };
            }
        }
    }
}
