namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A library file searched on this machine: its path and the fields that key its components (a
/// database library's key fields; none for other libraries), and whether it holds simulation models.
/// </summary>
public interface ILocalLibrarySearchSource : ISearchSource, ISimulationLibrarySearchSource
{
    string Path { get; }

    List<string> KeyFields { get; }
}
