/*
 * Holds one fee line for a project partner as mutable fields: text for the project, partner, data
 * type, date and remark, and doubles for the amount, paid and unpaid sums. Every property reads
 * and writes its own backing field directly, so nothing checks, formats or links the values to
 * each other.
 */
namespace costassistant.model
{
    /// <summary>
    /// 项目合作伙伴费用明细
    /// </summary>
    public class PartnerFeeDetailRecord
    {
        string _projectName;
        string _projectPartner;
        string _dataType;
        double _cost;
        /// <summary>
        /// Kept as text, so no parsing or format check happens when it is set.
        /// </summary>
        string _commitDate;
        string _mark;
        double _payment;
        /// <summary>
        /// Not computed from _cost and _payment; setting either leaves this value unchanged, and
        /// all three start at 0.
        /// </summary>
        double _unpayment;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        /// <summary>
        /// 合作伙伴名称
        /// </summary>
        public string projectPartner
        {
            get { return _projectPartner; }
            set { _projectPartner = value; }
        }
        /// <summary>
        /// 数据类型
        /// </summary>
        public string dataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public double cost
        {
            get { return _cost; }
            set { _cost = value;}
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        public string commitDate
        {
            get { return _commitDate; }
            set { _commitDate = value;}
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        /// <summary>
        /// 付款
        /// </summary>
        public double payment
        {
            get { return _payment; }
            set { _payment = value; }
        }
        /// <summary>
        /// 未付款
        /// </summary>
        public double unpayment
        {
            get { return _unpayment; }
            set { _unpayment = value; }
        }

        
    }
}
