namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// How the vertical clearance of components is checked.
/// </summary>
public enum VerticalClearanceMode
{
    Infinite,
    Specification,
    Omit,
    Vertical
}
