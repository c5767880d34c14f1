namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicenseObjects", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLicenseObjectsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfTLicenseObjectN9IXULyb Products;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Nullable<bool> DoNotCreateGroupAdmin;
        
        public CreateLicenseObjectsRequest() {
        }
        
        public CreateLicenseObjectsRequest(string Handle, tempuri.org.MorfikListOfTLicenseObjectN9IXULyb Products, System.Nullable<bool> DoNotCreateGroupAdmin) {
            this.Handle = Handle;
            this.Products = Products;
            this.DoNotCreateGroupAdmin = DoNotCreateGroupAdmin;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicenseObjectsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLicenseObjectsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Success;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ErrorMessage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public tempuri.org.CreateLicenseObjectResultList MethodResults;
        
        public CreateLicenseObjectsResponse() {
        }
        
        public CreateLicenseObjectsResponse(bool Success, string ErrorMessage, tempuri.org.CreateLicenseObjectResultList MethodResults) {
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
            this.MethodResults = MethodResults;
        }
    }
}
