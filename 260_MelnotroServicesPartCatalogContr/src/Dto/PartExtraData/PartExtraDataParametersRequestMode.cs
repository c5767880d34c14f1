using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Mode 3 is the strictest: it skips paid parts, wildcard ids and parameters outside the user's
    /// scopes.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum PartExtraDataParametersRequestMode
    {
        Unknown = 0,

        AllowPaidOperations = 1,

        SkipPartsThatRequirePaidOperations = 2,

        /// <summary>
        /// Ignoring parts that require paid operations for parameters retrieving.
        /// Wildcard ids won't passed as well.
        /// Parameters that user doesn't have access to (scopes doesn't assigned) are also excluded.
        /// </summary>
        GetAllParametersAccessibleWithoutPaidOperations = 3,
        Optimized = GetAllParametersAccessibleWithoutPaidOperations,
        RequestNewMoreExpensive = AllowPaidOperations
    }
}
