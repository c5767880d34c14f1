/*
 * Lets items store, restore and reset a position relative to something else. The non-generic base
 * declares the untyped API plus host-bounds hooks that do nothing by default. The generic subclass
 * adapts that API to one item type and one position type, so implementations only write the typed
 * methods.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public abstract class RelativePositionBehavior <TItem, TPosition> : RelativePositionBehavior,IRelativePositionProvider<TItem, TPosition>
        where TItem : DrawingDocumentItem
        where TPosition : RelativePosition
    {
        public abstract TPosition GetRelativePosition(TItem item);

        public abstract void SetRelativePosition(TItem item, TPosition position);

        public abstract void ResetPosition(TItem item);

       public virtual bool CanApplyRelativePosition(TItem item)
        {
            // Matches the exact runtime type only, so items of a subclass of TItem are rejected.
            return item.GetType() == typeof(TItem);
        }

        public override bool CanApplyRelativePosition(DrawingDocumentItem item)
        {
            // The exact-type test guards the cast; overrides of the typed overload can then add
            // further conditions.
            return (item.GetType() == typeof(TItem)) && this.CanApplyRelativePosition((TItem)item);
        }

        public override RelativePosition GetRelativePosition(DrawingDocumentItem item)
        {
            if (item.GetType() != typeof(TItem))
                throw new ArgumentException();

            return this.GetRelativePosition((TItem) item);
        }

        public override void ResetPosition(DrawingDocumentItem item)
        {
            if (item.GetType() != typeof(TItem))
                throw new ArgumentException();

            this.ResetPosition((TItem)item);
        }

        public override void SetRelativePosition(DrawingDocumentItem item, RelativePosition position)
        {
            // A null position is silently ignored rather than rejected.
            if (position is null)
                return;
            
            // A wrong item or position type throws ArgumentException instead of failing inside the
            // typed method.
            if (item.GetType() != typeof(TItem) || position.GetType() != typeof(TPosition) )
                throw new ArgumentException();

            this.SetRelativePosition((TItem)item, (TPosition)position);
        }
    }

    public abstract class RelativePositionBehavior : BehaviourBase, IRelativePositionProvider
    {
        public abstract RelativePosition GetRelativePosition(DrawingDocumentItem documentItem);

        public abstract void SetRelativePosition(DrawingDocumentItem item, RelativePosition position);

        public abstract void ResetPosition(DrawingDocumentItem item);

        public abstract bool CanApplyRelativePosition(DrawingDocumentItem item);

        /// <summary>
        /// By default hosts are never reported as changed, and ChangeHostBounds does nothing.
        /// </summary>
        public virtual bool IsHostBoundsChanged(ItemsHostDrawingDocumentItem hostItem, System.Windows.Rect bounds)
        {
            return false;
        }

        public virtual void ChangeHostBounds(ItemsHostDrawingDocumentItem hostItem, System.Windows.Rect bounds)
        {

        }
    }
}
