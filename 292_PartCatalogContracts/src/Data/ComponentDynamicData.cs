/*
 * Pairs one component guid with the manufacturer parts found for it, as a serializable contract
 * type.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class ComponentDynamicData
{
    [DataMember]
    public string ComponentGuid { get; set; }

    [DataMember]
    public List<ManufacturerPart> ManufacturerParts { get; set; }
}
