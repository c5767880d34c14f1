namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

/// <summary>
/// Unknown comes first so it is the default 0 and the fallback for categories a peer does not know.
/// Reordering members shifts the implicit numbers of every later member.
/// </summary>
public enum PartExtraDataParameterCategory
{
  /// <summary>
  /// empty value for unknown and incompatible types (example: request from new client to old server without new category) 
  /// </summary>
  Unknown,

  /// <summary>
  /// category of parameters describing state of part lifecycle (EOL or Active or Planning etc)
  /// example: Lifecycle, LifecycleStatus, PlType, LifecycleStatus
  /// </summary>
  LifecycleValue,

  /// <summary>
  /// category of parameters describing RoHS state (ConflictMinerals, IsRoHSCompliant, REACHStatus, etc)
  /// example: ConflictMinerals, IsRoHSCompliant, REACHStatus, Pb, PbColor, SVHCConcentration, SVHCExceedPercent
  /// </summary>
  RohsValue,
  Generic = 3,
  Estimated = 4,
  Calculated = 5,
}
