namespace tempuri.org {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestPermissionSet", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class GetLatestPermissionSetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string DesignCapabilityId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string ProductLineId;
        
        public GetLatestPermissionSetRequest() {
        }
        
        public GetLatestPermissionSetRequest(string APIVersion, string Handle, string DesignCapabilityId, string ProductLineId) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.DesignCapabilityId = DesignCapabilityId;
            this.ProductLineId = ProductLineId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestPermissionSetResponse", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class GetLatestPermissionSetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PermissionSetId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLatestPermissionSetResponse() {
        }
        
        public GetLatestPermissionSetResponse(string PermissionSetId, string Message) {
            this.PermissionSetId = PermissionSetId;
            this.Message = Message;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActiveLeasesForContactRequest", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class GetActiveLeasesForContactRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ContactId;
        
        public GetActiveLeasesForContactRequest() {
        }
        
        public GetActiveLeasesForContactRequest(string APIVersion, string Handle, string ContactId) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ContactId = ContactId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActiveLeasesForContactResponse", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class GetActiveLeasesForContactResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LIC_LicenseLeaseCertificate[] LeaseCertificates;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetActiveLeasesForContactResponse() {
        }
        
        public GetActiveLeasesForContactResponse(LIC_LicenseLeaseCertificate[] LeaseCertificates, string Message) {
            this.LeaseCertificates = LeaseCertificates;
            this.Message = Message;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicensesRequest", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class CreateLicensesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public CreateLicensesData[] Licenses;
        
        public CreateLicensesRequest() {
        }
        
        public CreateLicensesRequest(string Handle, CreateLicensesData[] Licenses) {
            this.Handle = Handle;
            this.Licenses = Licenses;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicensesResponse", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class CreateLicensesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CreateLicenseResult[] Licenses;
        
        public CreateLicensesResponse() {
        }
        
        public CreateLicensesResponse(CreateLicenseResult[] Licenses) {
            this.Licenses = Licenses;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeactivateLicensesRequest", WrapperNamespace="http://tempuri.org/",
        IsWrapped=true)]
    public class DeactivateLicensesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] LicenseIds;
        
        public DeactivateLicensesRequest() {
        }
        
        public DeactivateLicensesRequest(string Handle, string[] LicenseIds) {
            this.Handle = Handle;
            this.LicenseIds = LicenseIds;
        }
    }
}
