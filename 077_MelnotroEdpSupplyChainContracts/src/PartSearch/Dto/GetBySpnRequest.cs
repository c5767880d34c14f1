/*
 * Asks for one part by supplier name and supplier part number, with manufacturer documents and
 * parameters plus supplier parts, prices and stocks added to the default options.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

public class GetBySpnRequest : RequestBase
{
    public SupplierPartDescriptor Descriptor { get; set; }

    /// <summary>
    /// The descriptor is built here, so a new request always holds one made from the caller's two
    /// strings.
    /// </summary>
    public GetBySpnRequest(string supplierName, string supplierPartNumber)
    {
        this.Descriptor = new SupplierPartDescriptor(supplierName, supplierPartNumber);
    }

    /// <summary>
    /// Runs the base check, which RequestBase leaves empty, then the descriptor's own validation.
    /// </summary>
    public override void Validate()
    {
        base.Validate();

        this.Descriptor.Validate();
    }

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
