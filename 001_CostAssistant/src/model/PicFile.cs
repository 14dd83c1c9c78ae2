namespace costassistant.model
{
    /// <summary>
    /// Holds a picture's name and path as given, without any checks on either value.
    /// </summary>
    public class PicFile
    {
        /// <summary>
        /// 图片名
        /// </summary>
        private string _fileName;

        /// <summary>
        /// 图片名
        /// </summary>
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
  
        /// <summary>
        /// 图片路径
        /// </summary>
        private string _filePath;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string filePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }


    }
}
