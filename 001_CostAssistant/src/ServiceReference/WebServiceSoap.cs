namespace CostAssistant.ServiceReference {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.WebServiceSoap")]
    public interface WebServiceSoap {
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Save", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult Save(CostAssistant.ServiceReference.User user);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUser", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult GetUser(string token);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ModifyPwd", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult ModifyPwd(string code, string Phone, string Pwd, string Pwd2);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetVerificationCode", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult GetVerificationCode(string Phone);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Register", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult Register(string Nick, string Pwd, string Pwd2, string Phone, string Gender, string code, string InviteCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostAssistant.ServiceReference.ExtResult Login(string Phone, string Pwd, string IP, string DeviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ProjectListByToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostAssistant.ServiceReference.ExtResult ProjectListByToken(string token);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DetectionLogin", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult DetectionLogin(string token, string IP, string Device);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListFinancialBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostAssistant.ServiceReference.ExtResult ListFinancialBalance(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveFinancialBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostAssistant.ServiceReference.ExtResult SaveFinancialBalance(string token, CostAssistant.ServiceReference.FinancialBalance[] balances);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveProject", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult SaveProject(string token, CostAssistant.ServiceReference.InfoType[] types, CostAssistant.ServiceReference.Project[] projects, CostAssistant.ServiceReference.ProjectUser[] users, CostAssistant.ServiceReference.ProjectUserMapping[] mapping);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoPriceList", ReplyAction="*")]
        CostAssistant.ServiceReference.GridDataResultOfPriceInfo GetInfoPriceList(int startIndex, int Count);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAttachmentCategoryByToken", ReplyAction="*")]
        CostAssistant.ServiceReference.GridDataResultOfAttachmentCategory GetAttachmentCategoryByToken(string token);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get", ReplyAction="*")]
        CostAssistant.ServiceReference.GridDataResultOfPriceInfo Get(string s);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsNewByToken", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult IsNewByToken(string token, System.DateTime lastUpdateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getProvinceForPriceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] getProvinceForPriceInfo(string orgionName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getRegion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostAssistant.ServiceReference.TempRegion[] getRegion();
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCityForPriceInfo", ReplyAction="*")]
        string[] getCityForPriceInfo(string provinceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCountyForPriceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] getCountyForPriceInfo(string cityName);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListByParm", ReplyAction="*")]
        CostAssistant.ServiceReference.GridDataResultOfPriceInfo ListByParm(string keyWords, string orgionName, string provinceName, string cityName, string CountyName, string startTime, string endTime, int PageIndex, int PageSize);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProductByToken", ReplyAction="*")]
        CostAssistant.ServiceReference.GridDataResultOfUser_Product_Mapping GetProductByToken(string token);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLastVersion", ReplyAction="*")]
        CostAssistant.ServiceReference.LastVersion GetLastVersion();
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadImg", ReplyAction="*")]
        CostAssistant.ServiceReference.ExtResult UploadImg(string token, string pic, string picName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckPhoneExist", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CostAssistant.ServiceReference.ExtResult CheckPhoneExist(string phone);
    }
}
