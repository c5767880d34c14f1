namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// A model (footprint, simulation, database or harness model) found on a server.
/// </summary>
public interface IServerModelItem : IComponentInfo
{
}
