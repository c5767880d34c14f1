namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

public enum FacetsSearchMode
{
  /// <summary>
  /// Default is 0, so an unset mode is Default.
  /// </summary>
  Default,
  /// <summary>
  /// Immediate request for faceted relevant prices and then immediate full response.
  /// </summary>
  RelevantFacetsOnly,
  /// <summary>
  /// Response with faceted full prices by all facets without relevant prices.
  /// </summary>
  FullFacetsOnly,
  NoFacets,
  // The part search views' (069) names for the modes above.
  Compact = RelevantFacetsOnly,
  Full = FullFacetsOnly,
  None = NoFacets,
  // The part search plug-in's (068) mode of a search that only counts its results.
  Strict = NoFacets + 1
}
