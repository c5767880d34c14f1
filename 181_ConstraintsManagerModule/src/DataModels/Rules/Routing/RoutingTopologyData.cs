using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A routing topology rule: the topology kind and, for a custom one, its components and pin pairs.
/// </summary>
public class RoutingTopologyData : RuleData, IRoutingTopologyData
{
    public override RuleType RuleType => RuleType.RoutingTopology;

    public RoutingTopologyType Topology { get; set; }
    public RoutingTopologyCustomData TopologyData { get; } = new();

    public bool CopyFrom(IRuleData source)
    {
        if (source is not RoutingTopologyData rule)
        {
            return false;
        }
        Topology = rule.Topology;
        TopologyData.CopyFrom(rule.TopologyData);
        return true;
    }
}
