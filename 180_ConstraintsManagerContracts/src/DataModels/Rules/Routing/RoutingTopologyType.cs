namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// Topologies a net's routing may follow.
/// </summary>
public enum RoutingTopologyType
{
    Shortest,
    Horizontal,
    Vertical,
    DaisyChainSimple,
    DaisyChainMidDriven,
    DaisyChainBalanced,
    Starburst,
    Custom
}
