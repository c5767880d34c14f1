using Melnotro.Edp.PartSource.Melnotro.Preferences;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using PartSource.Interface.Data;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;

/// <summary>
/// A part item of the parts data source: a manufacturer part and the supplier offer it is listed
/// with (none without offers).
/// </summary>
public class AlnevioSupplierItem : PartItem
{
    public AlnevioSupplierItem(PartRelationshipModel model, AlnevioPreference preference)
    {
        ManufacturerPart = model.ManufacturerPart;
        SupplierPart = model.SupplierPart;
    }

    public ManufacturerPart ManufacturerPart { get; }

    public SupplierPart SupplierPart { get; }
}
