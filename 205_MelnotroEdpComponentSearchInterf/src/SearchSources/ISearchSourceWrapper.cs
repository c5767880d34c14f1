namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A source made over another one (its origin, known by its unique id), which is made again over
/// the origin's current instance when the sources are refreshed.
/// </summary>
public interface ISearchSourceWrapper
{
    string OriginSourceUniqueId { get; }

    ISearchSourceWrapper Recreate(ISearchSource originSource);
}
