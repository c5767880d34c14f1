/*
 * Positions the linked property labels of a connection point relative to it, choosing anchor,
 * rotation and offset from the point's direction. Parameter labels sit at a fixed offset, while
 * other labels are stacked in numbered slots tracked by a lazily created SlotsMachine, so each
 * visible, auto-positioned label keeps a distinct order. ResetPosition releases a label's slot and
 * zeroes its order, letting GetRelativePosition hand that slot out again.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    public class ConnectionMattedPartDesignatorBehaviour : RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>, ILinkedPropertyBoundsProvider
    {
        /// <summary>
        /// Created on first use by InitializeSlotMachineIfNeeded and then reused for the life of
        /// the behaviour.
        /// </summary>
        private SlotsMachine slotsMachine;

        protected ConnectionPointDocumentItem Model => Container as ConnectionPointDocumentItem;

        public override LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem item)
        {
            var connectionPoint = (ConnectionPointDocumentItem)Container;
            var relativePosition = new LinkedItemRelativePosition();
            // Base gap of 20 mils, converted to points, used as the side offset and as the
            // parameter label spacing.
            var offset = MeasurementUnitsHelper.MilsToPoints(20);

            // Parameter labels ignore slots and order; the down and up directions set
            // ParentAnchor, while right and left set Anchor.
            if (item.Group == LinkedPropertyGroupType.Parameters)
            {
                if (connectionPoint.Direction == Vectors.Down)
                {
                    relativePosition.ParentAnchor = AnchorType.BottomRight;
                    relativePosition.Rotation = OrthogonalRotation.Ccw90;
                    relativePosition.Offset = new Vector(-offset, -offset);
                }
                else if (connectionPoint.Direction == Vectors.Up)
                {
                    relativePosition.ParentAnchor = AnchorType.BottomLeft;
                    relativePosition.Rotation = OrthogonalRotation.Ccw90;
                    relativePosition.Offset = new Vector(-offset, offset);
                }
                else if (connectionPoint.Direction == Vectors.Right)
                {
                    relativePosition.Anchor = AnchorType.BottomLeft;
                    relativePosition.Rotation = OrthogonalRotation.Ccw0;
                    relativePosition.Offset = new Vector(offset, 0);
                }
                else if (connectionPoint.Direction == Vectors.Left)
                {
                    relativePosition.Anchor = AnchorType.BottomRight;
                    relativePosition.Rotation = OrthogonalRotation.Ccw0;
                    relativePosition.Offset = new Vector(-offset, 0);
                }
            }
            else
            {
                InitializeSlotMachineIfNeeded();

                // Hidden or manually placed labels give up their slot and yield null instead of a
                // position.
                if (!item.IsVisible || !item.Autoposition)
                {
                    ResetPosition(item);

                    return null;
                }

                var yOffset = -MeasurementUnitsHelper.MilsToPoints(200);
                // An order already set is kept and taken again; otherwise the first free slot is
                // used, so repeated calls leave a label in the same slot.
                var order = item.Order > 0 ? item.Order : slotsMachine.GetEmptySlotIndex();

                slotsMachine.TakeSlot(order);
                item.Order = order;

                if (connectionPoint.Direction == Vectors.Down)
                {
                    relativePosition.ParentAnchor = AnchorType.BottomRight;
                    relativePosition.Rotation = OrthogonalRotation.Ccw90;
                    // Down stacks 200 mils per slot in the negative direction: order 3 gives an
                    // offset of -20 mils by -600 mils, converted to points.
                    relativePosition.Offset = new Vector(-offset, order * yOffset);
                }
                else if (connectionPoint.Direction == Vectors.Up)
                {
                    relativePosition.ParentAnchor = AnchorType.BottomLeft;
                    relativePosition.Rotation = OrthogonalRotation.Ccw90;
                    // Up stacks 200 mils per slot in the positive direction, so order 2
                    // gives +400 mils.
                    relativePosition.Offset = new Vector(-offset, order * -yOffset);
                }
                else if (connectionPoint.Direction == Vectors.Right)
                {
                    relativePosition.Anchor = AnchorType.BottomLeft;
                    relativePosition.Rotation = OrthogonalRotation.Ccw0;
                    relativePosition.Offset = new Vector(offset, order * yOffset);
                }
                else if (connectionPoint.Direction == Vectors.Left)
                {
                    relativePosition.Anchor = AnchorType.BottomRight;
                    relativePosition.Rotation = OrthogonalRotation.Ccw0;
                    relativePosition.Offset = new Vector(-offset, order * yOffset);
                }
            }

            // If the direction matches none of the four vectors, the position is returned with
            // only its default values.
            return relativePosition;
        }

        private void InitializeSlotMachineIfNeeded()
        {
            if (slotsMachine != null)
            {
                return;
            }

            // The slot count is the number of linked property children present at the first call
            // and is not recomputed afterwards.
            var matedPartDesignators = Model.Children.OfType<LinkedPropertyDocumentItem>().ToArray();
            var matedPartCount = matedPartDesignators.Length;

            slotsMachine = new SlotsMachine(matedPartCount);
        }

        public override void ResetPosition(LinkedPropertyDocumentItem item)
        {
            InitializeSlotMachineIfNeeded();

            // Releases whatever order the item holds before setting it to 0, which makes
            // GetRelativePosition pick a free slot next time.
            slotsMachine.ReleaseSlot(item.Order);

            item.Order = 0;
        }

        public Rect GetLinkedPropertyBounds()
        {
            // A zero-size rect at the connection point's position, so the point itself is the
            // reported bounds.
            return new Rect(((ConnectionPointDocumentItem)Container).Position, new Size(0.0, 0.0));
        }

        public override void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
        {
            item.SetPosition(position);
        }
    }
}
