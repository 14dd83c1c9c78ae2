namespace costassistant.model
{
    /// <summary>
    /// 基础类型枚举
    /// </summary>
    public enum Jichuleixing
    {
        砂石90,
        砂石120,
        砂石150,
        砂石180,
        砼基90,
        砼基120,
        砼基150,
        砼基180,
        土弧90,
        土弧120,
        土弧150,
        土弧180,
        满包360,
        顶管
    }
}
