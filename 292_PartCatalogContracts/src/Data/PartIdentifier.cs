/*
 * Names one part by its source guid, part id, MPN and manufacturer name; the type has no behaviour
 * of its own.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartIdentifier
{
    [DataMember]
    public string PartSourceGuid { get; set; }

    [DataMember]
    public string PartId { get; set; }

    [DataMember]
    public string Mpn { get; set; }

    [DataMember]
    public string ManufacturerName { get; set; }
}
