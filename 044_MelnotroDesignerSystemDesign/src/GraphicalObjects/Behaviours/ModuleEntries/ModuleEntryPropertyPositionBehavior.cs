/*
 * Places the linked property labels of a module entry according to the side of the module the
 * entry is docked to. The designator label gets a fixed spot 20 mils off the entry, rotated for
 * top and bottom docking. Every other visible, auto-positioned label takes a numbered slot from a
 * SlotsMachine and is stacked by that slot. The slot is stored in the item's Order, so later calls
 * reuse it; hidden or manually positioned labels give their slot back and yield a null position.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.ModuleEntries
{
    using System.Linq;
    using System.Windows;
    using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
    using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

    public class ModuleEntryPropertyPositionBehavior : RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>
    {
        /// <summary>
        /// Created on first use and then kept; its size is the number of linked properties the
        /// entry had at that moment.
        /// </summary>
        private SlotsMachine slotsMachine;

        protected ModuleEntryDocumentItem Model => this.Container as ModuleEntryDocumentItem;

        public override LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem item)
        {
            if (item.Group == LinkedPropertyGroupType.Designator)
            {
                return this.GetRelativePositionForDesignator();
            }

            return this.GetRelativePositionsForOther(item);
        }

        public override void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
        {
            // Only a null item is skipped; a null position is passed through to SetPosition.
            item?.SetPosition(position);
        }

        public override void ResetPosition(LinkedPropertyDocumentItem item)
        {
            this.InitializeSlotMachineIfNeeded();
            // Order 0 after the release marks the label as having no slot, so its next placement
            // draws a fresh one.
            this.slotsMachine?.ReleaseSlot(item.Order);
            item.Order = 0;
        }

        private void InitializeSlotMachineIfNeeded()
        {
            if (this.slotsMachine == null)
            {
                var currentProperties = this.Model.Children.OfType<LinkedPropertyDocumentItem>().ToArray();
                this.slotsMachine = new SlotsMachine(currentProperties.Length);
            }
        }

        private LinkedItemRelativePosition GetRelativePositionsForOther(LinkedPropertyDocumentItem item)
        {
            this.InitializeSlotMachineIfNeeded();

            if (!item.IsVisible || !item.Autoposition)
            {
                this.ResetPosition(item);

                return null;
            }
             
            // Minus 200 mils in points; used both as the horizontal shift and as the vertical step
            // between stacked labels.
            var offsetX = -MeasurementUnitsHelper.MilsToPoints(200);

            // A positive Order is kept so a label holds its slot across recalculations; otherwise
            // the first empty slot is taken.
            var slot = item.Order <= 0 ? this.slotsMachine.GetEmptySlotIndex() : item.Order;

            this.slotsMachine.TakeSlot(slot);
            item.Order = slot;

            // Slot 1 sits at the anchor with no vertical step, and slot 3 sits two steps away.
            // Left-docked entries shift by twice offsetX, while Right and any other side shift by
            // twice its negation, so the horizontal shift has the opposite sign.
            return this.Model.DockedToModuleSide switch
            {
                Dock.Bottom => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.BottomRight,
                    ParentAnchor = AnchorType.TopLeft,
                    Offset = new Vector(offsetX, (slot - 1) * offsetX)
                },
                Dock.Top => new LinkedItemRelativePosition
                {
                    ParentAnchor = AnchorType.BottomLeft,
                    Anchor = AnchorType.TopRight,
                    Offset = new Vector(offsetX, (slot - 1) * offsetX)
                },
                Dock.Left => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.TopRight,
                    ParentAnchor = AnchorType.BottomRight,
                    Offset = new Vector(2 * offsetX, (slot - 1) * offsetX),
                },
                _ => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.TopLeft,
                    ParentAnchor = AnchorType.BottomLeft,
                    Offset = new Vector(2 * -offsetX, (slot - 1) * offsetX),
                }
            };
        }

        /// <summary>
        /// Top and bottom docking rotate the designator 90 degrees counterclockwise and anchor it
        /// at the centre of the matching edge; left and right keep it unrotated at the opposite
        /// middle edge, 20 mils away.
        /// </summary>
        private LinkedItemRelativePosition GetRelativePositionForDesignator()
        {
            var offsetY = MeasurementUnitsHelper.MilsToPoints(20);
            
            return this.Model.DockedToModuleSide switch
            {
                Dock.Bottom => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.MiddleRight,
                    ParentAnchor = AnchorType.BottomCenter,
                    Offset = new Vector(0, -offsetY),
                    Rotation = OrthogonalRotation.Ccw90
                },
                Dock.Top => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.MiddleLeft,
                    ParentAnchor = AnchorType.TopCenter,
                    Offset = new Vector(0, offsetY),
                    Rotation = OrthogonalRotation.Ccw90
                },
                Dock.Left => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.MiddleLeft,
                    ParentAnchor = AnchorType.MiddleRight,
                    Offset = new Vector(offsetY, 0)
                },
                _ => new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.MiddleRight,
                    ParentAnchor = AnchorType.MiddleLeft,
                    Offset = new Vector(-offsetY, 0),
                }
            };
        }
    }
}
