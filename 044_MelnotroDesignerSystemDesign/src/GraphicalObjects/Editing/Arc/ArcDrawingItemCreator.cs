/*
 * Creates an arc by letting the user place three points one after another, while the shape follows
 * the snapped cursor as a preview. OnBeginEdit fills a queue of three point strategies whose order
 * depends on the item type. For Arc the order is center, first end, then second end. For Arc3 it
 * is a first end, then an ExtremePointEditStrategy, then a middle point. Mouse moves drive the
 * current strategy, each click takes the next strategy from the queue, and a click once the queue
 * is empty ends the edit. The model sits on the page only as a preview; OnEndEdit removes it and,
 * unless cancelled, adds it back through the document's command context.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.CircleArcEdit;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Arcs;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Primitives;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc
{
    [Export(typeof(IDrawingItemEditor))]
    internal class ArcDrawingItemCreator : ArcDrawingItemEditorBase
    {
        private const int PointCreationStrategiesCount = 3;
        /// <summary>
        /// Strategies not yet started, in the order their points are placed; rebuilt on every
        /// OnBeginEdit.
        /// </summary>
        private Queue<IControlPointEditStrategy> pointsCreationOrder;

        /// <summary>
        /// Strategy that mouse moves currently apply to; null until the first move or click takes
        /// one from the queue.
        /// </summary>
        private IControlPointEditStrategy currentPointCreator;

        /// <summary>
        ///     Cursor to restore to when editing ends
        /// </summary>
        private Cursor previousCursor;

        public override bool RepeatCreationAfterThisFinishes => true;

        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            if (base.CanEdit(data))
            {
                if ((data.HasItemType(SystemDesign.Interfaces.Data.Document.Page.Items.DrawingDocumentItemType.Arc))
                 || (data.HasItemType(SystemDesign.Interfaces.Data.Document.Page.Items.DrawingDocumentItemType.Arc3)))
                {
                    return data.EditingMode == DrawingItemEditingMode.Creation;
                }
            }

            return false;
        }

        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            // Cleared so that the first mouse move of this session dequeues the first strategy
            // instead of reusing one from an earlier arc.
            currentPointCreator = null;

            PrimitiveDefaultsService.SetUserDefaultsToPrimitive(Model);

            this.pointsCreationOrder = new Queue<IControlPointEditStrategy>();
            if (EditingData.HasItemType(SystemDesign.Interfaces.Data.Document.Page.Items.DrawingDocumentItemType.Arc))
            {
                this.pointsCreationOrder.Enqueue(new CenterPointCreationStrategy());
                this.pointsCreationOrder.Enqueue(new FirstExtremePointCreationStrategy(createSnapEndPoint: true));
                this.pointsCreationOrder.Enqueue(new SecondExtremePointEditStrategy());
            }
            else
            {
                this.pointsCreationOrder.Enqueue(new FirstExtremePointCreationStrategy(createSnapEndPoint: false));
                this.pointsCreationOrder.Enqueue(new ExtremePointEditStrategy(2));
                this.pointsCreationOrder.Enqueue(new MiddlePointCreationStrategy());
            }

            // Saved so that OnEndEdit can put back whatever cursor was showing before the cross.
            previousCursor = data.UI.MouseCursor;
            data.UI.MouseCursor = Cursors.Cross;
        }

        public override void OnEndEdit(bool cancel)
        {
            try
            {
                EditingData.UI.Editing.HighlightedItems = null;

                // Kept in a local so the add command below targets the page the preview was on,
                // whatever Remove does to Model.Page.
                var page = this.Model.Page;
                this.Model.Page?.Remove(Model);

                if (cancel)
                    return;
                
                // No page means no click ever landed on a page, so the preview was never added and
                // there is nothing to commit.
                if (page is null)
                    return;

                page.Document.CommandContext.Execute(new AddOrRemoveDocumentItemCommand(page, Model, AddOrRemoveOperation.Add));
            }
            finally
            {
                // Runs even if the add command throws, so the cursor and base state are always
                // restored.
                EditingData.UI.MouseCursor = previousCursor;
                base.OnEndEdit(cancel);
            }
        }

        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            var pageHit = this.EditingData.UI.HitTest(cursorLocationInWindow);
            if (!IsCurrentPageSpec.IsSatisfiedBy(pageHit))
            {
                this.OnEndEdit(cancel: true);
                return true;
            }

            var renderedSnapPoint = GetSnapPoint(pageHit);
            // Every strategy has been started, so this click fixes the last point and commits the
            // arc.
            if (pointsCreationOrder.Count == 0)
            {
                this.OnEndEdit(cancel: false);
                return true;
            }

            // The model is put on the page at the first click, while at least two strategies
            // remain, and only if it is not on a page yet.
            if (pointsCreationOrder.Count >= 2 && this.Model.Page is null)
            {
                pageHit.Page.Add(this.Model);
            }

            // The click hands over to the next strategy and applies it at the click point at once.
            // Example: after a move, the center strategy is current with two left; the click
            // dequeues the first-end strategy and places it at the click, while the center stays
            // where the last move put it.
            this.currentPointCreator = pointsCreationOrder.Dequeue();
            var snapPoint = GetEditingPoint(pageHit.PointOnPage, renderedSnapPoint, pageHit.Page.SheetProperties);

            // The point edit is wrapped in BeginInitialize and EndInitialize so the model is
            // updated as one change.
            this.Model.BeginInitialize();
            this.currentPointCreator?.EditPoint(this.Model, snapPoint);

            this.Model.EndInitialize(true);
            return true;
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            var pageHit = EditingData.UI.HitTest(cursorLocationInWindow);
            // Moves off any page, or onto a page other than the one holding the preview, are
            // ignored.
            if (pageHit.Page is null ||
                (pageHit.Page != this.Model.Page && this.Model.Page is { }))
            {
                return false;
            }

            var renderedSnapPoint = GetSnapPoint(pageHit);
            this.HighlightSnaps(renderedSnapPoint);

            // Only the first move of a session dequeues; later moves keep feeding the same
            // strategy until a click replaces it.
            this.currentPointCreator ??=  pointsCreationOrder.Dequeue();

            var snapPoint = GetEditingPoint(pageHit.PointOnPage, renderedSnapPoint, pageHit.Page.SheetProperties);
            this.Model.BeginInitialize();
            this.currentPointCreator?.EditPoint(this.Model, snapPoint);
            this.Model.EndInitialize(true);
            return true;
        }
    }
}
