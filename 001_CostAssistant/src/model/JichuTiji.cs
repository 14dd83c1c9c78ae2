/*
 * Carries one record of numeric values keyed by the string guanjing, with shashi and tongji groups
 * at suffixes 90, 120, 150 and 180, single values HDPE, UPVC, PE and three more, and a paixu
 * number. Every value member except paixu is a nullable double over its own backing field, so an
 * unset entry reads null rather than 0. The class is marked serializable, so runtime serialization
 * can handle whole instances.
 */
using System;

namespace costassistant.model
{
    /// <summary>
    /// Runtime serialization stores the private fields, such as shashi901, not the properties, so
    /// renaming a backing field changes the serialized shape.
    /// </summary>
    [Serializable]
    public class JichuTiji
    {
        private string guanjing1;
        public string guanjing
        {
            get { return guanjing1; }
            set { guanjing1 = value; }
        }

        /// <summary>
        /// Callers must test HasValue or use ?? before arithmetic, because lifted operators
        /// propagate null: shashi90 being null plus 5 gives null, not 5.
        /// </summary>
        private double? shashi901;
        public double? shashi90
        {
            get { return shashi901; }
            set { shashi901 = value; }
        }

        private double? shashi1201;
        public double? shashi120
        {
            get { return shashi1201; }
            set { shashi1201 = value; }
        }

        private double? shashi1501;
        public double? shashi150
        {
            get { return shashi1501; }
            set { shashi1501 = value; }
        }

        private double? shashi1801;
        public double? shashi180
        {
            get { return shashi1801; }
            set { shashi1801 = value; }
        }

        private double? tongji901;
        public double? tongji90
        {
            get { return tongji901; }
            set { tongji901 = value; }
        }

        private double? tongji1201;
        public double? tongji120
        {
            get { return tongji1201; }
            set { tongji1201 = value; }
        }

        private double? tongji1501;
        public double? tongji150
        {
            get { return tongji1501; }
            set { tongji1501 = value; }
        }

        private double? tongji1801;
        public double? tongji180
        {
            get { return tongji1801; }
            set { tongji1801 = value; }
        }

        private double? HDPE1;
        public double? HDPE
        {
            get { return HDPE1; }
            set { HDPE1 = value; }
        }

        private double? UPVC1;
        public double? UPVC
        {
            get { return UPVC1; }
            set { UPVC1 = value; }
        }

        private double? PE1;
        public double? PE
        {
            get { return PE1; }
            set { PE1 = value; }
        }

        private double? zhutieguan1;
        public double? zhutieguan
        {
            get { return zhutieguan1; }
            set { zhutieguan1 = value; }
        }

        private double? hanjiegangguan1;
        public double? hanjiegangguan
        {
            get { return hanjiegangguan1; }
            set { hanjiegangguan1 = value; }
        }

        private double? duxingangguan1;
        public double? duxingangguan
        {
            get { return duxingangguan1; }
            set { duxingangguan1 = value; }
        }

        /// <summary>
        /// Not nullable, so a record whose paixu was never set reads 0 and cannot be told apart
        /// from one explicitly set to 0.
        /// </summary>
        private double paixu1;

        public double paixu
        {
            get { return paixu1; }
            set { paixu1 = value; }
        }
    }
}
