namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// Where a BGA's fanout vias go.
/// </summary>
public enum BGAFanoutViaMode
{
    Closest,
    Centered,
    EscapePair,
    NoVia
}
