/*
 * Manufacturer part key whose equality and hashing also depend on a provider ID,
 * case-insensitively.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public class ManufacturerPartKeyWithProviderId : ManufacturerPartKey
{
    public string ProviderId { get; }

    [JsonConstructor]
    public ManufacturerPartKeyWithProviderId(string manufacturerName, string mpn, string providerId)
        : base(manufacturerName, mpn)
    {
        ProviderId = providerId;
    }

    protected override string GetCompareKeyInternal()
    {
        // "ABC1:FOO" with provider "p9" becomes "ABC1:FOO:P9"; a null provider leaves a trailing
        // colon.
        return base.GetCompareKeyInternal() + ":" + ProviderId?.ToUpperInvariant();
    }
}
