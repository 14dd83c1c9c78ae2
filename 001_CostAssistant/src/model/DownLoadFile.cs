/*
 * Carries two path strings, filePath and receivePath, through plain properties that store any
 * value unchecked, null included.
 */
namespace CostAssistant.model
{
    class DownLoadFile
    {
        string _filePath;
        string _receivePath;
        public string filePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public string receivePath
        {
            get { return _receivePath; }
            set { _receivePath = value; }
        }
    }
}
