namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum PartPaidDataUsageMode
{
  /// <summary>
  /// Unknown is 0, the value of an unset mode.
  /// </summary>
  Unknown,
  FreeOperations,
  PaidOperations,
  // The names the ActiveBOM (002) reads the modes under, and its mode that forbids paid data.
  FreeDataOnly = FreeOperations,
  Bypass = PaidOperations,
  Forbid,
  ConsiderAlwaysPaidDataAvailable = PaidOperations,
  ConsiderPaidDataAlwaysUnavailable = FreeOperations,
  NotDefined = Unknown,
}
