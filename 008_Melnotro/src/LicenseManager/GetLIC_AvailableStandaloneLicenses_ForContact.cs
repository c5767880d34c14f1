namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailableStandaloneLicenses_ForContact", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailableStandaloneLicenses_ForContactRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ProductLineGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Version;
        
        public GetLIC_AvailableStandaloneLicenses_ForContactRequest() {
        }
        
        public GetLIC_AvailableStandaloneLicenses_ForContactRequest(string APIVersion, string Handle, string ProductLineGUID, string Version) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
            this.Version = Version;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailableStandaloneLicenses_ForContactResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailableStandaloneLicenses_ForContactResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseDetails LicenseDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_AvailableStandaloneLicenses_ForContactResponse() {
        }
        
        public GetLIC_AvailableStandaloneLicenses_ForContactResponse(tempuri.org.LIC_LicenseDetails LicenseDetails, string Message) {
            this.LicenseDetails = LicenseDetails;
            this.Message = Message;
        }
    }
}
