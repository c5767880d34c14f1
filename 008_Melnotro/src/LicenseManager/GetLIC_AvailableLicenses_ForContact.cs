namespace LicenseManager {
    using LicenseManager.Contracts.Data;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailableLicenses_ForContact", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailableLicenses_ForContactRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ProductLineGUID;
        
        public GetLIC_AvailableLicenses_ForContactRequest() {
        }
        
        public GetLIC_AvailableLicenses_ForContactRequest(string APIVersion, string Handle, string ProductLineGUID) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailableLicenses_ForContactResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailableLicenses_ForContactResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_AvailableLicenseDetails LicenseAssignmentDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_AvailableLicenses_ForContactResponse() {
        }
        
        public GetLIC_AvailableLicenses_ForContactResponse(tempuri.org.LIC_AvailableLicenseDetails LicenseAssignmentDetails, string Message) {
            this.LicenseAssignmentDetails = LicenseAssignmentDetails;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailableLicenses_ForContactEx", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailableLicenses_ForContactExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ProductLineGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string FeatureFilter;
        
        public GetLIC_AvailableLicenses_ForContactExRequest() {
        }
        
        public GetLIC_AvailableLicenses_ForContactExRequest(string APIVersion, string Handle, string ProductLineGUID, string FeatureFilter) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
            this.FeatureFilter = FeatureFilter;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailableLicenses_ForContactResponseEx", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailableLicenses_ForContactExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_AvailableLicenseExDetails LicenseAssignmentExDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_AvailableLicenses_ForContactExResponse() {
        }
        
        public GetLIC_AvailableLicenses_ForContactExResponse(tempuri.org.LIC_AvailableLicenseExDetails LicenseAssignmentExDetails, string Message) {
            this.LicenseAssignmentExDetails = LicenseAssignmentExDetails;
            this.Message = Message;
        }
    }
}
