/*
 * A batch part lookup for one provider, built from either part ids or manufacturer and part number
 * pairs. Validate accepts the request in two cases: ids are given along with a provider, or every
 * descriptor names both a manufacturer and a part number. The default options add manufacturer
 * parameters and documents.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

public class BatchPartsRequest : RequestBase
{
    public PartProviderInfo ProviderInfo { get; set; }

    public PartProviderFilter ProviderFilter { get; set; }

    public IReadOnlyCollection<PartDescriptor> Descriptors { get; set; }

    public static BatchPartsRequest CreateFromIds(PartProviderInfo providerInfo, IEnumerable<string> idList)
    {
        return new BatchPartsRequest
        {
            ProviderInfo = providerInfo,
            Descriptors = idList.Select(id => new PartDescriptor(id)).ToList(),
        };
    }

    public static BatchPartsRequest CreateFromMpns(PartProviderInfo providerInfo, IEnumerable<KeyValuePair<string, string>> mpnList)
    {
        return new BatchPartsRequest
        {
            ProviderInfo = providerInfo,
            Descriptors = mpnList.Select(item => new PartDescriptor(item.Key, item.Value)).ToList(),
        };
    }

    public override void Validate()
    {
        base.Validate();

        // Example: without ProviderInfo, descriptors that carry only ids fail both tests and the
        // request throws. An empty descriptor list passes, since All returns true on empty input.
        // A null list makes All throw ArgumentNullException.
        if ((ProviderInfo != null && Descriptors.All(item => !string.IsNullOrEmpty(item.Id))) ||
            Descriptors.All(item => !string.IsNullOrEmpty(item.Manufacturer) && !string.IsNullOrEmpty(item.PartNumber)))
        {
            return;
        }

        throw new RequestValidationException();
    }

    protected override ISet<string> GetDefaultOptions()
    {
        var result = base.GetDefaultOptions();

        // These options are added to whatever the base set holds; the set ignores duplicates.
        result.Add("IncludeManufactureParameters");
        result.Add("IncludeManufactureDocuments");

        return result;
    }
}
