/*
 * Plain data holder with a string type and three double-valued properties, and no logic.
 */
namespace costassistant.model
{
    public class CaoGang
    {
        public string type { get; set; }
        public double jiemianArea { get; set; }
        public double lilunHeavy { get; set; }
        public double biaomianArea { get; set; }
    }
}
