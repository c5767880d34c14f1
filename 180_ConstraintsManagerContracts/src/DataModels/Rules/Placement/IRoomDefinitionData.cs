using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Placement;

/// <summary>
/// A room definition rule: the room's rectangle, side and confinement.
/// </summary>
public interface IRoomDefinitionData : IRuleData
{
    LengthValue X1 { get; }
    LengthValue Y1 { get; }
    LengthValue X2 { get; }
    LengthValue Y2 { get; }
    bool RoomLocked { get; }
    bool ComponentLocked { get; }
    ConfinementStyle Style { get; }
    RoomPlacementType Placement { get; }
}
