/*
 * Describes one manufacturer part for data-contract serialization: where it comes from, how it is
 * identified, its documents and parameters, and the supplier offers for it.
 */
using System.Runtime.Serialization;

namespace PartCatalog.Contracts.Data;

[DataContract(Namespace = Constants.ContractNamespace)]
public class ManufacturerPart
{
    /// <summary>
    /// The constructor sets only SupplierParts, Parameters and SupportingDocuments to empty lists,
    /// so ManufacturerAliases and Packaging start null. DataContractSerializer does not run
    /// constructors when it deserializes, so any list missing from the payload arrives null as
    /// well.
    /// </summary>
    public ManufacturerPart()
    {
        SupplierParts = new List<SupplierPart>();
        Parameters = new List<ParameterPart>();
        SupportingDocuments = new List<string>();
    }

    [DataMember]
    public string PartSourceGuid { get; set; }

    [DataMember]
    public string PartSourceName { get; set; }

    [DataMember]
    public PartSourceType PartSourceType { get; set; }

    [DataMember]
    public string PartId { get; set; }

    [DataMember]
    public string ManufacturerName { get; set; }

    [DataMember]
    public List<string> ManufacturerAliases { get; set; }

    [DataMember]
    public string Mpn { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public string Category { get; set; }

    [DataMember]
    public string ProductPhotoUrl { get; set; }

    [DataMember]
    public List<string> SupportingDocuments { get; set; }

    [DataMember]
    public List<ParameterPart> Parameters { get; set; }

    [DataMember]
    public List<SupplierPart> SupplierParts { get; set; }

    [DataMember]
    public int? LifeCycleStatusId { get; set; }

    [DataMember]
    public string LifeCycleStatusName { get; set; }

    [DataMember]
    public int? Rank { get; set; }
    
    [DataMember]
    public List<string> Packaging { get; set; }
}
