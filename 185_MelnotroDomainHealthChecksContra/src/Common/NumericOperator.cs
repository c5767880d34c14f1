using Melnotro.Domain.HealthChecks.Contracts.Converters;

using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Common;

/// <summary>
/// Numeric comparison operator.
/// </summary>
[JsonConverter(typeof(TolerantEnumConverter))]
public enum NumericOperator
{
    /// <summary>
    /// Unknown operator.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Less operator.
    /// </summary>
    Less,

    /// <summary>
    /// LessOrEqual operator.
    /// </summary>
    LessOrEqual,

    /// <summary>
    /// More operator.
    /// </summary>
    More,

    /// <summary>
    /// MoreOrEqual operator.
    /// </summary>
    MoreOrEqual,

    /// <summary>
    /// Equal operator.
    /// </summary>
    Equal,

    /// <summary>
    /// NotEqual operator.
    /// </summary>
    NotEqual,
    LessThan = Less,
    LessThanOrEqual = LessOrEqual,
    GreaterThan = More,
    GreaterThanOrEqual = MoreOrEqual,
    EqualOrNull = 7
}
