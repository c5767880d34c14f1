using System.ServiceModel;
using PartCatalog.Contracts.Data;
using PartCatalog.Contracts.Fault;

namespace PartCatalog.Contracts;

/// <summary>
/// Every operation takes sessionId first; only fault types listed in FaultContract reach clients as
/// typed faults, and any other fault arrives untyped.
/// </summary>
[ServiceContract(Namespace = Constants.ContractNamespace)]
public interface IPartCatalogService
{
    // Get all part source options with the maximum interval
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<PartSourceOptions> GetPartSourceOptions(string sessionId);

    // Get all active part sources
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<PartSource> GetActiveSuppliers(string sessionId);

    // Get all part sources
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<PartSource> GetPartSources(string sessionId);

    // Get the most recent options for the specified part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    PartSourceOptions GetPartSourceOptionsByPartSource(string sessionId, string partSourceGuid);

    // Update the options for the specified part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void UpsertPartSourceOptions(string sessionId, PartSourceOptions supplierOption);

    // Get a part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    PartSource GetPartSource(string sessionId, string partSourceGuid);

    // Create a new part source 
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    string UpsertPartSource(string sessionId, PartSource partSource);

    // Remove a specific part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void RemovePartSource(string sessionId, string partSourceGuid);

    // Update the active state of the specified part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void ChangeStatePartSource(string sessionId, string partSourceGuid, bool activeState);

    /// <summary>
    /// Gets index state for part source
    /// </summary>
    /// <param name="sessionId">Login authentication sessionId</param>
    /// <param name="partSourceGuid">if null or empty Guid passed, get index state for all enabled part sources</param>
    /// <returns>index state</returns>
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    SearchIndexState RebuildSearchIndex(string sessionId, string partSourceGuid);

    /// <summary>
    /// Gets index state for part sources   
    /// </summary>
    /// <param name="sessionId">Login authentication sessionId</param>
    /// <param name="partSourceNames">list of Part source names</param>
    /// <returns>list of index states, corresponds to input list of PartSource names by list index </returns>
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<SearchIndexState> RebuildSearchIndexByPartSourceNames(string sessionId, List<string> partSourceNames);

    /// <summary>
    /// Recreate PartChoice search index for components guids list.
    /// </summary>
    /// <param name="sessionId">Login authentication sessionId</param>
    /// <param name="componentGuids">list of component guids.</param>
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void RebuildSearchIndexByComponentGuids(string sessionId, List<string> componentGuids);

    // Search Part Choices based on a keyword
    // Returns back a  list of response where each entry corresponds to a part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    IEnumerable<PartSearchResponse> SearchPartByKeyWord(string sessionId, PartSearchRequest searchRequest);

    // Search Part Choices by SupplierPartNumber.
    // Returns back a  list of response where each entry corresponds to a part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    IEnumerable<PartSearchResponse> SearchPartBySupplierPartNumber(string sessionId, PartSearchRequest searchRequest);

    // Search Part Choices by  ManufacturerPartNumber.
    // Returns back a  list of response where each entry corresponds to a part source
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    IEnumerable<PartSearchResponse> SearchPartByManufacturerPartNumber(string sessionId, PartSearchRequest searchRequest);

    // Add/modify a part choice
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void UpsertPartChoices(string sessionId, List<PartChoiceChange> changesPartChoices);

    // Get the current part choice
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    IEnumerable<PartChoice> GetPartChoicesInfo(string sessionId, PartIdentifier partIdentifier);

    // Get the current component's part choice
    // throws an authorization fault for access violation
    // throws a parameter fault encapsulating the validation message
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    IEnumerable<PartChoice> GetMultiplePartChoicesInfo(string sessionId, List<PartIdentifier> listOfIdentifier);

    // Remove all of the part choices for the specified component
    // Throws an authorization fault for an access violation.
    // Throws a Validation Fault if sessionId/componentGuid failed validation.
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void RemovePartChoicesByComponent(string sessionId, string componentGuid);

    // Remove all of the part choices for the specified components
    // Throws an authorization fault for an access violation.
    // Throws a Validation Fault if sessionId/componentGuids failed validation.
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    void RemovePartChoicesByMultipleComponents(string sessionId, List<string> componentGuids);

    // Get the current part choices by component guid
    // throws an authorization fault for access violation
    // throws a validation fault if sessionId/componentGuid failed validation
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<PartChoice> GetPartChoicesByComponent(string sessionId, string componentGuid);

    // Get the current part choices by list of component guids
    // throws an authorization fault for access violation
    // throws a validation fault if sessionId/componentGuids failed validation
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<PartChoice> GetPartChoicesByMultipleComponents(string sessionId, List<string> componentGuids);

    // Get the component's dynamic data from the current part choices
    // throws an authorization fault for access violation
    // throws a validation fault if sessionId/componentGuids failed validation
    [OperationContract]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<ComponentDynamicData> GetComponentDynamicData(string sessionId, List<string> componentGuids, List<string> options);

    // Get the read-only/able value of Part Choices for a list of components
    // throws an authorization fault for access violation
    // throws a validation fault if sessionId/LocalDbConnection failed validation
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    List<ComponentPartChoiceAccess> CanChangePartChoices(string sessionId, List<string> components);

    // Check whether the user has the operation right to manage part choices
    // throws an authorization fault for access violation
    // throws a validation fault if sessionId/LocalDbConnection failed validation
    [OperationContract]
    [FaultContract(typeof(AuthorizationFault))]
    [FaultContract(typeof(AuthenticationFault))]
    [FaultContract(typeof(ParameterFault))]
    bool HasOperationPartChoiceManagement(string sessionId);
}
