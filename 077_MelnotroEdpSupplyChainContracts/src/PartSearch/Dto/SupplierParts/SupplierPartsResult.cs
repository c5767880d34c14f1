/*
 * Carries the supplier parts found for a request.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

public class SupplierPartsResult : ResultBase
{
    public IList<SupplierPart>? SupplierParts { get; set; }

    /// <summary>
    /// One shared instance, so adding to its list changes it for every caller that uses Empty.
    /// </summary>
    public static SupplierPartsResult Empty { get; } = new SupplierPartsResult
    {
        SupplierParts = new List<SupplierPart>(0),
    };
}
