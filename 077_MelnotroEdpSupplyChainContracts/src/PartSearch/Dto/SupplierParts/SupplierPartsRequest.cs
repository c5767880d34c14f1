/*
 * Asks for a manufacturer part's supplier offers, with supplier prices and stocks as default
 * options through SupplierRequestBase.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;

using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

public class SupplierPartsRequest : SupplierRequestBase
{
    public PartProviderInfo? ProviderInfo { get; set; }
    public PartDescriptor? PartDescriptor { get; set; }

    /// <summary>
    /// Copies the part's provider info and builds the descriptor from the part itself.
    /// </summary>
    public static SupplierPartsRequest FromManufacturerPart(ManufacturerPart manufacturerPart) =>
        new()
        {
            ProviderInfo = manufacturerPart.ProviderInfo,
            PartDescriptor = new PartDescriptor(manufacturerPart),
        };
}
