/*
 * Places the linked property labels of a module. The designator label is anchored by its
 * bottom-left to the module's top-left with a fixed 20 mil offset. Every other visible,
 * auto-positioned label takes a slot from a lazily built SlotsMachine and is stacked from the
 * module's bottom-left corner, 200 mils per step. The slot is kept in the item's Order so
 * recalculations reuse it.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Modules
{
    using System.Linq;
    using System.Windows;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
    using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

    public class ModulePropertyPositionBehavior<T> : RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition> where T : ModuleBase
    {
        private SlotsMachine slotsMachine;

        protected ModuleBaseDocumentItem<T> Module => Container as ModuleBaseDocumentItem<T>;

        public override LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem item)
        {
            if (item.Group == LinkedPropertyGroupType.Designator)
            {
                return new LinkedItemRelativePosition
                {
                    Anchor = AnchorType.BottomLeft,
                    ParentAnchor = AnchorType.TopLeft,
                    Offset = new Vector(0, MeasurementUnitsHelper.MilsToPoints(20))
                };
            }
            
            return this.GetRelativePositionsForOtherProperties(item);
        }

        public override void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
        {
            // A null position, returned for hidden or manually positioned labels, leaves the item
            // where it is.
            if (position == null)
            {
                return;
            }

            item.SetPosition(position);
        }

        public override void ResetPosition(LinkedPropertyDocumentItem item)
        {
            // Ensures the SlotsMachine exists, so a reset before any placement has a machine to
            // release into.
            this.InitializeSlotMachineIfNeeded();

            this.slotsMachine.ReleaseSlot(item.Order);
            item.Order = 0;
        }

        private LinkedItemRelativePosition GetRelativePositionsForOtherProperties(LinkedPropertyDocumentItem item)
        {
            this.InitializeSlotMachineIfNeeded();

            if (!item.IsVisible || !item.Autoposition)
            {
                this.ResetPosition(item);

                return null;
            }

            var offsetY = -MeasurementUnitsHelper.MilsToPoints(200);

            var slot = item.Order <= 0 ? this.slotsMachine.GetEmptySlotIndex() : item.Order;

            this.slotsMachine.TakeSlot(slot);
            item.Order = slot;

            // Example: slot 1 sits on the anchor, slot 3 is offset by 2 × -200 mils in y.
            return new LinkedItemRelativePosition
            {
                Anchor = AnchorType.TopLeft,
                ParentAnchor = AnchorType.BottomLeft,
                Offset = new Vector(0, (slot - 1) * offsetY),
            };
        }

        /// <summary>
        /// Sized once from the module's current count of linked properties; later calls keep that
        /// machine.
        /// </summary>
        private void InitializeSlotMachineIfNeeded()
        {
            if (this.slotsMachine == null)
            {
                var currentProperties = this.Module.Children.OfType<LinkedPropertyDocumentItem>().ToArray();
                this.slotsMachine = new SlotsMachine(currentProperties.Length);
            }
        }
    }
}
