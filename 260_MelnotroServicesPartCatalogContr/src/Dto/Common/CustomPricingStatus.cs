/*
 * Outcomes of applying custom pricing, written to JSON as member names rather than numbers, so
 * renaming a member changes the wire format.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CustomPricingStatus
    {
        Unavailable = 0,
        Applied = 1,
        RequestFailed = 2,
        AvailableSkipped = 3,
        ApiCallsExceeded = 4,
        ErrorsOccured = 5
    }
}
