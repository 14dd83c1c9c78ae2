namespace costassistant.model
{
      public enum GangType
      {
          H型钢,
          C型钢,
          Z型钢,
          工字钢,
          槽钢,
          角钢,
          圆钢,
          圆管,
          圆管圆钢,
          钢板,
          矩管,
          扁钢,
          方钢,
          六角钢,
          八角钢,
          钢材按重量计,
          其他非钢材构件
      }
}
