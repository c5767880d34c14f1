namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// The data of a custom routing topology (RoutingTopologyType.Custom); nothing in the tree reads
/// its contents.
/// </summary>
public sealed class RoutingTopologyCustomData
{
}
