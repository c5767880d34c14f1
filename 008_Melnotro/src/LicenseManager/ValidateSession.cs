namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateSession", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidateSessionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        public ValidateSessionRequest() {
        }
        
        public ValidateSessionRequest(string APIVersion, string Handle) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateSessionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidateSessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool SessionIsValid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public ValidateSessionResponse() {
        }
        
        public ValidateSessionResponse(bool SessionIsValid, string Message) {
            this.SessionIsValid = SessionIsValid;
            this.Message = Message;
        }
    }
}
