/*
 * Holds one revenue or cost entry. String fields store the id, the kind, the source or payer, the
 * date, a mark, the user, a delete flag and a uuid. The amount is a nullable double, and isSave is
 * a bool. This class sits in CostAssistant.model, which case-sensitive C# treats as a namespace
 * separate from costassistant.model. Unlike the other model classes, it has no [Serializable]
 * attribute.
 */
namespace CostAssistant.model
{
    public class T_ShouzhiBeizhu 
    {
        /// <summary>
        /// New instances start with isSave true; object initializers run after the constructor, so
        /// they can still set it false.
        /// </summary>
        public T_ShouzhiBeizhu()
        {
            this.isSave = true;
        }
        string _id;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        string _revenueOrCost;

        public string revenueOrCost
        {
            get { return _revenueOrCost; }
            set { _revenueOrCost = value; }
        }
        string _revenueSourceOrPaymentObject;

        public string revenueSourceOrPaymentObject
        {
            get { return _revenueSourceOrPaymentObject; }
            set
            {
                _revenueSourceOrPaymentObject = value;
              
            }

        }
        /// <summary>
        /// Null means no amount has been entered, as opposed to 0.
        /// </summary>
        double? _money;

        public double? money
        {
            get { return _money; }
            set { _money = value; }
        }
     
        /// <summary>
        /// Stored as a string with no format enforced, so any text is accepted.
        /// </summary>
        string _date;

        public string date
        {
            get { return _date; }
            set {  
                _date = value;
            }
        }
        string _mark;

        public string mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        string _userid;

        public string userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// The delete flag is kept as text; no values are defined here.
        /// </summary>
        string _isDel;

        public string isDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }

        
        string _uuid;

        public string uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }
        bool _isSave;

        public bool isSave
        {
            get { return _isSave; }
            set { _isSave = value; }
        }
    }
}
