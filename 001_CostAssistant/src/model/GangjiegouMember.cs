/*
 * Holds five text values as plain string properties, each reading and writing its own private
 * backing field with no checks or conversion, so numeric-looking values stay text and any parsing
 * is up to the caller.
 */
namespace costassistant.model
{
    public class GangjiegouMember
    {
        private string xuhao1;
        public string xuhao
        {
            get { return xuhao1; }
            set { xuhao1 = value; }
        }
        private string zuixin1;
        public string zuixin
        {
            get { return zuixin1; }
            set { zuixin1 = value; }
        }
        private string zhangdie1;
        public string zhangdie
        {
            get { return zhangdie1; }
            set { zhangdie1 = value; }
        }
        private string zhangfu1;
        public string zhangfu
        {
            get { return zhangfu1; }
            set { zhangfu1 = value; }
        }
        private string qiangshi1;
        public string qiangshi
        {
            get { return qiangshi1; }
            set { qiangshi1 = value; }
        }

    }
}
