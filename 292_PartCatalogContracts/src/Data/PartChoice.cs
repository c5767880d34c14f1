/*
 * Records one part chosen for a component revision. The part is identified by its source, part id,
 * MPN and manufacturer, and the record can copy itself through ICloneable.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class PartChoice : ICloneable
{
    [DataMember]
    public string Guid { get; set; }

    [DataMember]
    public string ComponentGuid { get; set; }

    [DataMember]
    public string ComponentRevisionGuid { get; set; }

    [DataMember]
    public DateTime CreateDate { get; set; }

    [DataMember]
    public string PartSourceGuid { get; set; }

    [DataMember]
    public string PartId { get; set; }

    [DataMember]
    public string Mpn { get; set; }

    [DataMember]
    public string ManufacturerName { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public int Type { get; set; }

    [DataMember]
    public int? Rank { get; set; }

    /// <summary>
    /// Copies each data member one by one into a new instance. The members are strings, value types
    /// and a nullable int, so the copy shares no mutable state with the original. Any property
    /// added to the class must also be added here, or clones will drop it.
    /// </summary>
    public object Clone()
    {
        return new PartChoice
        {
            Guid = Guid,
            ComponentGuid = ComponentGuid,
            ComponentRevisionGuid = ComponentRevisionGuid,
            CreateDate = CreateDate,
            PartSourceGuid = PartSourceGuid,
            PartId = PartId,
            Mpn = Mpn,
            ManufacturerName = ManufacturerName,
            Description = Description,
            Type = Type,
            Rank = Rank
        };
    }
}
