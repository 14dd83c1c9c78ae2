/*
 * An internal holder for one string key and fourteen nullable amounts, each exposed through a
 * plain get/set property. It stores only what callers put into it.
 */
namespace costassistant.model
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. It is not marked
    /// serializable.
    /// </summary>
    class PartnerTaizhang
    {
        private string _partner;
        private double? _keyan;
        private double? _dikan;
        private double? _sheji;
        private double? _daili;
        private double? _gaisuan;
        private double? _yusuan;
        private double? _toubiao;
        private double? _jiesuan;
        private double? _shenji;
        private double? _shigongziliao;
        private double? _qita;
        /// <summary>
        /// _heji, _yifu and _weifu are stored values, not derived ones. Nothing here computes them
        /// from the other amounts, so a caller that changes any part must update them itself.
        /// </summary>
        private double? _heji;
        private double? _yifu;
        private double? _weifu;

        public string partner { get { return _partner; } set { _partner = value; } }
        public double? keyan { get { return _keyan; } set { _keyan = value; } }
        public double? dikan { get { return _dikan; } set { _dikan = value; } }
        public double? sheji { get { return _sheji; } set { _sheji = value; } }
        public double? daili { get { return _daili; } set { _daili = value; } }
        public double? gaisuan { get { return _gaisuan; } set { _gaisuan = value; } }
        public double? yusuan { get { return _yusuan; } set { _yusuan = value; } }
        public double? toubiao { get { return _toubiao; } set { _toubiao = value; } }
        public double? jiesuan { get { return _jiesuan; } set { _jiesuan = value; } }
        public double? shenji { get { return _shenji; } set { _shenji = value; } }
        public double? shigongziliao { get { return _shigongziliao; } set { _shigongziliao = value; } }
        public double? qita { get { return _qita; } set { _qita = value; } }
        public double? heji { get { return _heji; } set { _heji = value; } }
        public double? yifu { get { return _yifu; } set { _yifu = value; } }
        public double? weifu { get { return _weifu; } set { _weifu = value; } }
    }
}
