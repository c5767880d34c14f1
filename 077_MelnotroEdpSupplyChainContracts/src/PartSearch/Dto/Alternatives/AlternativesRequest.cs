/*
 * A paged request for alternatives to one part, identified by its provider and part id. Validate
 * adds a non-empty id check on top of the base request checks.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;

public class AlternativesRequest : PartsRequest
{
    public int Size { get; set; }

    public int Page { get; set; }

    /// <summary>
    /// The lowest confidence rate (percent, as text) an alternative needs; "0" takes all.
    /// </summary>
    public string ConfidenceRateThreshold { get; set; } = "0";

    public static AlternativesRequest Create(PartProviderInfo providerInfo, string id, int size)
    {
        // Page stays 0 and ConfidenceRateThreshold stays "0" unless the caller sets them
        // afterwards.
        var result = new AlternativesRequest
        {
            ProviderInfo = providerInfo,
            Descriptor = new PartDescriptor(id),
            Size = size,
        };

        return result;
    }

    public override void Validate()
    {
        // Base validation runs first, before the id check.
        base.Validate();

        if (string.IsNullOrEmpty(Descriptor.Id))
        {
            throw new RequestValidationException();
        }
    }
}
