#pragma warning disable 1591

namespace PartCatalogServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PartCatalog2.melnotro.com/", ConfigurationName="PartCatalogServiceProxy.IPartCatalogService")]
    public interface IPartCatalogService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptions", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSourceOptions[]> GetPartSourceOptionsAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetActiveSuppliers", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetActiveSuppliersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetActiveSuppliersAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetActiveSuppliersParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSource[]> GetActiveSuppliersAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSources", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourcesAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourcesParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSource[]> GetPartSourcesAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsByPartSource", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsByPartSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsByPartSourceAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceOptionsByPartSourceParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSourceOptions> GetPartSourceOptionsByPartSourceAsync(string sessionId, string partSourceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceOptions", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceOptionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceOptionsAuthorizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceOptionsAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceOptionsParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task UpsertPartSourceOptionsAsync(string sessionId, PartSourceOptions supplierOption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSource", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartSourceParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSource> GetPartSourceAsync(string sessionId, string partSourceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSource", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceAuthorizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartSourceParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<string> UpsertPartSourceAsync(string sessionId, PartSource partSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartSource", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartSourceAuthorizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartSourceAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartSourceParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task RemovePartSourceAsync(string sessionId, string partSourceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/ChangeStatePartSource", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/ChangeStatePartSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/ChangeStatePartSourceAuthorizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/ChangeStatePartSourceAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/ChangeStatePartSourceParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task ChangeStatePartSourceAsync(string sessionId, string partSourceGuid, bool activeState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RebuildSearchIndexByComponentGuids", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/RebuildSearchIndexByComponentGuidsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RebuildSearchIndexByComponentGuidsAuthorizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RebuildSearchIndexByComponentGuidsAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RebuildSearchIndexByComponentGuidsParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task RebuildSearchIndexByComponentGuidsAsync(string sessionId, string[] componentGuids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByKeyWord", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByKeyWordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByKeyWordAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByKeyWordParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSearchResponse[]> SearchPartByKeyWordAsync(string sessionId, PartSearchRequest searchRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartBySupplierPartNumber", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartBySupplierPartNumberRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartBySupplierPartNumberAuthenticati" +
            "onFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartBySupplierPartNumberParameterFaul" +
            "tFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSearchResponse[]> SearchPartBySupplierPartNumberAsync(string sessionId, PartSearchRequest searchRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByManufacturerPartNumber", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByManufacturerPartNumber" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByManufacturerPartNumberAuthe" +
            "nticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/SearchPartByManufacturerPartNumberParamete" +
            "rFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartSearchResponse[]> SearchPartByManufacturerPartNumberAsync(string sessionId, PartSearchRequest searchRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartChoices", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartChoicesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartChoicesAuthorizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartChoicesAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/UpsertPartChoicesParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task UpsertPartChoicesAsync(string sessionId, PartChoiceChange[] changesPartChoices);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesInfo", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesInfoAuthenticationFaultF" +
            "ault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesInfoParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartChoice[]> GetPartChoicesInfoAsync(string sessionId, PartIdentifier partIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetMultiplePartChoicesInfo", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetMultiplePartChoicesInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetMultiplePartChoicesInfoAuthenticati" +
            "onFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetMultiplePartChoicesInfoParameterFaul" +
            "tFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartChoice[]> GetMultiplePartChoicesInfoAsync(string sessionId, PartIdentifier[] listOfIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByComponent", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByComponentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByComponentAuthorizationF" +
            "aultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByComponentAuthentica" +
            "tionFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByComponentParameterFaul" +
            "tFault", Name="ParameterFault")]
        System.Threading.Tasks.Task RemovePartChoicesByComponentAsync(string sessionId, string componentGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByMultipleComponents", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByMultipleComponentsRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByMultipleComponentsAuth" +
            "orizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByMultipleComponents" +
            "AuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/RemovePartChoicesByMultipleComponentsPara" +
            "meterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task RemovePartChoicesByMultipleComponentsAsync(string sessionId, string[] componentGuids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByComponent", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByComponentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByComponentAuthenticatio" +
            "nFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByComponentParameterFaultF" +
            "ault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartChoice[]> GetPartChoicesByComponentAsync(string sessionId, string componentGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetItemGuidsWithPartChoicesModifiedAfterDate", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetItemGuidsWithPartChoicesModifiedAft" +
            "erDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetItemGuidsWithPartChoicesModifiedAfterDa" +
            "teAuthenticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetItemGuidsWithPartChoicesModifiedAfterDa" +
            "teParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<string[]> GetItemGuidsWithPartChoicesModifiedAfterDateAsync(string sessionId, System.DateTime dateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByMultipleComponents", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByMultipleComponentsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByMultipleComponentsAuthen" +
            "ticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesByMultipleComponentsParame" +
            "terFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<PartChoice[]> GetPartChoicesByMultipleComponentsAsync(string sessionId, string[] componentGuids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetComponentDynamicData", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetComponentDynamicDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetComponentDynamicDataAuthenticationF" +
            "aultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetComponentDynamicDataParameterFaultFau" +
            "lt", Name="ParameterFault")]
        System.Threading.Tasks.Task<ComponentDynamicData[]> GetComponentDynamicDataAsync(string sessionId, string[] componentGuids, string[] options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesCount", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesCountAuthenticationFaultFa" +
            "ult", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/GetPartChoicesCountParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<int> GetPartChoicesCountAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/CanChangePartChoices", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/CanChangePartChoicesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/CanChangePartChoicesAuthorizationFaultF" +
            "ault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/CanChangePartChoicesAuthenticationF" +
            "aultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/CanChangePartChoicesParameterFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<ComponentPartChoiceAccess[]> CanChangePartChoicesAsync(string sessionId, string[] components);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PartCatalog2.melnotro.com/IPartCatalogService/HasOperationPartChoiceManagement", ReplyAction="http://PartCatalog2.melnotro.com/IPartCatalogService/HasOperationPartChoiceManagementRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthorizationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/HasOperationPartChoiceManagementAutho" +
            "rizationFaultFault", Name="AuthorizationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(AuthenticationFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/HasOperationPartChoiceManagementAuthe" +
            "nticationFaultFault", Name="AuthenticationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ParameterFault), Action="http://PartCatalog2.melnotro.com/IPartCatalogService/HasOperationPartChoiceManagementParamete" +
            "rFaultFault", Name="ParameterFault")]
        System.Threading.Tasks.Task<bool> HasOperationPartChoiceManagementAsync(string sessionId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PartSourceType", Namespace="http://PartCatalog2.melnotro.com/")]
    public enum PartSourceType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alnevio = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Odbc = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Internal = 3,
    }
}

#pragma warning restore 1591
