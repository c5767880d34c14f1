namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum PartPaidDataUsageMode
{
  /// <summary>
  /// Unknown is 0, the value of an unset mode.
  /// </summary>
  Unknown,
  FreeOperations,
  PaidOperations,
}
