namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A source over library files that are searched without being installed.
/// </summary>
public interface IFileBasedSearchSource : ISearchSource
{
}
