using Melnotro.Domain.HealthChecks.Contracts.Converters;

using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// String comparison operator.
/// </summary>
[JsonConverter(typeof(TolerantEnumConverter))]
public enum StringOperator
{
    /// <summary>
    /// Unknown operator.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Equal operator.
    /// </summary>
    Equal,

    /// <summary>
    /// NotEqual operator.
    /// </summary>
    NotEqual,

    /// <summary>
    /// Regex operator.
    /// </summary>
    Regex,
    EqualIgnoreCase = 4,
    NotEqualIgnoreCase = 5,
    ContainsIgnoreCase = 6,
    EndsWithIgnoreCase = 7
}
