namespace Melnotro.Edp.SupplyChain.Contracts.Dto;

public enum ManufacturerLifecycleStatusId
{
  /// <summary>
  /// Explicit numbers rise from New to Obsolete, and the default 0 is Unknown.
  /// </summary>
  Unknown = 0,
  New = 1,
  Production = 2,
  NRND = 3,
  EOL = 4,
  Obsolete = 5
}
