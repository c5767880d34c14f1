using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

/// <summary>
/// A source that holds a server's model sources, one of each kind.
/// </summary>
public interface IModelsSearchSourceProvider
{
    List<IServerModelsSearchSource> ServerModelsSearchSources { get; }

    IServerModelsSearchSource this[ModelKind modelKind] { get; }
}
