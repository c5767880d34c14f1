namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// Corner styles a routed trace may use.
/// </summary>
public enum RoutingCornerType
{
    Corner90,
    Corner45,
    CornerRound
}
