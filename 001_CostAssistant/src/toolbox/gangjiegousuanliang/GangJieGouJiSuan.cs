using costassistant.model;
using System;
using System.ComponentModel;

namespace costassistant.toolbox.gangjiegousuanliang
{
    /// <summary>
    /// 工程量计算稿的一行：构件名称、规格、型号、单位、长度(m)、数量，算出的重量(kg)和油漆面积(m2)。
    /// Saved whole through SaveToDisk, so the fields are what the worked file stores.
    /// </summary>
    [Serializable]
    public class GangJieGouJiSuan : INotifyPropertyChanged
    {
        // The grid shows heavy and area again when the calculation changes them.
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string name { get; set; }
        public string size { get; set; }
        public GangType? type { get; set; }
        public GangUnit? unit { get; set; }
        public double? length { get; set; }
        public double? count { get; set; }

        private double? heavy1;
        public double? heavy
        {
            get { return heavy1; }
            set { heavy1 = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("heavy")); }
        }
        private double? area1;
        public double? area
        {
            get { return area1; }
            set { area1 = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("area")); }
        }
        public string comment { get; set; }
    }
}
