/*
 * String-only data holders: PolicyFile pairs fileName with filePath, and Jiedianbianhao pairs name
 * with guandingfutu.
 */
namespace costassistant.model
{
    /// <summary>
    /// 政策文件
    /// </summary>
    public class PolicyFile
    {
        public string fileName { get; set; }

        public string filePath { get; set; }
    }

    public class Jiedianbianhao
    {
        public string name { get; set; }

        public string guandingfutu { get; set; }
    }
}
