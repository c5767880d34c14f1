namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// How a via rule is given: as min/max values or as a template.
/// </summary>
public enum RoutingViaType
{
    MinMax,
    Template,

    // Values 181's and 182's files read under the names of another version.
    Preferred,
    Templates,
    RegularVia,
    ThroughHole,
    ViaTemplate
}
