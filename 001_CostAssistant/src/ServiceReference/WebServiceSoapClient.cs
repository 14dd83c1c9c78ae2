namespace CostAssistant.ServiceReference {
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebServiceSoapClient : System.ServiceModel.ClientBase<CostAssistant.ServiceReference.WebServiceSoap>, CostAssistant.ServiceReference.WebServiceSoap {
        public WebServiceSoapClient() {
        }
        
#if NETFRAMEWORK // WCF for .NET, which the tests use, names no endpoint configuration.
        public WebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
#endif
        
        public WebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public CostAssistant.ServiceReference.ExtResult Save(CostAssistant.ServiceReference.User user) {
            return base.Channel.Save(user);
        }
        
        public CostAssistant.ServiceReference.ExtResult GetUser(string token) {
            return base.Channel.GetUser(token);
        }
        
        public CostAssistant.ServiceReference.ExtResult ModifyPwd(string code, string Phone, string Pwd, string Pwd2) {
            return base.Channel.ModifyPwd(code, Phone, Pwd, Pwd2);
        }
        
        public CostAssistant.ServiceReference.ExtResult GetVerificationCode(string Phone) {
            return base.Channel.GetVerificationCode(Phone);
        }
        
        public CostAssistant.ServiceReference.ExtResult Register(string Nick, string Pwd, string Pwd2, string Phone, string Gender, string code, string InviteCode) {
            return base.Channel.Register(Nick, Pwd, Pwd2, Phone, Gender, code, InviteCode);
        }
        
        public CostAssistant.ServiceReference.ExtResult Login(string Phone, string Pwd, string IP, string DeviceId) {
            return base.Channel.Login(Phone, Pwd, IP, DeviceId);
        }
        
        public CostAssistant.ServiceReference.ExtResult ProjectListByToken(string token) {
            return base.Channel.ProjectListByToken(token);
        }
        
        public CostAssistant.ServiceReference.ExtResult DetectionLogin(string token, string IP, string Device) {
            return base.Channel.DetectionLogin(token, IP, Device);
        }
        
        public CostAssistant.ServiceReference.ExtResult ListFinancialBalance(string token) {
            return base.Channel.ListFinancialBalance(token);
        }
        
        public CostAssistant.ServiceReference.ExtResult SaveFinancialBalance(string token, CostAssistant.ServiceReference.FinancialBalance[] balances) {
            return base.Channel.SaveFinancialBalance(token, balances);
        }
        
        public CostAssistant.ServiceReference.ExtResult SaveProject(string token, CostAssistant.ServiceReference.InfoType[] types, CostAssistant.ServiceReference.Project[] projects, CostAssistant.ServiceReference.ProjectUser[] users, CostAssistant.ServiceReference.ProjectUserMapping[] mapping) {
            return base.Channel.SaveProject(token, types, projects, users, mapping);
        }
        
        public CostAssistant.ServiceReference.GridDataResultOfPriceInfo GetInfoPriceList(int startIndex, int Count) {
            return base.Channel.GetInfoPriceList(startIndex, Count);
        }
        
        public CostAssistant.ServiceReference.GridDataResultOfAttachmentCategory GetAttachmentCategoryByToken(string token) {
            return base.Channel.GetAttachmentCategoryByToken(token);
        }
        
        public CostAssistant.ServiceReference.GridDataResultOfPriceInfo Get(string s) {
            return base.Channel.Get(s);
        }
        
        public CostAssistant.ServiceReference.ExtResult IsNewByToken(string token, System.DateTime lastUpdateTime) {
            return base.Channel.IsNewByToken(token, lastUpdateTime);
        }
        
        public string[] getProvinceForPriceInfo(string orgionName) {
            return base.Channel.getProvinceForPriceInfo(orgionName);
        }
        
        public CostAssistant.ServiceReference.TempRegion[] getRegion() {
            return base.Channel.getRegion();
        }
        
        public string[] getCityForPriceInfo(string provinceName) {
            return base.Channel.getCityForPriceInfo(provinceName);
        }
        
        public string[] getCountyForPriceInfo(string cityName) {
            return base.Channel.getCountyForPriceInfo(cityName);
        }
        
        public CostAssistant.ServiceReference.GridDataResultOfPriceInfo ListByParm(string keyWords, string orgionName, string provinceName, string cityName, string CountyName, string startTime, string endTime, int PageIndex, int PageSize) {
            return base.Channel.ListByParm(keyWords, orgionName, provinceName, cityName, CountyName, startTime, endTime, PageIndex, PageSize);
        }
        
        public CostAssistant.ServiceReference.GridDataResultOfUser_Product_Mapping GetProductByToken(string token) {
            return base.Channel.GetProductByToken(token);
        }
        
        public CostAssistant.ServiceReference.LastVersion GetLastVersion() {
            return base.Channel.GetLastVersion();
        }
        
        public CostAssistant.ServiceReference.ExtResult UploadImg(string token, string pic, string picName) {
            return base.Channel.UploadImg(token, pic, picName);
        }
        
        public CostAssistant.ServiceReference.ExtResult CheckPhoneExist(string phone) {
            return base.Channel.CheckPhoneExist(phone);
        }
    }
}
