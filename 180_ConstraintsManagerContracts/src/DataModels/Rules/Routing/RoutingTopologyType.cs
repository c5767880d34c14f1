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
    Custom,

    // Values 181's and 182's files read under the names of another version.
    DaisyChain,
    Daisy_Balanced,
    Daisy_MidDriven,
    Daisy_Simple,
    FromTo,
    Rats,
    StarPoint
}
