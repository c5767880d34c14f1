/*
 * Stacks parameter labels under their parent using a five-slot SlotsMachine, which is created
 * lazily on first use. An item's slot is stored in its Order, where 0 means it has no slot. A
 * visible, auto-positioned item keeps its existing slot, or otherwise takes an empty one. Its
 * top-left is then placed at the parent's bottom-left, shifted by (slot - 1) times -200 mils in Y.
 * Hidden or non-auto-positioned items release their slot and get null.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;

public class ParametersSlotMachineBehaviour :
    RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>
{
    private SlotsMachine slotsMachine;
        
         
    /// <summary>
    /// Releases the item's slot and sets Order to 0, so the next placement asks for an empty slot.
    /// </summary>
    public override void ResetPosition(LinkedPropertyDocumentItem item)
    {
        InitializeSlotMachineIfNeeded();

        slotsMachine.ReleaseSlot(item.Order);
        item.Order = 0;
    }

    private void InitializeSlotMachineIfNeeded()
    {
        if (slotsMachine is null)
            slotsMachine = new SlotsMachine(5);

    }

    public override LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem item)
    {
        InitializeSlotMachineIfNeeded();

        // A hidden or manually positioned item frees its slot and gets no position.
        if (!item.IsVisible || !item.Autoposition)
        {
            ResetPosition(item);
            return null;
        }

        var offsetY = -MeasurementUnitsHelper.MilsToPoints(200);

        // For example, slot 1 gives a Y offset of 0. Slot 3 gives 2 × -MilsToPoints(200).
        int sectorIndex;
        if (item.Order > 0)
            sectorIndex = item.Order;
        else
            sectorIndex = slotsMachine.GetEmptySlotIndex();

        slotsMachine.TakeSlot(sectorIndex);
        item.Order = sectorIndex;


        var position = new LinkedItemRelativePosition
        {
            Anchor = AnchorType.TopLeft,
            ParentAnchor = AnchorType.BottomLeft,
            Offset = new System.Windows.Vector(0, (sectorIndex - 1) * offsetY)
        };

        return position;
    }

    public override void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
    {
        item.SetPosition(position);
    }
}
