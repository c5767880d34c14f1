namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum LifecycleRiskLevel
{
  /// <summary>
  /// Unknown is 0, and the risks step by 10 in rising order, so levels compare numerically and
  /// leave room between them.
  /// </summary>
  Unknown,
  NoRisk = 10,
  Medium = 20,
  High = 30,
  // The names another version gives the unknown and lowest levels.
  NA = Unknown,
  Low = NoRisk,
  // The ActiveBOM server's (004) names for the levels above, and the level of an obsolete part.
  Normal = NoRisk,
  Warning = Medium,
  Error = High,
  Obsolete = 40,
  Undefined = Unknown
}
