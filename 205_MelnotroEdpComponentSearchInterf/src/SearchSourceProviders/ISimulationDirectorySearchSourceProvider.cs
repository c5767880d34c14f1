using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

/// <summary>
/// Gives the source over the simulation models folder, which is offered only when the preferences
/// enable it and the folder exists.
/// </summary>
public interface ISimulationDirectorySearchSourceProvider
{
    bool IsEnabledAndExists { get; }

    ISearchSource GetSearchSource();
}
