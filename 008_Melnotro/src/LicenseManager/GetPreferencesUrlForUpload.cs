namespace LicenseManager {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPRT_PreferencesURLForUpload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPreferencesUrlForUploadRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string HardwareIdentifier;
        
        public GetPreferencesUrlForUploadRequest() {
        }
        
        public GetPreferencesUrlForUploadRequest(string APIVersion, string Handle, string HardwareIdentifier) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.HardwareIdentifier = HardwareIdentifier;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPRT_PreferencesURLForUploadResponce", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPreferencesUrlForUploadResponce {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool IdentifierMatches;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string PreferencesURL;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Message;
        
        public GetPreferencesUrlForUploadResponce() {
        }
        
        public GetPreferencesUrlForUploadResponce(bool IdentifierMatches, string PreferencesURL, string Message) {
            this.IdentifierMatches = IdentifierMatches;
            this.PreferencesURL = PreferencesURL;
            this.Message = Message;
        }
    }
}
