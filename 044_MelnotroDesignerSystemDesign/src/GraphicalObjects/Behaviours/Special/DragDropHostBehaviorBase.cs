namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special
{
    using System.Windows;
    using GraphicalObjects.Implementation;
    using GraphicalObjects.Implementation.Geometry;
    using SystemDesign.Interfaces.Data.Document.Page.Items;
    using SystemDesign.Implementation.Extensions;

    /// <summary>
    /// Base for hosts that show hover and drop state of a dragged item; each state change redraws
    /// both the item and the host container.
    /// </summary>
    public abstract class DragDropHostBehaviorBase<T> : BehaviourBase<T>, IDragDropHost, IObservablePoint
        where T : DrawingDocumentItem
    {
        /// <summary>
        /// True if item can be entered.
        /// </summary>
        public bool IsVisualAccepted { get; protected set; }

        /// <summary>
        /// True if item has already entered.
        /// </summary>
        public bool IsVisualEntered { get; protected set; }

        /// <summary>
        /// True if item has already been dropped to host.
        /// </summary>
        public bool IsVisualDropped { get; protected set; }

        /// <summary>
        /// True if the dragging began to item, but the drop hasn't ended yet.
        /// </summary>
        public bool IsBeginDropping { get; private set; }

        public virtual Point? GetObservablePoint(Point lookFrom)
        {
            return null;
        }

        public virtual Vector GetDirection(Point lookFrom)
        {
            return Vectors.Empty;
        }

        /// <summary>
        /// Tries to drop item.
        /// </summary>
        /// <param name="item">Item to drop.</param>
        /// <param name="isDropped">True to drop, false to move diagram item from the host.</param>
        public bool BeginDrop(DrawingDocumentItem item, bool isDropped)
        {
            // Set before CanDrop so overrides see that a drop is in progress.
            IsBeginDropping = true;

            if (CanDrop(item, isDropped))
            {
                IsVisualDropped = isDropped;
                Invalidate(item);
                return true;
            }

            // On refusal the flag takes the opposite value: a refused drop shows as not dropped, a
            // refused removal as still dropped.
            IsVisualDropped = !isDropped;
            Invalidate(item);
            return false;
        }

        /// <summary>
        /// Finishes dropping of the item.
        /// </summary>
        /// <param name="item">Item being dropped.</param>
        /// <param name="cancel">true to undo visual drop action by toggling <see cref="IsVisualDropped" />.</param>
        public void EndDrop(DrawingDocumentItem item, bool cancel)
        {
            IsBeginDropping = false;
            if (cancel)
            {
                // Cancelling flips the flag back; this only undoes a BeginDrop if it is called
                // once per BeginDrop.
                IsVisualDropped = !IsVisualDropped;
            }
            Invalidate(item);
        }

        public bool Enter(DrawingDocumentItem item)
        {
            // Entered is set even when CanEnter refuses, so a host can show a rejected hover.
            IsVisualEntered = true;
            IsVisualAccepted = CanEnter(item);
            Invalidate(item);
            return IsVisualAccepted;
        }

        public void Leave(DrawingDocumentItem item)
        {
            IsVisualEntered = false;
            IsVisualAccepted = false;
            Invalidate(item);
        }

        /// <summary>
        /// Determines whether the item can enter.
        /// </summary>
        /// <param name="item">Item to test.</param>
        /// <returns>True if the item can enter, false otherwise.</returns>
        protected virtual bool CanEnter(DrawingDocumentItem item)
        {
            return true;
        }

        protected virtual bool CanDrop(DrawingDocumentItem item, bool isDropped)
        {
            // By default dropping follows the enter rule, whatever isDropped is.
            return CanEnter(item);
        }

        private void Invalidate(DrawingDocumentItem item)
        {
            // item may be null (as on release); the container is always invalidated.
            item?.InvalidateVisual();
            Container.InvalidateVisual();
        }
    }
}
