#pragma warning disable 1591

namespace tempuri.org {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_ProductMaps", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_ProductMapsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime LastExecuted;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public tempuri.org.MorfikListOfstring ProductGUIDs;
        
        public GetLIC_ProductMapsRequest() {
        }
        
        public GetLIC_ProductMapsRequest(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, tempuri.org.MorfikListOfstring ProductGUIDs) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LastExecuted = LastExecuted;
            this.Filter = Filter;
            this.ProductGUIDs = ProductGUIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_ProductMapsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_ProductMapsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.Result_GetLIC_ProductMaps WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_ProductMapsResponse() {
        }
        
        public GetLIC_ProductMapsResponse(tempuri.org.Result_GetLIC_ProductMaps WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLIC_ProductMaps", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AddLIC_ProductMapsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfLIC_ProductMapN9IXULyb Records;
        
        public AddLIC_ProductMapsRequest() {
        }
        
        public AddLIC_ProductMapsRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfLIC_ProductMapN9IXULyb Records) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Records = Records;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLIC_ProductMapsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AddLIC_ProductMapsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.Result_AddUpdateList WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public AddLIC_ProductMapsResponse() {
        }
        
        public AddLIC_ProductMapsResponse(tempuri.org.Result_AddUpdateList WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLIC_ProductMaps", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateLIC_ProductMapsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfLIC_ProductMapN9IXULyb Records;
        
        public UpdateLIC_ProductMapsRequest() {
        }
        
        public UpdateLIC_ProductMapsRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfLIC_ProductMapN9IXULyb Records) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Records = Records;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLIC_ProductMapsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateLIC_ProductMapsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.Result_AddUpdateList WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public UpdateLIC_ProductMapsResponse() {
        }
        
        public UpdateLIC_ProductMapsResponse(tempuri.org.Result_AddUpdateList WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLIC_Licenses", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AddLIC_LicensesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfLIC_LicenseN9IXULyb Records;
        
        public AddLIC_LicensesRequest() {
        }
        
        public AddLIC_LicensesRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfLIC_LicenseN9IXULyb Records) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Records = Records;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLIC_LicensesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AddLIC_LicensesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.Result_AddUpdateList WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public AddLIC_LicensesResponse() {
        }
        
