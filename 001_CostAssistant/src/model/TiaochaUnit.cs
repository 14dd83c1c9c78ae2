namespace costassistant.model
{
     /// <summary>
     /// 材料调差单位枚举
     /// </summary>
    public enum TiaochaUnit
    {
        t,
        m3,
        kg

    }
}
