namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// Whether components are kept inside or outside a room.
/// </summary>
public enum ConfinementStyle
{
    Inside,
    Outside,
    Custom,
    Rectange
}
