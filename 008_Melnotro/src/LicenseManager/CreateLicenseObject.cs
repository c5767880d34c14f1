namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicenseObject", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLicenseObjectRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.TLicenseObject Product;
        
        public CreateLicenseObjectRequest() {
        }
        
        public CreateLicenseObjectRequest(string Handle, tempuri.org.TLicenseObject Product) {
            this.Handle = Handle;
            this.Product = Product;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicenseObjectResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLicenseObjectResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Success;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ErrorMessage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public tempuri.org.CreateLicenseObjectResult MethodResult;
        
        public CreateLicenseObjectResponse() {
        }
        
        public CreateLicenseObjectResponse(bool Success, string ErrorMessage, tempuri.org.CreateLicenseObjectResult MethodResult) {
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
            this.MethodResult = MethodResult;
        }
    }
}
