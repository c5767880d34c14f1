namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum StringOperator
{
  /// <summary>
  /// Unknown is 0, so an unset operator names no comparison.
  /// </summary>
  Unknown,
  Equal,
  NotEqual,
  Regex,
}
