namespace costassistant.model
{
     /// <summary>
     /// 材料调差单位枚举（只有 3 个；材料调差表用 33 个单位的 costassistant.toolbox.cailiaotiaocha.TiaochaUnit）
     /// </summary>
    public enum TiaochaUnit
    {
        t,
        m3,
        kg

    }
}
