using Melnotro.Domain.HealthChecks.Contracts.Converters;

using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Level of health check result.
/// </summary>
[JsonConverter(typeof(TolerantEnumConverter))]
public enum HealthCheckLevel
{
    /// <summary>
    /// Health check complete with unknown result.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// The component useable.
    /// </summary>
    Clean = 10,

    /// <summary>
    /// The component useable, but somewhere warning exists.
    /// </summary>
    Warning = 20,

    /// <summary>
    /// The component unusable. Error exists.
    /// </summary>
    Error = 30,

    /// <summary>
    /// Fatal error. The component unusable.
    /// </summary>
    FatalError = 40,
    Ok = Clean,
    Help = 11,
    Notice = 12
}
