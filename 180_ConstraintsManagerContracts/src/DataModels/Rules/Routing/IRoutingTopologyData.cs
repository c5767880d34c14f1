/*
 * Routing topology rule data, copyable as IRuleData, that pairs a topology kind with custom
 * topology data.
 */
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IRoutingTopologyData : IRuleData, ICopyable<IRuleData>
{
    RoutingTopologyType Topology { get; }
    RoutingTopologyCustomData TopologyData { get; }
}
