namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// Corner styles a routed trace may use.
/// </summary>
public enum RoutingCornerType
{
    Corner90,
    Corner45,
    CornerRound,

    // Values 181's and 182's files read under the names of another version.
    Any45,
    Any90,
    Round
}
