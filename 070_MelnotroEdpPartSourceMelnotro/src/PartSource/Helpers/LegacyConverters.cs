using System.Collections.Generic;
using System.Linq;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions;
using ContractSupplier = Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers.Supplier;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;

/// <summary>
/// The contracts' suppliers and suggestions in the parts data service's own form, as the part
/// source's callers take them.
/// </summary>
public static class LegacyConverters
{
    public static Supplier Convert(ContractSupplier supplier) => new Supplier
    {
        SupId = long.Parse(supplier.Id),
        SupName = supplier.Name,
        IsPreferred = supplier.IsPreferred,
        Aliases = supplier.Aliases?.ToList(),
    };

    public static PartNumberSuggestion Convert(Suggestion suggestion) => new PartNumberSuggestion
    {
        ManufacturerComponentId = long.Parse(suggestion.Id),
        ManufacturerName = suggestion.Manufacturer,
        ManufacturerPartNumber = suggestion.PartNumber,
    };
}
