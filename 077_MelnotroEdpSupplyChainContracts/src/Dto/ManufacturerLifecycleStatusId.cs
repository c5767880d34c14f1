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
  Obsolete = 5,
  // The states under the names the BOM repository (022) reads them by.
  Preview = New,
  Active = Production,
  Nrnd = NRND,
  Discontinued = EOL,
  // The names the supply-chain views (245) read: the unknown state, and RoHS compliance, which
  // the states above do not tell.
  NA = Unknown,
  RoHScompliant = 6,
  Normal = Production
}
