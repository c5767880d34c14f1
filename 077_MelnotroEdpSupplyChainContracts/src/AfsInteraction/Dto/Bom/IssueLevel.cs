namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

/// <summary> Issue level. Extracted from IssueLevel enum in afSCHEMA. </summary>
public enum IssueLevel
{
  /// <summary>
  /// Error is explicitly 0 and the rest follow it, so an unset IssueLevel reads as Error, not
  /// Undefined.
  /// </summary>
  Error = 0,
  Warning,
  Information,
  Undefined,
  // The ActiveBOM server's (004) names: an error the item's invalidity, information a notification,
  // and a BOM or part with no issue.
  Invalid = Error,
  Notification = Information,
  Valid = 4,
  Ok = Valid,
  Success = Valid,
  None = Valid,
  Info = Information,
  Critical = 5,
}
