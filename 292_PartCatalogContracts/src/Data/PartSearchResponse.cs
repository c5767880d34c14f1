/*
 * Holds the result of a search against one part source: paging totals, a success flag with an
 * optional error message, and the manufacturer parts that matched.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartSearchResponse
{
    [DataMember]
    public string PartSourceName { get; set; }

    [DataMember]
    public string PartSourceGuid { get; set; }

    /// <summary>
    /// TotalNumber and Offset here are long, while the paging fields of PartSearchRequest are int.
    /// </summary>
    [DataMember]
    public long TotalNumber { get; set; }

    [DataMember]
    public long Offset { get; set; }

    [DataMember]
    public string ErrorMessage { get; set; }

    [DataMember]
    public bool IsSuccess { get; set; }

    [DataMember]
    public List<ManufacturerPart> ManufacturerParts { get; set; }
}
