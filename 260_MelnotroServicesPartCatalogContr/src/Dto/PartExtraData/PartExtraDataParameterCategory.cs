using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Unknown is 0 and is the default; the two real categories are lifecycle and RoHS.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum PartExtraDataParameterCategory
    {
        /// <summary>
        /// Unknown category
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Lifecycle category
        /// </summary>
        LifecycleValue = 1,

        /// <summary>
        /// RoHS category
        /// </summary>
        RohsValue = 2,
        Generic = 3,
        Estimated = 4,
        Calculated = 5
    }
}
