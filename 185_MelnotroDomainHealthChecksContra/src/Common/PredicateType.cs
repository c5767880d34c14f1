/*
 * Enumerates predicate kinds, read and written as JSON through TolerantEnumConverter; Unknown and
 * None share zero, the default.
 */
using Melnotro.Domain.HealthChecks.Contracts.Converters;

using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Type of predicate.
/// </summary>
[JsonConverter(typeof(TolerantEnumConverter))]
public enum PredicateType
{
    Unknown = 0,
    Empty,
    Numeric,
    String,
    None = Unknown,
    /// <summary>
    /// Set explicitly to 4, the next value after String, which counts up to 3 from Unknown.
    /// </summary>
    Dependent = 4
}
