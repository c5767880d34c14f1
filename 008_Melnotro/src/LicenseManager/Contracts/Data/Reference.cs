namespace LicenseManager.Contracts.Data {
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_LicenseLinkedToBoardInstance", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLicenseLinkedToBoardInstanceRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string BoardUniqueId;
        
        public GetLicenseLinkedToBoardInstanceRequest() {
        }
        
        public GetLicenseLinkedToBoardInstanceRequest(string APIVersion, string BoardUniqueId) {
            this.APIVersion = APIVersion;
            this.BoardUniqueId = BoardUniqueId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_LicenseLinkedToBoardInstanceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLicenseLinkedToBoardInstanceResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LicenseLinkedToBoard LicenseLinkedToBoard;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLicenseLinkedToBoardInstanceResponse() {
        }
        
        public GetLicenseLinkedToBoardInstanceResponse(tempuri.org.LicenseLinkedToBoard LicenseLinkedToBoard, string Message) {
            this.LicenseLinkedToBoard = LicenseLinkedToBoard;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="CreateLIC_LicenseLinkedToBoardInstance", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateLicenseLinkedToBoardInstanceRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ProductLineGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string BoardUniqueId;
        
        public CreateLicenseLinkedToBoardInstanceRequest() {
        }
        
        public CreateLicenseLinkedToBoardInstanceRequest(string APIVersion, string Handle, string ProductLineGUID, string BoardUniqueId) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
            this.BoardUniqueId = BoardUniqueId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="CreateLIC_LicenseLinkedToBoardInstanceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateLicenseLinkedToBoardInstanceResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_License License;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool Success;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Message;
        
        public CreateLicenseLinkedToBoardInstanceResponse() {
        }
        
        public CreateLicenseLinkedToBoardInstanceResponse(tempuri.org.LIC_License License, bool Success, string Message) {
            this.License = License;
            this.Success = Success;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="LeaseOnDemandLicenseLinkedToBoard", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LeaseOnDemandLicenseLinkedToBoardRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ProductLineGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string LicenseGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Version;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string NodeDetails;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public System.DateTime LeaseDuration;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string LeaseKind;
        
        public LeaseOnDemandLicenseLinkedToBoardRequest() {
        }
        
        public LeaseOnDemandLicenseLinkedToBoardRequest(string APIVersion, string Handle, string ProductLineGUID, string LicenseGUID, string Version, string NodeDetails, System.DateTime LeaseDuration, string LeaseKind) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
            this.LicenseGUID = LicenseGUID;
            this.Version = Version;
            this.NodeDetails = NodeDetails;
            this.LeaseDuration = LeaseDuration;
            this.LeaseKind = LeaseKind;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="LeaseOnDemandLicenseLinkedToBoardResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LeaseOnDemandLicenseLinkedToBoardResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand LeasedLicense;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public LeaseOnDemandLicenseLinkedToBoardResponse() {
        }
        
        public LeaseOnDemandLicenseLinkedToBoardResponse(global::LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand LeasedLicense, string Message) {
            this.LeasedLicense = LeasedLicense;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLatestFIN_ExchangeRates", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetExchangeRatesRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        public GetExchangeRatesRequest() {
        }
        
        public GetExchangeRatesRequest(string APIVersion, string Handle) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLatestFIN_ExchangeRatesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetExchangeRatesResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.GetExchangeRatesResult WebResult;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetExchangeRatesResponse() {
        }
        
        public GetExchangeRatesResponse(tempuri.org.GetExchangeRatesResult WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetPRT_ContactDetails", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPRT_ContactDetailsRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Filter;
        
        public GetPRT_ContactDetailsRequest() {
        }
        
        public GetPRT_ContactDetailsRequest(string APIVersion, string Handle, string Filter) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Filter = Filter;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetPRT_ContactDetailsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPRT_ContactDetailsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::LicenseManager.Contracts.Data.Result_ContactDetails ContactDetails;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetPRT_ContactDetailsResponse() {
        }
        
        public GetPRT_ContactDetailsResponse(global::LicenseManager.Contracts.Data.Result_ContactDetails ContactDetails, string Message) {
            this.ContactDetails = ContactDetails;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetPRT_GlobalServiceUrl", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPRT_GlobalServiceUrlRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ServiceName;
        
        public GetPRT_GlobalServiceUrlRequest() {
        }
        
        public GetPRT_GlobalServiceUrlRequest(string APIVersion, string Handle, string ServiceName) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ServiceName = ServiceName;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetPRT_GlobalServiceUrlResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPRT_GlobalServiceUrlResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string ServiceURL;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetPRT_GlobalServiceUrlResponse() {
        }
        
        public GetPRT_GlobalServiceUrlResponse(string ServiceURL, string Message) {
            this.ServiceURL = ServiceURL;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicenseAssignment", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetActiveLeasesForLicenseAssignmentRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseAssignmentGUIDIn;
        
        public GetActiveLeasesForLicenseAssignmentRequest() {
        }
        
        public GetActiveLeasesForLicenseAssignmentRequest(string APIVersion, string Handle, string LicenseAssignmentGUIDIn) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseAssignmentGUIDIn = LicenseAssignmentGUIDIn;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicenseAssignmentResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetActiveLeasesForLicenseAssignmentResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseAssignmentGUIDOut;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Message;
        
        public GetActiveLeasesForLicenseAssignmentResponse() {
        }
        
        public GetActiveLeasesForLicenseAssignmentResponse(tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates, string LicenseAssignmentGUIDOut, string Message) {
            this.LeaseCertificates = LeaseCertificates;
            this.LicenseAssignmentGUIDOut = LicenseAssignmentGUIDOut;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicenseAssignments", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLIC_ActiveLeasesForLicenseAssignmentsRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfstring LicenseAssignmentGUIDS;
        
        public GetLIC_ActiveLeasesForLicenseAssignmentsRequest() {
        }
        
        public GetLIC_ActiveLeasesForLicenseAssignmentsRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfstring LicenseAssignmentGUIDS) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseAssignmentGUIDS = LicenseAssignmentGUIDS;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicenseAssignmentsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLIC_ActiveLeasesForLicenseAssignmentsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_ActiveLeasesForLicenseAssignmentsResponse() {
        }
        
        public GetLIC_ActiveLeasesForLicenseAssignmentsResponse(tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates, string Message) {
            this.LeaseCertificates = LeaseCertificates;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLeasesForLicenseRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseGUIDIn;
        
        public GetLeasesForLicenseRequest() {
        }
        
        public GetLeasesForLicenseRequest(string APIVersion, string Handle, string LicenseGUIDIn) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseGUIDIn = LicenseGUIDIn;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLeasesForLicenseResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseGUIDOut;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Message;
        
        public GetLeasesForLicenseResponse() {
        }
        
        public GetLeasesForLicenseResponse(tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates, string LicenseGUIDOut, string Message) {
            this.LeaseCertificates = LeaseCertificates;
            this.LicenseGUIDOut = LicenseGUIDOut;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicenses", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLIC_ActiveLeasesForLicensesRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfstring LicenseGUIDs;
        
        public GetLIC_ActiveLeasesForLicensesRequest() {
        }
        
        public GetLIC_ActiveLeasesForLicensesRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfstring LicenseGUIDs) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseGUIDs = LicenseGUIDs;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetLIC_ActiveLeasesForLicensesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetLIC_ActiveLeasesForLicensesResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_ActiveLeasesForLicensesResponse() {
        }
        
        public GetLIC_ActiveLeasesForLicensesResponse(tempuri.org.LIC_LicenseLeaseCertificateDetails LeaseCertificates, string Message) {
            this.LeaseCertificates = LeaseCertificates;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="LeaseOnDemandLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LeaseOnDemandLicenseRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ProductLineGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string LicenseAssignmentGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Version;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public bool Borrowed;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string NodeDetails;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public System.DateTime LeaseDuration;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string LeaseKind;
        
        public LeaseOnDemandLicenseRequest() {
        }
        
        public LeaseOnDemandLicenseRequest(string APIVersion, string Handle, string ProductLineGUID, string LicenseAssignmentGUID, string Version, bool Borrowed, string NodeDetails, System.DateTime LeaseDuration, string LeaseKind) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ProductLineGUID = ProductLineGUID;
            this.LicenseAssignmentGUID = LicenseAssignmentGUID;
            this.Version = Version;
            this.Borrowed = Borrowed;
            this.NodeDetails = NodeDetails;
            this.LeaseDuration = LeaseDuration;
            this.LeaseKind = LeaseKind;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="LeaseOnDemandLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LeaseOnDemandLicenseResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand LeasedLicense;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public LeaseOnDemandLicenseResponse() {
        }
        
        public LeaseOnDemandLicenseResponse(global::LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand LeasedLicense, string Message) {
            this.LeasedLicense = LeasedLicense;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ReturnLease", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ReturnLeaseRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseAssignmentGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string NodeDetails;
        
        public ReturnLeaseRequest() {
        }
        
        public ReturnLeaseRequest(string APIVersion, string Handle, string LicenseAssignmentGUID, string NodeDetails) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseAssignmentGUID = LicenseAssignmentGUID;
            this.NodeDetails = NodeDetails;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ReturnLeaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ReturnLeaseResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.PRT_Result WebResult;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public ReturnLeaseResponse() {
        }
        
        public ReturnLeaseResponse(tempuri.org.PRT_Result WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ForceReturnLease", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ForceReturnLeaseRequest {
        
        [MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LeaseCertificateGUID;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string ReleaseComment;
        
        public ForceReturnLeaseRequest() {
        }
        
        public ForceReturnLeaseRequest(string APIVersion, string Handle, string LeaseCertificateGUID, string ReleaseComment) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LeaseCertificateGUID = LeaseCertificateGUID;
            this.ReleaseComment = ReleaseComment;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="ForceReturnLeaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ForceReturnLeaseResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.PRT_Result WebResult;
        
        [MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public ForceReturnLeaseResponse() {
        }
        
        public ForceReturnLeaseResponse(tempuri.org.PRT_Result WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
