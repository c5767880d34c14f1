using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A server source of models of one kind (footprints, simulation, database or harness models).
/// </summary>
public interface IServerModelsSearchSource : IServerSearchSource
{
    ModelKind Kind { get; }
}
