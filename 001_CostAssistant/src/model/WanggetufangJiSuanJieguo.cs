/*
 * Holds the numbers and text labels of one calculation result as a serializable record and does no
 * calculation itself. Every property is a plain get/set over its own private field, with no
 * validation and no link between properties, so setting a number never updates its matching label
 * string. The numbers are Nullable<double>, so an unset value stays null rather than 0, and the
 * strings default to null.
 */
using costassistant.Util;
using System;
using System.Windows;
using System.Data.SQLite;


namespace costassistant.model
{
    /// <summary>
    /// With the formatter-based serialization this attribute enables, the private fields are
    /// written by name. Renaming a backing field such as H1d therefore changes the serialized form
    /// and stops earlier saved data from reading back.
    /// </summary>
    [Serializable]
    public class WanggetufangJiSuanJieguo
    {

        /// <summary>
        /// H1 to H4 each come as three values (plain, _ziran and _sheji) in the same pattern. Any
        /// one of them may be null while the others are set.
        /// </summary>
        private Nullable<double> H1d;

        public Nullable<double> H1 {
            get { return this.H1d; }
            set { this.H1d = value; }
        }
        private Nullable<double> H1_zirand;

        public Nullable<double> H1_ziran {
            get { return this.H1_zirand; }
            set { this.H1_zirand = value; }
        }
        private Nullable<double> H1_shejid;

        public Nullable<double> H1_sheji {
            get { return this.H1_shejid; }
            set { this.H1_shejid = value; }
        }
        private Nullable<double> H2d;

        public Nullable<double> H2 {
            get { return this.H2d; }
            set { this.H2d = value; }
        }
        private Nullable<double> H2_zirand;

        public Nullable<double> H2_ziran {
            get { return this.H2_zirand; }
            set { this.H2_zirand = value; }
        }
        private Nullable<double> H2_shejid;

        public Nullable<double> H2_sheji {
            get { return this.H2_shejid; }
            set { this.H2_shejid = value; }
        }
        private Nullable<double> H3d;

        public Nullable<double> H3 {
            get { return this.H3d; }
            set { this.H3d = value; }
        }
        private Nullable<double> H3_zirand;

        public Nullable<double> H3_ziran {
            get { return this.H3_zirand; }
            set { this.H3_zirand = value; }
        }
        private Nullable<double> H3_shejid;

        public Nullable<double> H3_sheji {
            get { return this.H3_shejid; }
            set { this.H3_shejid = value; }
        }
        private Nullable<double> H4d;

        public Nullable<double> H4 {
            get { return this.H4d; }
            set { this.H4d = value; }
        }
        private Nullable<double> H4_zirand;

        public Nullable<double> H4_ziran {
            get { return this.H4_zirand; }
            set { this.H4_zirand = value; }
        }
        private Nullable<double> H4_shejid;

        public Nullable<double> H4_sheji {
            get { return this.H4_shejid; }
            set { this.H4_shejid = value; }
        }
        /// <summary>
        /// A, B and C are separate nullable values, and no relation between them is enforced.
        /// </summary>
        private Nullable<double> Ad;

        public Nullable<double> A {
            get { return this.Ad; }
            set { this.Ad = value; }
        }
        /// <summary>
        /// These label strings are stored next to tufangRatio and shifangRatio but are not derived
        /// from them.
        /// </summary>
        private string tufangRatio_labeld;

        public string tufangRatio_label {
            get { return this.tufangRatio_labeld; }
            set { this.tufangRatio_labeld = value; }
        }
        private string shifangRatio_labeld;

        public string shifangRatio_label {
            get { return this.shifangRatio_labeld; }
            set { this.shifangRatio_labeld = value; }
        }
        /// <summary>
        /// Callers must check HasValue before using a ratio, because an unset ratio is null and
        /// reading .Value would throw InvalidOperationException.
        /// </summary>
        private Nullable<double> tufangRatiod;

