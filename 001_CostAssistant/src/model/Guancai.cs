namespace costassistant.model
{
    /// <summary>
    /// 管材枚举
    /// </summary>
     public enum Guancai
     {
             Ⅰ级钢筋砼管,
             Ⅱ级钢筋砼管,
             Ⅲ级钢筋砼管,
             Ⅰ级砼管,
             Ⅱ级砼管,
             Ⅰ级预应力砼管,
             Ⅱ级预应力砼管,
             Ⅲ级预应力砼管,
             HDPE塑料排水管,
             UPVC塑料排水管,
             PE给水管,
             铸铁管,
             焊接钢管,
             镀锌钢管
     }
}
