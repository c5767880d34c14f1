namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoginBySession", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoginBySessionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string SessionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Handle;
        
        public LoginBySessionRequest() {
        }
        
        public LoginBySessionRequest(string APIVersion, string SessionID, string Handle) {
            this.APIVersion = APIVersion;
            this.SessionID = SessionID;
            this.Handle = Handle;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoginBySessionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoginBySessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.Result_Login LoginResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public LoginBySessionResponse() {
        }
        
        public LoginBySessionResponse(tempuri.org.Result_Login LoginResult, string Message) {
            this.LoginResult = LoginResult;
            this.Message = Message;
        }
    }
}
