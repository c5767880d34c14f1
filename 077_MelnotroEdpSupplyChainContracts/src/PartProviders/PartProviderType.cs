namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders;

public enum PartProviderType
{
  /// <summary>
  /// Unknown is explicitly 0, and the other members take 1 and 2 by declaration order.
  /// </summary>
  Unknown = 0,
  PartCatalog,
  Melnotro,
  // The product's own provider under the name the BOM repository (022) reads it by.
  Native = Melnotro,
  // The vault's own provider, as the part search views (069) name it.
  StandardVault = Melnotro + 1
}
