/*
 * Asks for many supplier parts at once, one SupplierPartDescriptor per part, with an optional
 * PartManagerFilter. Its default options add manufacturer documents and parameters plus supplier
 * parts, prices and stocks to the base set, the same five that GetBySpnRequest adds.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

public class BatchGetBySpnRequest : RequestBase
{
    public IReadOnlyCollection<SupplierPartDescriptor> Descriptors { get; set; }

    public PartManagerFilter? PartManagerFilter { get; set; }

    protected override ISet<string> GetDefaultOptions()
    {
        var options = base.GetDefaultOptions();
        options.Add(Dto.Options.IncludeManufacturDocuments);
        options.Add(Dto.Options.IncludeManufacturParameters);
        options.Add(Dto.Options.IncludeSupplierParts);
        options.Add(Dto.Options.IncludeSupplierPrices);
        options.Add(Dto.Options.IncludeSupplierStocks);
        return options;
    }
}
