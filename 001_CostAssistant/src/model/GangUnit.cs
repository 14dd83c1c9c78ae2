namespace costassistant.model
{
     public enum GangUnit
     {
         m,
         m2,
         m3,
         t,
         kg,
         个,
         榀,
         架
     }
}
