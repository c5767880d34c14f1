/*
 * Places the linked property labels of a placeable component, with the same layout as for modules.
 * The designator's bottom-left is anchored to the component's top-left with a 20 mil offset. Other
 * visible, auto-positioned labels take numbered slots from a lazily created SlotsMachine and are
 * stacked from the component's bottom-left corner. The slot number is kept in Order so later calls
 * reuse it.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.PlaceableComponents
{
    using System.Linq;
    using System.Windows;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
    using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

    public class PlaceableComponentPropertyPositionBehavior : RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>
    {
        private SlotsMachine slotsMachine;

        /// <summary>
        /// Null when the container is not a PlaceableComponentDocumentItem.
        /// </summary>
        protected PlaceableComponentDocumentItem PlaceableComponent => Container as PlaceableComponentDocumentItem;

        public override LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem item)
        {
            if (item.Group != LinkedPropertyGroupType.Designator)
            {
                return this.GetRelativePositionsForOtherProperties(item);
            }

            return new LinkedItemRelativePosition
            {
                Anchor = AnchorType.BottomLeft,
                ParentAnchor = AnchorType.TopLeft,
                Offset = new Vector(0, MeasurementUnitsHelper.MilsToPoints(20))
            };
        }

        public override void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
        {
            if (position == null)
            {
                return;
            }

            item.SetPosition(position);
        }

        public override void ResetPosition(LinkedPropertyDocumentItem item)
        {
            this.InitializeSlotMachineIfNeeded();

            this.slotsMachine.ReleaseSlot(item.Order);
            item.Order = 0;
        }

        private LinkedItemRelativePosition GetRelativePositionsForOtherProperties(LinkedPropertyDocumentItem item)
        {
            this.InitializeSlotMachineIfNeeded();

            // Hidden or manually positioned labels release their slot and return null, which
            // SetRelativePosition ignores.
            if (!item.IsVisible || !item.Autoposition)
            {
                this.ResetPosition(item);

                return null;
            }

            var offsetY = -MeasurementUnitsHelper.MilsToPoints(200);

            // Order 0 or less means no slot yet, so the first empty one is taken; otherwise the
            // stored slot is claimed again.
            var slot = item.Order <= 0 ? this.slotsMachine.GetEmptySlotIndex() : item.Order;

            this.slotsMachine.TakeSlot(slot);
            item.Order = slot;

            return new LinkedItemRelativePosition
            {
                Anchor = AnchorType.TopLeft,
                ParentAnchor = AnchorType.BottomLeft,
                Offset = new Vector(0, (slot - 1) * offsetY),
            };
        }

        /// <summary>
        /// The machine's size is the number of linked properties the component has on first use.
        /// </summary>
        private void InitializeSlotMachineIfNeeded()
        {
            if (this.slotsMachine == null)
            {
                var currentProperties = this.PlaceableComponent.Children.OfType<LinkedPropertyDocumentItem>().ToArray();
                this.slotsMachine = new SlotsMachine(currentProperties.Length);
            }
        }
    }
}
