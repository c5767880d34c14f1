/*
 * Creates a text item by spanning its frame with two left clicks. The first click puts the model
 * on the hit page as a zero-size rectangle, moves stretch it, and the second click fixes the
 * opposite corner and commits. The model is marked InCreation for the duration, and this class
 * uses its own imported defaults and snap-highlighting services. OnEndEdit resets the phase
 * counter, restores the saved cursor and commits through an AddOrRemoveDocumentItemCommand on the
 * document's command context.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Geometry.Text;

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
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
internal class TextDrawingItemCreator : DrawingItemEditor<TextDocumentItem>
{
    [Import]
    private IPrimitiveDefaultsService primitiveDefaultsService;

    [Import]
    private ISnapHighlightingService snapHighlightingService;

    /// <summary>
    /// 0 before the first click and 1 while the opposite corner follows the mouse; reset in
    /// OnEndEdit.
    /// </summary>
    private int currentPointIndex;
    private Cursor previousCursor;
    /// <summary>
    /// Corner fixed by the first click; each later frame spans from here to the cursor point.
    /// </summary>
    private Point firtsPoint;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        // This check does not call base.CanEdit; only the item type and creation mode decide.
        return data.HasItemType(SystemDesign.Interfaces.Data.Document.Page.Items.DrawingDocumentItemType.Text) && data.EditingMode == DrawingItemEditingMode.Creation;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        this.primitiveDefaultsService.SetUserDefaultsToPrimitive(this.Model);
        // Stays true while the frame is being drawn; OnEndEdit clears it before the model is taken
        // off the page.
        this.Model.InCreation = true;
        this.previousCursor = data.UI.MouseCursor;
        data.UI.MouseCursor = Cursors.Cross;
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            this.EditingData.UI.Editing.HighlightedItems = null;
            this.Model.InCreation = false;

            // Captured before Remove so the add command still has the page after the model is
            // taken off it.
            DrawingDocumentPage? page = this.Model.Page;
            if (page != null)
            {
                // The preview was added directly on the first click. Removing it here means a
                // committed text item reaches the page only through the command below.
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
            // Runs on every exit, early returns included, so the next creation begins at the first
            // click.
            this.currentPointIndex = 0;

            if (cancel)
            {
                this.EndEditing();
            }

            this.EditingData.UI.MouseCursor = this.previousCursor;
            base.OnEndEdit(cancel);
        }
    }

    private DrawingSnapPrimitive? GetSnapPoint(DrawingHitTestResult hitTestResult)
    {
        DrawingDocumentOptions documentOptions = this.Model.Document.DocumentOptions;
        if (!documentOptions.SnapEnabled)
        {
            return null;
        }

        // Closest snap within SnappingDistance, skipping the model itself. Only point snaps of
        // enabled kinds qualify: vertices (designation None), line centres and circle centres.
        return hitTestResult.PageRenderer.GetClosestSnap(hitTestResult.PointOnPage, documentOptions.SnappingDistance, item => item != this.Model, (i, s) => s.SnapType == DrawingSnapType.Point && ((documentOptions.SnapToVertices && s.SnapDesignation == DrawingSnapDesignation.None) || (documentOptions.SnapToLineCenters && s.SnapDesignation == DrawingSnapDesignation.LineCenter) || (documentOptions.SnapToCircleCenters && s.SnapDesignation == DrawingSnapDesignation.CircleCenter)), out _);
    }

    public override bool HasEditingStarted => this.currentPointIndex > 0;

    public override bool RightMouseClickStopsEditing => true;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        // Failing IsCurrentPageSpec cancels creation, in either phase.
        if (!this.IsCurrentPageSpec.IsSatisfiedBy(result))
        {
            this.OnEndEdit(true);
            return true;
        }

        DrawingSnapPrimitive? snap = this.GetSnapPoint(result);

        if (this.currentPointIndex == 0)
        {
            result.Page!.Add(this.Model);
            this.firtsPoint = this.GetEditingPoint(result.PointOnPage, snap, result.Page.SheetProperties);
            // Zero-size frame at the first corner until the mouse moves.
            this.Model.Rect = new Rect(this.firtsPoint, this.firtsPoint);
            this.currentPointIndex++;
        }
        else
        {
            // Rect(Point, Point) accepts the corners in either order. For example, (40, 30) and
            // (10, 90) give X 10, Y 30, width 30, height 60.
            this.Model.Rect = new Rect(this.firtsPoint, this.GetEditingPoint(result.PointOnPage, snap, result.Page!.SheetProperties));
            this.OnEndEdit(false);
        }
        return true;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);

        // Off the page, or on a page other than the preview's, a move is ignored rather than
        // cancelling.
        if (result.Page == null || (result.Page != this.Model.Page && this.Model.Page != null))
        {
            return false;
        }

        DrawingSnapPrimitive? snap = this.GetSnapPoint(result);

        this.snapHighlightingService.HighlightSnaps(this.EditingData.UI.Editing, result.Page, snap != null ? new[] { snap } : null);

        // Only the second phase reshapes the frame; true is returned only when it was updated.
        if (this.currentPointIndex == 1)
        {
            this.Model.Rect = new Rect(this.firtsPoint, this.GetEditingPoint(result.PointOnPage, snap, result.Page.SheetProperties));
            return true;
        }

        return false;
    }

    public override bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
    {
        DrawingSnapPrimitive? snap = this.GetSnapPoint(hitTestResult);
        // True when a qualifying snap lies within snapping distance; always false while snapping
        // is off.
        return snap != null;
    }

    public override bool RepeatCreationAfterThisFinishes => true;
}