        public AddLIC_LicensesResponse(tempuri.org.Result_AddUpdateList WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string CampaignCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string ProductGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string UserGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string OrganisationGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int UserCount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public System.Nullable<System.DateTime> StartDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public System.DateTime EndDate;
        
        public CreateLicenseRequest() {
        }
        
        public CreateLicenseRequest(string APIVersion, string Handle, string CampaignCode, string ProductGUID, string UserGUID, string OrganisationGUID, int UserCount, System.Nullable<System.DateTime> StartDate, System.DateTime EndDate) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.CampaignCode = CampaignCode;
            this.ProductGUID = ProductGUID;
            this.UserGUID = UserGUID;
            this.OrganisationGUID = OrganisationGUID;
            this.UserCount = UserCount;
            this.StartDate = StartDate;
            this.EndDate = EndDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_License License;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public CreateLicenseResponse() {
        }
        
        public CreateLicenseResponse(tempuri.org.LIC_License License, string Message) {
            this.License = License;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateExtensionLicenseProduct", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateExtensionLicenseProductRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ExtensionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string ProductLineGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string PublisherGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string TechnologyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string LicenseTypeGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string LicenseUsageGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string GeographicScopeGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int LicenseDuration;
        
        public CreateExtensionLicenseProductRequest() {
        }
        
        public CreateExtensionLicenseProductRequest(string APIVersion, string Handle, string ExtensionID, string ProductLineGUID, string PublisherGUID, string TechnologyName, string LicenseTypeGUID, string LicenseUsageGUID, string GeographicScopeGUID, int LicenseDuration) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ExtensionID = ExtensionID;
            this.ProductLineGUID = ProductLineGUID;
            this.PublisherGUID = PublisherGUID;
            this.TechnologyName = TechnologyName;
            this.LicenseTypeGUID = LicenseTypeGUID;
            this.LicenseUsageGUID = LicenseUsageGUID;
            this.GeographicScopeGUID = GeographicScopeGUID;
            this.LicenseDuration = LicenseDuration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateExtensionLicenseProductResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateExtensionLicenseProductResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.CreateExtensionLicenseProductResult WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public CreateExtensionLicenseProductResponse() {
        }
        
        public CreateExtensionLicenseProductResponse(tempuri.org.CreateExtensionLicenseProductResult WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SynchronizeWithZuora", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SynchronizeWithZuoraRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.MorfikListOfTZuoraSubscriptionN9IXULyb Subscriptions;
        
        public SynchronizeWithZuoraRequest() {
        }
        
        public SynchronizeWithZuoraRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfTZuoraSubscriptionN9IXULyb Subscriptions) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Subscriptions = Subscriptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SynchronizeWithZuoraResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SynchronizeWithZuoraResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Message;
        
        public SynchronizeWithZuoraResponse() {
        }
        
        public SynchronizeWithZuoraResponse(string Message) {
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateZuoraLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateZuoraLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public tempuri.org.TZuoraLicense ZuoraLicense;
        
        public UpdateZuoraLicenseRequest() {
        }
        
        public UpdateZuoraLicenseRequest(string APIVersion, string Handle, tempuri.org.TZuoraLicense ZuoraLicense) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ZuoraLicense = ZuoraLicense;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateZuoraLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateZuoraLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Message;
        
        public UpdateZuoraLicenseResponse() {
        }
        
        public UpdateZuoraLicenseResponse(string Message) {
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailablePrivateServerLicenses", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailablePrivateServerLicensesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ContactGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public tempuri.org.MorfikListOfstring ProductLineGUIDs;
        
        public GetLIC_AvailablePrivateServerLicensesRequest() {
        }
        
        public GetLIC_AvailablePrivateServerLicensesRequest(string APIVersion, string Handle, string ContactGUID, tempuri.org.MorfikListOfstring ProductLineGUIDs) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ContactGUID = ContactGUID;
            this.ProductLineGUIDs = ProductLineGUIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailablePrivateServerLicensesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_AvailablePrivateServerLicensesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseDetails LicenseDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_AvailablePrivateServerLicensesResponse() {
        }
        
        public GetLIC_AvailablePrivateServerLicensesResponse(tempuri.org.LIC_LicenseDetails LicenseDetails, string Message) {
            this.LicenseDetails = LicenseDetails;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailablePrivateServerLicenses_ForContact", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPrivateServerLicensesForContactRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ContactGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string ProductLineGUID;
        
        public GetPrivateServerLicensesForContactRequest() {
        }
        
        public GetPrivateServerLicensesForContactRequest(string APIVersion, string Handle, string ContactGUID, string ProductLineGUID) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.ContactGUID = ContactGUID;
            this.ProductLineGUID = ProductLineGUID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_AvailablePrivateServerLicenses_ForContactResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPrivateServerLicensesForContactResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LicenseDetails LicenseDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetPrivateServerLicensesForContactResponse() {
        }
        
        public GetPrivateServerLicensesForContactResponse(tempuri.org.LIC_LicenseDetails LicenseDetails, string Message) {
            this.LicenseDetails = LicenseDetails;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LeasePrivateServerLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LeasePrivateServerLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string LicenseGUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool IsPrimary;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Version;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string NodeDetails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string ProductLineGUID;
        
        public LeasePrivateServerLicenseRequest() {
        }
        
        public LeasePrivateServerLicenseRequest(string APIVersion, string Handle, string LicenseGUID, bool IsPrimary, string Version, string NodeDetails, string ProductLineGUID) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LicenseGUID = LicenseGUID;
            this.IsPrimary = IsPrimary;
            this.Version = Version;
            this.NodeDetails = NodeDetails;
            this.ProductLineGUID = ProductLineGUID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LeasePrivateServerLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LeasePrivateServerLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.LIC_LeasedLicenses LeasedLicenses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public LeasePrivateServerLicenseResponse() {
        }
        
        public LeasePrivateServerLicenseResponse(tempuri.org.LIC_LeasedLicenses LeasedLicenses, string Message) {
            this.LeasedLicenses = LeasedLicenses;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_ProductLines", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_ProductLinesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime LastExecuted;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Filter;
        
        public GetLIC_ProductLinesRequest() {
        }
        
        public GetLIC_ProductLinesRequest(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LastExecuted = LastExecuted;
            this.Filter = Filter;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLIC_ProductLinesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLIC_ProductLinesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public tempuri.org.Result_GetLIC_ProductLines WebResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetLIC_ProductLinesResponse() {
        }
        
        public GetLIC_ProductLinesResponse(tempuri.org.Result_GetLIC_ProductLines WebResult, string Message) {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEvaluationLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetEvaluationLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string APIVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Handle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string PermissionSetId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int Duration;
        
        public GetEvaluationLicenseRequest() {
        }
        
        public GetEvaluationLicenseRequest(string APIVersion, string Handle, string UserId, string PermissionSetId, int Duration) {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.UserId = UserId;
            this.PermissionSetId = PermissionSetId;
            this.Duration = Duration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEvaluationLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetEvaluationLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string ActivationCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Message;
        
        public GetEvaluationLicenseResponse() {
        }
        
        public GetEvaluationLicenseResponse(string ActivationCode, string Message) {
            this.ActivationCode = ActivationCode;
            this.Message = Message;
        }
    }
}
