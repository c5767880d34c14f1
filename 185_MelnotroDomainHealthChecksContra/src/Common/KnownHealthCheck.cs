using Melnotro.Domain.HealthChecks.Contracts.Converters;

using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Known health check.
/// </summary>
[JsonConverter(typeof(TolerantEnumConverter))]
public enum KnownHealthCheck
{
    /// <summary>
    /// Unknown health check.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Manufacturer lifecycle health check.
    /// </summary>
    ManufacturerLifecycle = 1,
    NotAKnownHealthCheck = Unknown,
    LifeCycle = ManufacturerLifecycle
}
