using CostAssistant.model;

namespace costassistant.model
{
    /// <summary>
    /// 项目列表中的一行：T_Project 的字段加上信息类型名称。
    /// </summary>
    public class Project_Temp : T_Project
    {
        private string _DataTypeName;

        /// <summary>
        /// 项目ID，即 T_Project.ID
        /// </summary>
        public string ProjectId { get { return ID; } set { ID = value; } }
        /// <summary>
        /// 信息类型名称（T_InfoType.Name）；DataType 仍是 T_InfoType.ID
        /// </summary>
        public string DataTypeName { get { return _DataTypeName; } set { _DataTypeName = value; } }
    }
}
