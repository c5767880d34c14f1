namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// The fanout style of a component's pads.
/// </summary>
public enum FanoutStyle
{
    Auto,
    Loose,
    Staggered,
    BGA,
    UnderPads,
    Under,
    Rows,
    Neckdown,
    UseVia
}
