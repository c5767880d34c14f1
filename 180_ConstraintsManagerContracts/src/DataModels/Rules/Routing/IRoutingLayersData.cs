namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// A routing-layers rule: the layers routing is allowed on.
/// </summary>
public interface IRoutingLayersData : IRuleData
{
    IReadOnlyList<IRoutingByLayerData> RoutingLayers { get; }
}
