using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

// state of search index during reindex process
[DataContract(Namespace = Constants.ContractNamespace)]
public enum SearchIndexState
{
    // Index is inactive - not found or has been terminated
    [EnumMember]
    InActive = 0,

    // Index is active has been started
    [EnumMember]
    Started = 1,

    // Index has been activated, it is now in progress
    [EnumMember]
    InProgress = 2,

    // supplier has NO SearchIndex 
    [EnumMember]
    Disabled = 3,

    // index entry not in PartChoice_SearchIndexSyncStatus - could not parse supplier settings option
    [EnumMember]
    NotFound = 4
}

// Part Source type
[DataContract(Namespace = Constants.ContractNamespace)]
public enum PartSourceType
{
    // Unknown Source
    [EnumMember]
    Unknown = 0,

    // Alnevio service
    [EnumMember]
    Alnevio = 1,

    // Hosted ODBC server
    [EnumMember]
    Odbc = 2,

    // Internal database
    [EnumMember]
    Internal = 3
}

// Filter used when searching for parts
[DataContract(Namespace = Constants.ContractNamespace)]
public enum FilterPartItem
{
    /// <summary>
    /// Values 1, 2 and 4 are powers of two, so no two overlap.
    /// </summary>
    [EnumMember]
    None = 0,

    [EnumMember]
    InStock = 1,

    [EnumMember]
    Rohs = 2,  //Restriction of use of Hazardous Substances

    [EnumMember]
    LeadFree = 4
}

// Type of action to be performed
[DataContract(Namespace = Constants.ContractNamespace)]
public enum ActionPartChoice
{
    /// <summary>
    /// Enum members go on the wire by name; renaming one breaks existing clients.
    /// </summary>
    [EnumMember]
    None = 0,

    [EnumMember]
    Added = 1,

    [EnumMember]
    Removed = 2,

    /// <summary>
    /// Has a separate action from Added and Removed.
    /// </summary>
    [EnumMember]
    UpdateToInternalId = 3
}
