namespace costassistant.model
{
    /// <summary>
    /// 管径枚举
    /// </summary>
     public enum Guanjing
     {
         DN100,
         DN150,
         DN200,
         DN250,
         DN300,
         DN350,
         DN400,
         DN450,
         DN500,
         DN600,
         DN700,
         DN800,
         DN900,
         DN1000,
         DN1100,
         DN1200,
         DN1350,
         DN1400,
         DN1500,
         DN1600,
         DN1650,
         DN1800,
         DN2000,
         DN2200,
         DN2400,
         DN2600,
         DN2800,
         DN3000 
     }
}
