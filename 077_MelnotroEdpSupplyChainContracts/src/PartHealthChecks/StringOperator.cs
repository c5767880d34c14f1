/*
 * String comparison operators 0 to 7, with the case-insensitive variants numbered from 4 onward,
 * after Regex (3).
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum StringOperator
{
  Unknown,
  Equal,
  NotEqual,
  Regex,
  EqualIgnoreCase = 4,
  NotEqualIgnoreCase = 5,
  ContainsIgnoreCase = 6,
  EndsWithIgnoreCase = 7,
}
