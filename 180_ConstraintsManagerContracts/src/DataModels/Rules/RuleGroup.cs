namespace ConstraintsManager.Contracts.DataModels.Rules;

/// <summary>
/// The group a rule type is listed under; a type with no group is Undefined.
/// </summary>
public enum RuleGroup
{
    Undefined,
    Unspecified,
    Electrical,
    HighSpeed,
    Manufacturing,
    Mask,
    Placement,
    Plane,
    Routing,
    SMT,
    Smt,
    Signal,
    SignalIntegrity,
    TestPoint,
    Testpoint
}
