namespace Update.ServiceReference {


    /// <summary>
    /// The client of the web service, with what MainWindow calls: the endpoint of App.config, or
    /// a binding and an address given.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebServiceSoapClient : System.ServiceModel.ClientBase<Update.ServiceReference.WebServiceSoap> {
        public WebServiceSoapClient() {
        }
        
        public WebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Update.ServiceReference.LastVersion GetLastVersion() {
            return base.Channel.GetLastVersion();
        }
    }
}
