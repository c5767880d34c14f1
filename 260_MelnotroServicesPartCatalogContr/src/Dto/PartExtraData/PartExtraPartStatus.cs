using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Status of requested operation
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum PartExtraPartStatus
    {
        /// <summary>
        /// Default value when no status is set.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The operation was successfully executed
        /// </summary>
        Found = 1,

        /// <summary>
        /// Nothing was found by provider while serving this operation
        /// </summary>
        NotFound = 2,

        /// <summary>
        /// Quota limits were exceeded by current product
        /// </summary>
        QuotaExceeded = 3,

        /// <summary>
        /// Access denied
        /// </summary>
        AccessDenied = 4,

        /// <summary>
        /// Provider returned unknown error
        /// </summary>
        ProviderError = 5,

        /// <summary>
        /// The operation was intentionally skipped because it required paid operations but request mode requested that not to process such parts.
        /// </summary>
        Skipped = 6
    }
}
