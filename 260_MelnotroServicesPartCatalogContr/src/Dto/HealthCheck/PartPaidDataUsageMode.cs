using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck
{
    /// <summary>
    /// Uses the tolerant converter, as the other service-facing status enums here do.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum PartPaidDataUsageMode
    {
        Unknown = 0,

        /// <summary>
        /// Includes only operations that don't require extra payments such as Part lifecycle, Part rohs.
        /// </summary>
        FreeOperations = 1,

        /// <summary>
        /// Includes only operations that do require extra payments such as Part alternatives, Part references.
        /// </summary>
        PaidOperations = 2,

        /// <summary>
        /// Includes operations that don't require extra payments such as Part lifecycle, Part rohs,
        /// but includes only already purchased/sniffed without cost operations that do require extra payments such as Part alternatives, Part references.
        /// </summary>
        FreeOrAlreadyPaidOperations = 3,
        ConsiderAlwaysPaidDataAvailable = PaidOperations,
        ConsiderPaidDataAlwaysUnavailable = FreeOperations,
        NotDefined = Unknown
    }
}
