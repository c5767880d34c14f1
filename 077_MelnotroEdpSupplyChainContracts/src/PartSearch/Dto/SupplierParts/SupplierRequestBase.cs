/*
 * Shared base for supplier requests that adds supplier prices and stocks to the options from
 * RequestBase, which subclasses can extend further.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;

using System.Collections.Generic;

public abstract class SupplierRequestBase : RequestBase
{
    protected override ISet<string> GetDefaultOptions()
    {
        var options = base.GetDefaultOptions();
        options.Add(Dto.Options.IncludeSupplierPrices);
        options.Add(Dto.Options.IncludeSupplierStocks);

        return options;
    }
}
