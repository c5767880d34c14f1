namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SafeLoginResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SafeLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Success;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ErrorMessage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Handle;
        
        public SafeLoginResponse() {
        }
        
        public SafeLoginResponse(bool Success, string ErrorMessage, string Handle) {
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
            this.Handle = Handle;
        }
    }
}
