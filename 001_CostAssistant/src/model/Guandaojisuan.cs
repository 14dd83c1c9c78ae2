/*
 * A serializable record made of one string key, several string fields and many nullable numeric
 * quantities. Each value is exposed through a plain get/set property that wraps a private backing
 * field. It has no constructor logic, validation or computation, so callers fill and read every
 * value themselves.
 */
using System;

namespace costassistant.model
{
    /// <summary>
    /// Runtime binary serialization stores the private field names and types, so renaming or
    /// retyping the backing fields below changes the serialized shape and can stop previously saved
    /// instances from loading.
    /// </summary>
    [System.Serializable]
    public class Guandaojisuan
    {
        
         /// <summary>
         /// String fields start as null, not empty, on a new instance, so readers must handle null
         /// before comparing or trimming.
         /// </summary>
         private string _jiedianbianhao;
         /// <summary>
         /// The numeric values are double? so an unentered value stays null instead of looking like
         /// zero. C# lifted arithmetic propagates null: null + 5.0 gives null, not 5.0.
         /// </summary>
         private double? _guandingfutu;
         private double? _pingmianjuli;
         private string _guancai;
         private string _guanjing;
         private double? _podu;
         private double? _gongzuomiankuan;
         private double? _goucaokaiwapodu;
         private string _jichuleixing;
         /// <summary>
         /// These is-prefixed members hold text, not bool. Nothing here limits their content, so
         /// every reader and writer must agree on the exact strings stored.
         /// </summary>
         private string _ispolu;
         private string _iswaibibaowen;
         private string _iswaibifangfu;
         private string _isneibifangfu;
         private string _isjiaqiao;
         private string _isdaohongguohe;
         private double? _guanchang;
         private double? _shashi;
         private double? _tongji;
         private double? _muban;
         private double? _futushendu;
         private double? _watu_qingdan;
         private double? _watu_dinge;
         private double? _tiantu_qingdan;
         private double? _tiantu_dinge;
         private double? _waibibaowen;
         private double? _waibifangfu;
         private double? _neibifangfu;
         private double? _poluhuifu;
         private double? _jiaqiao;
         /// <summary>
         /// Each property reads and writes its field directly, with no rounding and no change
         /// notification, so WPF bindings will not refresh when a value is set from code.
         /// </summary>
         public string jiedianbianhao { get { return _jiedianbianhao; } set { _jiedianbianhao = value; } }
         public double? guandingfutu { get { return _guandingfutu; } set { _guandingfutu = value; } }
         public double? pingmianjuli { get { return _pingmianjuli; } set { _pingmianjuli = value; } }
         public string guancai { get { return _guancai; } set { _guancai = value; } }
         public string guanjing { get { return _guanjing; } set { _guanjing = value; } }
         public double? podu { get { return _podu; } set { _podu = value; } }
         public double? gongzuomiankuan { get { return _gongzuomiankuan; } set { _gongzuomiankuan = value; } }
         public double? goucaokaiwapodu { get { return _goucaokaiwapodu; } set { _goucaokaiwapodu = value; } }
         public string jichuleixing { get { return _jichuleixing; } set { _jichuleixing = value; } }
         public string ispolu { get { return _ispolu; } set { _ispolu = value; } }
         public string iswaibibaowen { get { return _iswaibibaowen; } set { _iswaibibaowen = value; } }
         public string iswaibifangfu { get { return _iswaibifangfu; } set { _iswaibifangfu = value; } }
         public string isneibifangfu { get { return _isneibifangfu; } set { _isneibifangfu = value; } }
         public string isjiaqiao { get { return _isjiaqiao; } set { _isjiaqiao = value; } }
         public string isdaohongguohe { get { return _isdaohongguohe; } set { _isdaohongguohe = value; } }
         public double? guanchang { get { return _guanchang; } set { _guanchang = value; } }
         public double? shashi { get { return _shashi; } set { _shashi = value; } }
         public double? tongji { get { return _tongji; } set { _tongji = value; } }
         public double? muban { get { return _muban; } set { _muban = value; } }
         public double? futushendu { get { return _futushendu; } set { _futushendu = value; } }
         public double? watu_qingdan { get { return _watu_qingdan; } set { _watu_qingdan = value; } }
         public double? watu_dinge { get { return _watu_dinge; } set { _watu_dinge = value; } }
         public double? tiantu_qingdan { get { return _tiantu_qingdan; } set { _tiantu_qingdan = value; } }
         public double? tiantu_dinge { get { return _tiantu_dinge; } set { _tiantu_dinge = value; } }
         public double? waibibaowen { get { return _waibibaowen; } set { _waibibaowen = value; } }
         public double? waibifangfu { get { return _waibifangfu; } set { _waibifangfu = value; } }
         public double? neibifangfu { get { return _neibifangfu; } set { _neibifangfu = value; } }
         public double? poluhuifu { get { return _poluhuifu; } set { _poluhuifu = value; } }
         public double? jiaqiao { get { return _jiaqiao; } set { _jiaqiao = value; } }

    }
}
