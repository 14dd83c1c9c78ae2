/*
 * A serializable data holder with no logic of its own: one string property and a set of Double?
 * properties, each wrapping a private backing field through a plain get/set pair, plus one
 * non-nullable double, paixu. No setter validates, converts or rounds its input, and no member
 * reads another, so values can be set in any order and are returned exactly as stored.
 */
using System;


namespace costassistant.model
{
    /// <summary>
    /// Formatters that honour this attribute, such as BinaryFormatter, write the private backing
    /// fields by name, so renaming one of them changes the stored form and breaks reading data
    /// saved earlier.
    /// </summary>
    [Serializable]
    public class Bihou
    {

        /// <summary>
        /// This field has no initializer, so guanjing reads as null until it is set; the setter
        /// also accepts null or an empty string.
        /// </summary>
        private String guanjingValue;

        public String guanjing
        {
            get
            {
                return this.guanjingValue;
            }
            set
            {
                this.guanjingValue = value;
            }
        }

        /// <summary>
        /// The null initializer means "no value yet", which stays distinct from 0.0; every Double?
        /// field below follows the same rule, and its setter stores negatives, NaN or null
        /// unchanged.
        /// </summary>
        private Double? igangtongValue = null;

        public Double? Igangtong
        {
            get
            {
                return this.igangtongValue;
            }
            set
            {
                this.igangtongValue = value;
            }
        }

        private Double? iigangtongValue = null;

        public Double? IIgangtong
        {
            get
            {
                return this.iigangtongValue;
            }
            set
            {
                this.iigangtongValue = value;
            }
        }
        private Double? iiigangtongValue = null;

        public Double? IIIgangtong
        {
            get
            {
                return this.iiigangtongValue;
            }
            set
            {
                this.iiigangtongValue = value;
            }
        }
        private Double? itongValue = null;

        public Double? Itong
        {
            get
            {
                return this.itongValue;
            }
            set
            {
                this.itongValue = value;
            }
        }
        private Double? iitongValue = null;

        public Double? IItong
        {
            get
            {
                return this.iitongValue;
            }
            set
            {
                this.iitongValue = value;
            }
        }
        private Double? iyutongValue = null;

        public Double? Iyutong
        {
            get
            {
                return this.iyutongValue;
            }
            set
            {
                this.iyutongValue = value;
            }
        }
        private Double? iiyutongValue = null;

        public Double? IIyutong
        {
            get
            {
                return this.iiyutongValue;
            }
            set
            {
                this.iiyutongValue = value;
            }
        }
        private Double? iiiyutongValue = null;

        public Double? IIIyutong
        {
            get
            {
                return this.iiiyutongValue;
            }
            set
            {
                this.iiiyutongValue = value;
            }
        }

        /// <summary>
        /// HDPE, UPVC and PE use the same nullable pattern, so callers must check HasValue before
        /// doing arithmetic on them.
        /// </summary>
        private Double? hdpeValue = null;

        public Double? HDPE
        {
            get
            {
                return this.hdpeValue;
            }
            set
            {
                this.hdpeValue = value;
            }
        }

        private Double? upvcValue = null;

        public Double? UPVC
        {
            get
            {
                return this.upvcValue;
            }
            set
            {
                this.upvcValue = value;
            }
        }


        private Double? peValue = null;

        public Double? PE
        {
            get
            {
                return this.peValue;
            }
            set
            {
                this.peValue = value;
            }
        }

        /// <summary>
        /// The three fields from here on keep the same null-means-unset rule as the ones above.
        /// </summary>
        private Double? zhutieguanValue = null;

        public Double? zhutieguan
        {
            get
            {
                return this.zhutieguanValue;
            }
            set
            {
                this.zhutieguanValue = value;
            }
        }

        private Double? hanjiegangguanValue = null;

        public Double? hanjiegangguan
        {
            get
            {
                return this.hanjiegangguanValue;
            }
            set
            {
                this.hanjiegangguanValue = value;
            }
        }


        private Double? duxingangguanValue = null;

        public Double? duxingangguan
        {
            get
            {
                return this.duxingangguanValue;
            }
            set
            {
                this.duxingangguanValue = value;
            }
        }

        /// <summary>
        /// Unlike the other numeric fields, this one cannot be null: it starts at 0.0, so a new
        /// object always reports paixu as 0.0.
        /// </summary>
        private Double paixuValue = 0.0;

        /// <summary>
        /// The property is typed double while the field is Double; both are System.Double, so no
        /// conversion happens.
        /// </summary>
        public double paixu
        {
            get
            {
                return this.paixuValue;
            }
            set
            {
                this.paixuValue = value;
            }
        }


    }
}
