/*
 * Carries the search text, a part filter, a paging window and a list of free-form option strings.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartSearchRequest
{
    [DataMember]
    public string SearchValue { get; set; }

    [DataMember]
    public FilterPartItem FilterPartItem { get; set; }

    /// <summary>
    /// PageSize and Offset set the paging window; nothing in this type limits their range.
    /// </summary>
    [DataMember]
    public int PageSize { get; set; }

    [DataMember]
    public int Offset { get; set; }

    [DataMember]
    public List<string> Options { get; set; }
}
