namespace Melnotro.Edp.Search.Common.View
{
    /// <summary>
    /// Which search a searchers view serves.
    /// </summary>
    public enum SearchModuleType
    {
        None,
        ComponentSearch,
        PartSearch
    }
}
