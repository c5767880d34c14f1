namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// How a via rule is given: as min/max values or as a template.
/// </summary>
public enum RoutingViaType
{
    MinMax,
    Template
}
