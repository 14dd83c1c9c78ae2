namespace costassistant.toolbox.cailiaotiaocha
{
     /// <summary>
     /// 材料调差单位枚举
     /// </summary>
     public enum TiaochaUnit
     {
         m,
         m2,
         m3,
         kg,
         t,
         台,
         套,
         个,
         根,
         株,
         盒,
         件,
         节,
         卷,
         块,
         匹,
         片,
         瓶,
         组,
         把,
         部,
         串,
         床,
         袋,
         度,
         对,
         付,
         幅,
         工日,
         百个,
         百根,
         百只,
         台班
     }
}
