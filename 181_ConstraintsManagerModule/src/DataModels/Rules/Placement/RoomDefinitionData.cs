using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// A room definition rule: the room's rectangle, side and confinement.
/// </summary>
public class RoomDefinitionData : RuleData, IRoomDefinitionData
{
    public override RuleType RuleType => RuleType.RoomDefinition;

    public LengthValue X1 { get; set; }
    public LengthValue Y1 { get; set; }
    public LengthValue X2 { get; set; }
    public LengthValue Y2 { get; set; }
    public bool RoomLocked { get; set; }
    public bool ComponentLocked { get; set; }
    public ConfinementStyle Style { get; set; }
    public RoomPlacementType Placement { get; set; }

    /// <summary>
    /// The room's outline on the board, edge by edge (read from the board, written back to it).
    /// </summary>
    public List<RoomDefinitionEdge> Edges { get; } = new();

    /// <summary>
    /// The room was edited here and its board room is to be updated on the next synchronization.
    /// </summary>
    public bool HasChangesToSave { get; set; }

    /// <summary>
    /// Its corners were edited, so the board room takes the new rectangle.
    /// </summary>
    public bool IsBoundingBoxChanged { get; set; }
}
