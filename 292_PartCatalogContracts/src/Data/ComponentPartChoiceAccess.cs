/*
 * Pairs a component guid with a flag saying whether that component's part choices can be changed.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class ComponentPartChoiceAccess
{
    [DataMember]
    public string ComponentGuid { get; set; }

    [DataMember]
    public bool CanChange { get; set; }
}
