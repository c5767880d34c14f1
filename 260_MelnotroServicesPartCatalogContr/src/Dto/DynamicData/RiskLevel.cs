/*
 * Risk grades spaced by ten; Undefined and Low are other names for Unknown and NoRisk, so each
 * pair shares one numeric value.
 */
using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum RiskLevel
    {
        Unknown = 0,

        NoRisk = 10,

        Medium = 20,

        High = 30,
        Undefined = Unknown,
        Low = NoRisk,
    }
}
