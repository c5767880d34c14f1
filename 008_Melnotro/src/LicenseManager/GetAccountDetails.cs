namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountDetails", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetAccountDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Filter;
        
        public GetAccountDetailsRequest() {
        }
        
        public GetAccountDetailsRequest(string APIVersion, string Handle, string Filter) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Filter = Filter;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountDetailsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetAccountDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicenseManager.Contracts.Data.Result_AccountDetails AccountDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetAccountDetailsResponse() {
        }
        
        public GetAccountDetailsResponse(LicenseManager.Contracts.Data.Result_AccountDetails AccountDetails, string Message) {
            this.AccountDetails = AccountDetails;
            this.Message = Message;
        }
    }
}
