namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// Whether a parameter must equal a filter value or differ from it.
/// </summary>
public enum EqualityCondition
{
    Equal,
    NotEqual,
    IsEqual = Equal
}
