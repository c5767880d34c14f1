namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EnableDisableProfile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EnableDisableProfileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ContactGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool Enabled;
        
        public EnableDisableProfileRequest() {
        }
        
        public EnableDisableProfileRequest(string APIVersion, string Handle, string ContactGUID, bool Enabled) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ContactGUID = ContactGUID;
            this.Enabled = Enabled;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EnableDisableProfileResponce", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EnableDisableProfileResponce {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.PRT_Result WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public EnableDisableProfileResponce() {
        }
        
        public EnableDisableProfileResponce(tempuri.org.PRT_Result WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
