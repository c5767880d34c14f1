namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// The board side a room lies on.
/// </summary>
public enum RoomPlacementType
{
    Top,
    Bottom
}
