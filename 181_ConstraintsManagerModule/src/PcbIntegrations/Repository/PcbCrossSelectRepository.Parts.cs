/*
 * Resolves a set of unique ids back to names the cross select can show. The ids from every group
 * are merged into one case-insensitive set, then the board's components and pads are walked once.
 * Each match adds a designator to parts or a designator-pad name to pins.
 */
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Repository;

/// <summary>
/// The board's components and pads of the given unique ids: a component by its designator, a
/// pad as designator-pad name.
/// </summary>
public partial class PcbCrossSelectRepository
{
    protected override void GetPartsAndPinsByIds(IReadOnlyDictionary<string, ISet<string>> primitives, ISet<string> parts, ISet<string> pins)
    {
        // Without a board, both outputs are left as they were.
        if (DataProvider.GetSourceBoard() is not IPCB_Board board)
        {
            return;
        }

        var ids = new HashSet<string>(primitives.Values.SelectMany(set => set), StringComparer.OrdinalIgnoreCase);
        foreach (var primitive in board.GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eComponentObject, TObjectId.ePadObject)))
        {
            if (!ids.Contains(primitive.GetState_UniqueId()))
            {
                continue;
            }

            if (primitive is IPCB_Component component)
            {
                parts.Add(component.GetState_SourceDesignator());
            }
            else if (primitive is IPCB_Pad pad && pad.GetState_Component() is { } owner)
            {
                // A pad with no owning component is skipped; pad 3 of U1 gives "U1-3".
                pins.Add(owner.GetState_SourceDesignator() + "-" + pad.GetState_Name());
            }
        }
    }
}
