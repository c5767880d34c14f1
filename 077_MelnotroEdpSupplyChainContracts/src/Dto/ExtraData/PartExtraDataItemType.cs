namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum PartExtraDataItemType
{
  /// <summary>
  /// Unknown is the implicit 0, so an unset field reads as Unknown.
  /// </summary>
  Unknown,
  Parameter,
  Alternatives,
  ReferenceValue,
  Pcns,
  ParametricData,

  // The kinds of items a provider supplies (PartExtraDataItem.Type), declared in
  // PartExtraDataTypes.cs under the same name; values take their numbers from their position.
  // Appending is harmless, but inserting or reordering shifts the numbers of later entries.
  DatasheetList,
  ParametricParameter,
  SupplyChainParameter,
  RecommendMfrPartNumberList,
  RelatedPart,
  Features,
  Models,
  Document = 13,
  Parameters = Parameter,
  Lifecycle = 14,
  Documentation = 15,
  Compliance = 16,
  // The part search views' (069) names: features and the lifecycle under other spellings, and prices.
  Feature = Features,
  LifeCycle = Lifecycle,
  Prices = 17,
  // The manufacturer's logo the part search plug-in's (068) provider reads.
  ManufacturerLogoUrl = 18,
}
