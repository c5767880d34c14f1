namespace LicenseManager {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPRT_PreferencesURLForDownload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPreferencesUrlForDownloadRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string HardwareIdentifier;
        
        public GetPreferencesUrlForDownloadRequest() {
        }
        
        public GetPreferencesUrlForDownloadRequest(string APIVersion, string Handle, string HardwareIdentifier) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.HardwareIdentifier = HardwareIdentifier;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPRT_PreferencesURLForDownloadResponce", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPreferencesUrlForDownloadResponce {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool IdentifierMatches;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string PreferencesURL;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Message;
        
        public GetPreferencesUrlForDownloadResponce() {
        }
        
        public GetPreferencesUrlForDownloadResponce(bool IdentifierMatches, string PreferencesURL, string Message) {
            this.IdentifierMatches = IdentifierMatches;
            this.PreferencesURL = PreferencesURL;
            this.Message = Message;
        }
    }
}
