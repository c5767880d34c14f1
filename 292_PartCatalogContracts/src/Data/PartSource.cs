/*
 * Describes one part source: its identity, its type, whether it is active, and a nested options
 * record.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartSource
{
    [DataMember]
    public string Guid { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public bool IsActive { get; set; }

    [DataMember]
    public PartSourceType PartSourceType { get; set; }

    [DataMember]
    public string Hrid { get; set; }

    /// <summary>
    /// Options is a separate contract type, and it stores the owning source's guid again in its own
    /// PartSourceGuid.
    /// </summary>
    [DataMember]
    public PartSourceOptions Options { get; set; }
}
