/*
 * Comparison operators for numeric predicates, 0 to 7, where the LessThan and GreaterThan names
 * alias Less through MoreOrEqual.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum NumericOperator
{
  Unknown,
  Less,
  LessOrEqual,
  More,
  MoreOrEqual,
  Equal,
  NotEqual,
  LessThan = Less,
  LessThanOrEqual = LessOrEqual,
  GreaterThan = More,
  GreaterThanOrEqual = MoreOrEqual,
  EqualOrNull = 7
}
