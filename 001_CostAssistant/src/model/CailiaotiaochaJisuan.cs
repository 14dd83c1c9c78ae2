/*
 * A plain serializable data holder. It has ten string fields and two nullable double fields, each
 * wrapped by a get/set property that stores the value unchanged. No parsing or validation happens
 * here, so figures such as yongliang or xinxijia stay as whatever text callers assign, including
 * null or empty. The [Serializable] attribute lets runtime serializers write out the private
 * backing fields.
 */
using System;

namespace costassistant.model
{
    [Serializable()]
    public class CailiaotiaochaJisuan
    {
        string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        string _type;

        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        string _units;

        public string units
        {
            get { return _units; }
            set { _units = value; }
        }
        /// <summary>
        /// Held as text like the neighbouring figure fields; turning it into a number is up to the
        /// caller.
        /// </summary>
        string _yongliang;

        public string yongliang
        {
            get { return _yongliang; }
            set { _yongliang = value; }
        }
        string _fengxian;

        public string fengxian
        {
            get { return _fengxian; }
            set { _fengxian = value; }
        }
        string _xinxijia;

        public string xinxijia
        {
            get { return _xinxijia; }
            set { _xinxijia = value; }
        }
        string _geidingjia;

        public string geidingjia
        {
            get { return _geidingjia; }
            set { _geidingjia = value; }
        }

        string _toubiaojia;

        public string toubiaojia
        {
            get { return _toubiaojia; }
            set { _toubiaojia = value; }
        }
        string _shigongjia;

        public string shigongjia
        {
            get { return _shigongjia; }
            set { _shigongjia = value; }
        }
        /// <summary>
        /// Nullable, so a row with no computed value holds null, which is distinct from 0.
        /// </summary>
        double? _danjiacha;

        public double? danjiacha
        {
            get { return _danjiacha; }
            set { _danjiacha = value; }
        }
        double? _hejiacha;

        public double? hejiacha
        {
            get { return _hejiacha; }
            set { _hejiacha = value; }
        }
        string _comment;

        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
    }
}