        public Nullable<double> tufangRatio {
            get { return this.tufangRatiod; }
            set { this.tufangRatiod = value; }
        }
        private Nullable<double> shifangRatiod;

        public Nullable<double> shifangRatio {
            get { return this.shifangRatiod; }
            set { this.shifangRatiod = value; }
        }
        private Nullable<double> Bd;

        public Nullable<double> B {
            get { return this.Bd; }
            set { this.Bd = value; }
        }
        private Nullable<double> Cd;

        public Nullable<double> C {
            get { return this.Cd; }
            set { this.Cd = value; }
        }
        /// <summary>
        /// Six label strings for wafang, watu, washi, tianfang, tiantu and tianshi; nothing in this
        /// class fills them.
        /// </summary>
        private string wafang_labeld;

        public string wafang_label {
            get { return this.wafang_labeld; }
            set { this.wafang_labeld = value; }
        }
        private string watu_labeld;

        public string watu_label {
            get { return this.watu_labeld; }
            set { this.watu_labeld = value; }
        }
        private string washi_labeld;

        public string washi_label {
            get { return this.washi_labeld; }
            set { this.washi_labeld = value; }
        }
        private string tianfang_labeld;

        public string tianfang_label {
            get { return this.tianfang_labeld; }
            set { this.tianfang_labeld = value; }
        }
        private string tiantu_labeld;

        public string tiantu_label {
            get { return this.tiantu_labeld; }
            set { this.tiantu_labeld = value; }
        }
        private string tianshi_labeld;

        public string tianshi_label {
            get { return this.tianshi_labeld; }
            set { this.tianshi_labeld = value; }
        }
        /// <summary>
        /// Numeric counterparts of the watu, washi, tiantu and tianshi labels, each null until a
        /// caller sets it.
        /// </summary>
        private Nullable<double> watud;

        public Nullable<double> watu {
            get { return this.watud; }
            set { this.watud = value; }
        }
        private Nullable<double> washid;

        public Nullable<double> washi {
            get { return this.washid; }
            set { this.washid = value; }
        }
        private Nullable<double> tiantud;

        public Nullable<double> tiantu {
            get { return this.tiantud; }
            set { this.tiantud = value; }
        }
        private Nullable<double> tianshid;

        public Nullable<double> tianshi {
            get { return this.tianshid; }
            set { this.tianshid = value; }
        }
        /// <summary>
        /// wafang_jieyu and tianfang_jieyu are stored independently, and nothing here computes
        /// either one from the other values.
        /// </summary>
        private Nullable<double> wafang_jieyud;

        public Nullable<double> wafang_jieyu {
            get { return this.wafang_jieyud; }
            set { this.wafang_jieyud = value; }
        }
        private Nullable<double> tianfang_jieyud;

        public Nullable<double> tianfang_jieyu {
            get { return this.tianfang_jieyud; }
            set { this.tianfang_jieyud = value; }
        }
        /// <summary>
        /// These label strings are kept apart from the jieyu numbers, so any code that changes a
        /// number must set its label too.
        /// </summary>
        private string wafang_jieyu_labeld;

        public string wafang_jieyu_label {
            get { return this.wafang_jieyu_labeld; }
            set { this.wafang_jieyu_labeld = value; }
        }
        private string tianfang_jieyu_labeld;

        public string tianfang_jieyu_label {
            get { return this.tianfang_jieyu_labeld; }
            set { this.tianfang_jieyu_labeld = value; }
        }
        /// <summary>
        /// diaopeifangan and comment are plain text carried along with the result and are never
        /// read by this class.
        /// </summary>
        private string diaopeifanganv;

        public string diaopeifangan {
            get { return this.diaopeifanganv; }
            set { this.diaopeifanganv = value; }
        }
        private string commentv;

        public string comment {
            get { return this.commentv; }
            set { this.commentv = value; }
        }
    }
}
