namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// A component found on a server (in its vault or search service).
/// </summary>
public interface IServerComponentInfo : IComponentInfo
{
}
