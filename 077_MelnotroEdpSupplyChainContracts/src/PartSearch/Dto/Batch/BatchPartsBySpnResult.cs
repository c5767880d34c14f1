/*
 * Holds batch results keyed by supplier part descriptor; CreateEmpty gives a result with an empty
 * dictionary.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

public class BatchPartsBySpnResult : BatchResultBase<SupplierPartDescriptor, PartsResult>
{
    public static BatchPartsBySpnResult CreateEmpty() =>
        new()
        {
            Results = new Dictionary<SupplierPartDescriptor, PartsResult>(),
        };

    /// <summary>
    /// Lazily joins each result's ManufacturerParts in dictionary order, so nothing is gathered
    /// until the caller enumerates it.
    /// </summary>
    public IEnumerable<ManufacturerPart?> FlattenAllManufacturerParts() => this.Results.Values.SelectMany(item => item.ManufacturerParts);
}
