/*
 * Pairs a text type label with two double values; each property only wraps a backing field, so the
 * numbers read 0 when never set and nothing validates them.
 */
namespace costassistant.model
{
    public class GongziGang
    {
        private string type1;
        public string type
        {
            get { return type1; }
            set { type1 = value; }
        }
        private double lilunHeavy1;
        public double lilunHeavy
        {
            get { return lilunHeavy1; }
            set { lilunHeavy1 = value; }
        }
        private double biaomianArea1;
        public double biaomianArea
        {
            get { return biaomianArea1; }
            set { biaomianArea1 = value; }
        }
    }
}
