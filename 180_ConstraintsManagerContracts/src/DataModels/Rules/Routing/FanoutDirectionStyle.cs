namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// The direction fanouts leave a component in.
/// </summary>
public enum FanoutDirectionStyle
{
    None,
    Any,
    Alternating,
    InOnly,
    OutOnly,
    InThenOut,
    OutThenIn,
    InsideIn,
    InsideOut,
    OutsideIn,
    OutsideOut,
    Top
}
