using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;

public static class ModelsBuilder
{
    /// <summary>
    /// One model for each supplier offer of each part, in order, when the options ask for supplier
    /// parts; a part without offers, or any part when they are not asked for, gives one model
    /// without an offer.
    /// </summary>
    public static IEnumerable<PartRelationshipModel> BuildModels(this IEnumerable<ManufacturerPart> parts, IEnumerable<string> options)
    {
        var withSupplierParts = options.HasIncludeSupplierParts();
        foreach (var part in parts)
        {
            if (!withSupplierParts || part.SupplierLinks == null || !part.SupplierLinks.Any())
            {
                yield return new PartRelationshipModel(part, null);
                continue;
            }

            foreach (var supplierPart in part.SupplierLinks)
            {
                yield return new PartRelationshipModel(part, supplierPart);
            }
        }
    }
}
