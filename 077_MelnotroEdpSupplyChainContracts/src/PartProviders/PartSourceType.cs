namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders;

public enum PartSourceType
{
  /// <summary>
  /// Unknown is 0, the default, and the other members take 1 to 3 by declaration order.
  /// </summary>
  Unknown,
  /// <summary>Серверная база данных по ALNEVIO</summary>
  Alnevio,
  /// <summary>Внешняя база данных, работающая по протоколу ODBC</summary>
  Odbc,
  /// <summary>Компонент хранится во внутренней базе данных</summary>
  Internal,
  // The sources the BOM repository (022) names.
  Files,
  Csv,
  LocalLibrary,
  IntegratedLibrary,
  ComponentsFolders,
  ODBC = Odbc,
  Library = 9,
  Web = 10,
  CloudPart = 11,
  CustomerPart = 12,
  // The sources the part search views (069) name.
  Octopart = 13,
  CustomCatalog = 14,
  StandardVault = 15,
  // The components of the enterprise vault as the unmanaged supply chain (066) names their source.
  ManagedComponent = 16
}
