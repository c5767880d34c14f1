/*
 * Asks for one part's details, either by provider plus id or by manufacturer plus part number, and
 * each factory method builds one of the two forms. Default options add manufacturer parameters and
 * documents.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

public class PartsRequest : RequestBase
{
    public PartProviderInfo? ProviderInfo { get; set; }

    public PartDescriptor Descriptor { get; set; }

    public static PartsRequest CreateFromId(PartProviderInfo? providerInfo, string id) =>
        new()
        {
            ProviderInfo = providerInfo,
            Descriptor = new PartDescriptor(id),
        };

    public static PartsRequest CreateFromMpn(PartProviderInfo? providerInfo, string manufacturer, string partNumber) =>
        new()
        {
            ProviderInfo = providerInfo,
            Descriptor = new PartDescriptor(manufacturer, partNumber),
        };

    public override void Validate()
    {
        base.Validate();

        // An id is enough only when ProviderInfo is also set, so a CreateFromId request with a
        // null provider must pass the manufacturer check below.
        if (this.ProviderInfo is not null && !string.IsNullOrEmpty(this.Descriptor.Id))
        {
            return;
        }

        // Otherwise both manufacturer and part number must be non-empty; if neither form holds,
        // RequestValidationException is thrown.
        if (!string.IsNullOrEmpty(this.Descriptor.Manufacturer) && !string.IsNullOrEmpty(this.Descriptor.PartNumber))
        {
            return;
        }

        throw new RequestValidationException();
    }

    protected override ISet<string> GetDefaultOptions()
    {
        var options = base.GetDefaultOptions();
        options.Add(Dto.Options.IncludeManufacturParameters);
        options.Add(Dto.Options.IncludeManufacturDocuments);
        return options;
    }
}
