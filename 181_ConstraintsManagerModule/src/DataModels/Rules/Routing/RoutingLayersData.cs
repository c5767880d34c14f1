using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A routing-layers rule: the layers routing is allowed on.
/// </summary>
public class RoutingLayersData : RuleData, IRoutingLayersData
{
    public override RuleType RuleType => RuleType.RoutingLayers;

    public List<IRoutingByLayerData> RoutingLayers { get; } = new();
    IReadOnlyList<IRoutingByLayerData> IRoutingLayersData.RoutingLayers => RoutingLayers;
}
