namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseGUID;
        
        public UpdateLicenseRequest() {
        }
        
        public UpdateLicenseRequest(string Handle, string LicenseGUID) {
            this.Handle = Handle;
            this.LicenseGUID = LicenseGUID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Success;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ErrorMessage;
        
        public UpdateLicenseResponse() {
        }
        
        public UpdateLicenseResponse(bool Success, string ErrorMessage) {
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
        }
    }
}
