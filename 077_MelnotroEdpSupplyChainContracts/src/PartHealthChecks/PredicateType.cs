/*
 * Predicate kinds 0 to 4, where None aliases Unknown and Dependent follows String (3).
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum PredicateType
{
  Unknown,
  Empty,

  Numeric,
  String,
  None = Unknown,
  Dependent = 4,
}
