using System;

namespace costassistant.model
{
    /// <summary>
    /// Marked Serializable so instances can go through binary serialization. Any property added
    /// must have a serializable type.
    /// </summary>
    [System.Serializable]
    public class JichuMuban
    {
        /// <summary>
        /// 管径
        /// </summary>
        public string guanjing { get; set; }
        /// <summary>
        /// 砼基90° 模板 (m²/m)
        /// </summary>
        public double? tongji90 { get; set; }
        /// <summary>
        /// 砼基120° 模板 (m²/m)
        /// </summary>
        public double? tongji120 { get; set; }
        /// <summary>
        /// 砼基150° 模板 (m²/m)
        /// </summary>
        public double? tongji150 { get; set; }
        /// <summary>
        /// 砼基180° 模板 (m²/m)
        /// </summary>
        public double? tongji180 { get; set; }
        /// <summary>
        /// 满包360° 模板 (m²/m)
        /// </summary>
        public double? manbao360 { get; set; }
        /// <summary>
        /// HDPE弯管数量
        /// </summary>
        public double? HDPE { get; set; }
        /// <summary>
        /// UPVC弯管数量
        /// </summary>
        public double? UPVC { get; set; }
        /// <summary>
        /// PE弯管数量
        /// </summary>

        public double? PE { get; set; }
        /// <summary>
        /// 铸铁管数量
        /// </summary>
        public double? zhutieguan { get; set; }
        /// <summary>
        /// 焊接钢管的数量
        /// </summary>
        public double? hanjiegangguan { get; set; }
        /// <summary>
        /// 镀锌钢管的数量
        /// </summary>


        public double? duxingangguan { get; set; }

        /// <summary>
        /// paixu is a plain double, unlike the counts above, so an unset instance holds 0.
        /// </summary>
        public double paixu { get; set; }



    }
}
