namespace Update.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.WebServiceSoap")]
    public interface WebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult Save(Update.ServiceReference.User user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ModifyPwd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult ModifyPwd(string code, string Phone, string Pwd, string Pwd2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetVerificationCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult GetVerificationCode(string Phone);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Register", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult Register(string Nick, string Pwd, string Pwd2, string Phone, string Gender, string code, string InviteCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult Login(string Phone, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ProjectListByToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult ProjectListByToken(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveProject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult SaveProject(string token, Update.ServiceReference.InfoType[] types, Update.ServiceReference.Project[] projects, Update.ServiceReference.ProjectUser[] users, Update.ServiceReference.ProjectUserMapping[] mapping);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInfoPriceList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.GridDataResultOfPriceInfo GetInfoPriceList(int startIndex, int Count);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAttachmentCategoryByToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.GridDataResultOfAttachmentCategory GetAttachmentCategoryByToken(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.GridDataResultOfPriceInfo Get(string s);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsNewByToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.ExtResult IsNewByToken(string token, System.DateTime lastUpdateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getProvinceForPriceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] getProvinceForPriceInfo(string orgionName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getRegion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.TempRegion[] getRegion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCityForPriceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] getCityForPriceInfo(string provinceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCountyForPriceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] getCountyForPriceInfo(string cityName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListByParm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.GridDataResultOfPriceInfo ListByParm(string keyWords, string orgionName, string provinceName, string cityName, string CountyName, string startTime, string endTime, int PageIndex, int PageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProductByToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.GridDataResultOfUser_Product_Mapping GetProductByToken(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLastVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Update.ServiceReference.LastVersion GetLastVersion();
    }
}
