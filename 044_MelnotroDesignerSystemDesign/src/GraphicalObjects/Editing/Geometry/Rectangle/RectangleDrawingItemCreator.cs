/*
 * Creates a rectangle item from two left clicks. The first click puts the model on the hit page as
 * a zero-size rectangle at a snapped corner, mouse moves stretch it, and the second click fixes
 * the opposite corner and commits. currentPointIndex separates the two phases. OnEndEdit resets
 * it, restores the cursor saved by OnBeginEdit, and swaps the directly added preview for an
 * AddOrRemoveDocumentItemCommand run through the document's command context.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Geometry.Rectangle;

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.Commands.Types;
using Implementation;
using Implementation.Document;
using Implementation.Geometry;
using Implementation.Page;
using SystemDesign.Interfaces.Rendering;

[Export(typeof(IDrawingItemEditor))]
internal class RectangleDrawingItemCreator : DrawingItemEditor<RectangleDocumentItem>
{
    /// <summary>
    /// 0 before the first click and 1 while the opposite corner follows the mouse; reset in
    /// OnEndEdit.
    /// </summary>
    private int currentPointIndex;
    private Cursor previousCursor;
    /// <summary>
    /// Corner fixed by the first click; the rectangle always spans from here to secondPoint.
    /// </summary>
    private Point firstPoint;
    /// <summary>
    /// Most recent opposite corner, updated by each mouse move in the second phase and by the final
    /// click.
    /// </summary>
    private Point secondPoint;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        // Accepts only rectangle items in creation mode, on top of the base class check.
        return base.CanEdit(data) && data.HasItemType(SystemDesign.Interfaces.Data.Document.Page.Items.DrawingDocumentItemType.Rectangle) && data.EditingMode == DrawingItemEditingMode.Creation;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        this.PrimitiveDefaultsService.SetUserDefaultsToPrimitive(this.Model);
        // Saved so the finally block of OnEndEdit can restore it on commit and on cancel alike.
        this.previousCursor = data.UI.MouseCursor;
        data.UI.MouseCursor = Cursors.Cross;
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            this.EditingData.UI.Editing.HighlightedItems = null;

            DrawingDocumentPage? page = this.Model.Page;
            if (page != null)
            {
                // The preview was added directly on the first click. Removing it here means a
                // committed rectangle reaches the page only through the command below, and a
                // cancelled one leaves nothing behind.
                this.Model.Page.Remove(this.Model);
            }

            if (cancel)
            {
                return;
            }

            if (page == null)
            {
                return;
            }

            page.Document.CommandContext.Execute(new AddOrRemoveDocumentItemCommand(page, this.Model, AddOrRemoveOperation.Add));
        }
        finally
        {
            // Runs on every exit, including the early returns, so the next creation begins at the
            // first click.
            this.currentPointIndex = 0;

            if (cancel)
            {
                this.EndEditing();
            }

            this.EditingData.UI.MouseCursor = this.previousCursor;
            base.OnEndEdit(cancel);
        }
    }

    public override bool HasEditingStarted => this.currentPointIndex > 0;

    public override bool RightMouseClickStopsEditing => true;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        // A click that fails IsCurrentPageSpec cancels the whole creation, even in the second
        // phase.
        if (!this.IsCurrentPageSpec.IsSatisfiedBy(result))
        {
            this.OnEndEdit(true);
            return true;
        }

        DrawingSnapPrimitive? snap = this.GetSnapPoint(result);

        if (this.currentPointIndex == 0)
        {
            result.Page!.Add(this.Model);
            // Looks up this model's renderer from the page renderer and stores it on
            // ItemEditingData once, when the model first lands on a page.
            this.ItemEditingData.Renderer = this.EditingData.UI.GetPageRenderer(result.Page).GetItemRenderer(this.Model);
            // The filter passed to SnapPoint excludes the model, so the first corner cannot snap
            // to the preview itself.
            this.firstPoint = this.SnapPoint(result.PointOnPage, snap, result.Page, prim => prim != this.Model);

            // Zero-size rectangle at the first corner until the mouse moves.
            this.Model.Rect = new Rect(this.firstPoint, this.firstPoint);

            this.currentPointIndex++;
        }
        else
        {
            this.secondPoint = this.GetSecondPoint(result.PointOnPage, snap);
            this.Model.Rect = new Rect(this.firstPoint, this.secondPoint);

            // The second click always commits; no later step can turn it into a cancel.
            this.OnEndEdit(false);
        }

        return true;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        // Moves use an explicit page test instead of IsCurrentPageSpec. Off the page, or on
        // another page, the move is ignored and returns false.
        if (result.Page == null || (result.Page != this.Model.Page && this.Model.Page != null))
        {
            return false;
        }

        DrawingSnapPrimitive? snap = this.GetSnapPoint(result);
        // Highlights the found snap on every move, or clears the highlight by passing null.
        this.SnapHighlightingService.HighlightSnaps(this.EditingData.UI.Editing, result.Page, snap != null ? new[] { snap } : null);

        if (this.currentPointIndex == 1)
        {
            this.secondPoint = this.GetSecondPoint(result.PointOnPage, snap);
            this.Model.Rect = new Rect(this.firstPoint, this.secondPoint);
            return true;
        }

        return false;
    }

    private DrawingSnapPrimitive? GetSnapPoint(DrawingHitTestResult hitTestResult)
    {
        if (!this.Model.Document.DocumentOptions.SnapEnabled)
        {
            return null;
        }

        DrawingDocumentOptions documentOptions = this.Model.Document.DocumentOptions;
        // Closest snap within SnappingDistance, skipping the model itself. Only point snaps pass,
        // and only for enabled kinds: designation None counts as a vertex, plus line centres and
        // circle centres. Returns null while snapping is off.
        return hitTestResult.PageRenderer.GetClosestSnap(hitTestResult.PointOnPage, documentOptions.SnappingDistance, item => item != this.Model, (i, s) => s.SnapType == DrawingSnapType.Point && ((documentOptions.SnapToVertices && s.SnapDesignation == DrawingSnapDesignation.None) || (documentOptions.SnapToLineCenters && s.SnapDesignation == DrawingSnapDesignation.LineCenter) || (documentOptions.SnapToCircleCenters && s.SnapDesignation == DrawingSnapDesignation.CircleCenter)), out _);
    }

    /// <summary>
    /// With a snap, the corner is the top-left of the snap's bounds, taken exactly. Without one,
    /// GetEditingPoint runs with no snap on the model's sheet, which needs the model to be on a
    /// page; that holds after the first click.
    /// </summary>
    private Point GetSecondPoint(Point pointOnPage, DrawingSnapPrimitive? snap)
    {
        if (snap == null)
        {
            return this.GetEditingPoint(pointOnPage, null, this.Model.Page!.SheetProperties);
        }

        return snap.Bounds.TopLeft;
    }

    public override bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
    {
        // True when a qualifying snap lies within snapping distance of the hit point; always false
        // while snapping is disabled.
        if (this.GetSnapPoint(hitTestResult) is { } snap)
        {
            return true;
        }

        return false;
    }

    public override bool RepeatCreationAfterThisFinishes => true;
}
