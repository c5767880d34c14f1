using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;

/// <summary>
/// A manufacturer part and one of its supplier offers (none when the part has no offer or offers
/// were not asked for).
/// </summary>
public class PartRelationshipModel
{
    public PartRelationshipModel(ManufacturerPart manufacturerPart, SupplierPart supplierPart)
    {
        ManufacturerPart = manufacturerPart;
        SupplierPart = supplierPart;
    }

    public ManufacturerPart ManufacturerPart { get; }

    public SupplierPart SupplierPart { get; }
}
