/*
 * Holds one row of a project fee breakdown: ten private fields, each behind a get/set property
 * with no checks, so the record carries exactly what its filler assigns. Amounts are doubles and
 * the submission date is text.
 */
namespace costassistant.model
{
    /// <summary>
    /// 项目收费明细
    /// </summary>
    public class ProjectFeeDetailRecord
    {
        string _projectName;
        string _consigner;
        string _chengjiefang;
        string _ziliaoleixing;
        /// <summary>
        /// The contract amount, received and outstanding values are set separately. Nothing here
        /// keeps unpayment equal to feiyong minus payment; 10, 4 and 6 only line up if the filler
        /// computes the 6.
        /// </summary>
        double _feiyong;
        double _payment;
        double _unpayment;
        /// <summary>
        /// Kept as a string, so any date format or empty text passes through unchanged.
        /// </summary>
        string _tijiaoriqi;
        string _ziliaoneirong;
        string _beizhu;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string projectName { get { return _projectName; } set { _projectName = value; } }
        /// <summary>
        /// 委托方
        /// </summary>
        public string consigner { get { return _consigner; } set { _consigner = value; } }
        /// <summary>
        /// 承接方
        /// </summary>
        public string chengjiefang { get { return _chengjiefang; } set { _chengjiefang = value; } }
        /// <summary>
        /// 资料类型
        /// </summary>
        public string ziliaoleixing { get { return _ziliaoleixing; } set { _ziliaoleixing = value; } }
        /// <summary>
        /// 费用（合同金额）
        /// </summary>
        public double feiyong { get { return _feiyong; } set { _feiyong = value; } }
        /// <summary>
        /// 已回
        /// </summary>
        public double payment { get { return _payment; } set { _payment = value; } }
        /// <summary>
        /// 未回
        /// </summary>
        public double unpayment { get { return _unpayment; } set { _unpayment = value; } }
        /// <summary>
        /// 提交日期
        /// </summary>
        public string tijiaoriqi { get { return _tijiaoriqi; } set { _tijiaoriqi = value; } }
        /// <summary>
        /// 资料内容
        /// </summary>
        public string ziliaoneirong { get { return _ziliaoneirong; } set { _ziliaoneirong = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string beizhu { get { return _beizhu; } set { _beizhu = value; } }
    }
}
