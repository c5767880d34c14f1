namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// How a via rule gives its vias: by preferred sizes or by via templates.
/// </summary>
public enum RoutingViasMode
{
    Preferred,
    Templates
}
