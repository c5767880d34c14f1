/*
 * Batch part search result keyed by descriptor; CreateEmpty starts with an empty dictionary.
 * Flattening lazily joins every result's manufacturer parts in dictionary enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

public class BatchPartsResult : BatchResultBase<PartDescriptor, PartsResult>
{
    public static BatchPartsResult CreateEmpty()
    {
        return new BatchPartsResult();
    }

    public IEnumerable<ManufacturerPart> FlattenAllManufacturerParts()
    {
        return Results.Values.SelectMany(item => item.ManufacturerParts);
    }
}
