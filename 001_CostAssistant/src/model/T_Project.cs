/*
 * A serializable record of a single project, kept entirely as fields behind plain get/set
 * properties. Dates, flags and identifiers are held as strings, and amounts as non-nullable
 * doubles. It performs no parsing or checks.
 */
using System;

namespace CostAssistant.model
{
    /// <summary>
    /// Binary serialization records these private field names, so renaming or retyping a backing
    /// field changes the stored shape.
    /// </summary>
    [System.Serializable]
    public class T_Project{

        private string _ID;
        private string _Name;
        private string _Consigner;
        private string _Unit;
        /// <summary>
        /// _CommitDate and _CreateTime are plain strings with no parsing or format check. Ordering
        /// them compares text, so "9" sorts after "10".
        /// </summary>
        private string _CommitDate;
        private string _Text;
        private string _ProgressState;
        /// <summary>
        /// _ContractAmount and _Payment are non-nullable, so they are 0 on a new instance. A
        /// missing amount and a zero amount cannot be told apart.
        /// </summary>
        private double _ContractAmount;
        private string _CashBack;
        private string _Mark;
        private string _DataType;
        private string _SubjectsType;
        private string _Miniature;
        private string _CreateTime;
        private int _UserId;
        /// <summary>
        /// _IsDel and _isSuoding are free text, not bool, so any reader must match the exact
        /// strings writers store.
        /// </summary>
        private string _IsDel;
        private string _isSuoding;
        private double _Payment;
        private string _uuid;
        

        public string ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Consigner { get { return _Consigner; } set { _Consigner = value; } }
        public string Unit { get { return _Unit; } set { _Unit = value; } }
        public string CommitDate { get { return _CommitDate; } set { _CommitDate = value; } }
        public string Text { get { return _Text; } set { _Text = value; } }
        public string ProgressState { get { return _ProgressState; } set { _ProgressState = value; } }
        public double ContractAmount { get { return _ContractAmount; } set { _ContractAmount = value; } }
        public string CashBack { get { return _CashBack; } set { _CashBack = value; } }
        public string Mark { get { return _Mark; } set { _Mark = value; } }
        public string DataType { get { return _DataType; } set { _DataType = value; } }
        public string SubjectsType { get { return _SubjectsType; } set { _SubjectsType = value; } }
        public string Miniature { get { return _Miniature; } set { _Miniature = value; } }
        public string CreateTime { get { return _CreateTime; } set { _CreateTime = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string IsDel { get { return _IsDel; } set { _IsDel = value; } }
        public string isSuoding { get { return _isSuoding; } set { _isSuoding = value; } }
        public double Payment { get { return _Payment; } set { _Payment = value; } }
        public string uuid { get { return _uuid; } set { _uuid = value; } }
    }       
}
