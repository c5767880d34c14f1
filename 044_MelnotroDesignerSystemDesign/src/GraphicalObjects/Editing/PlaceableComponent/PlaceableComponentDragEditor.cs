/*
 * Drags a placeable component in ObjectDrag mode. On begin it saves the renderer's control points
 * and starts a connection-group drag behaviour. Each mouse move offsets the saved points by the
 * grid-snapped distance from the drag start, applies them to the renderer and drags the
 * module-entry children through the behaviour. Releasing the mouse ends the drag and reverts it
 * when the drop is off the page, collides or leaves connection errors. On end the saved points are
 * put back, and one transaction ends the behaviour and, if the points moved and the drag was not
 * cancelled, runs a command that sets the new points.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.PlaceableComponent;

using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;

[Export(typeof(IDrawingItemEditor))]
internal class PlaceableComponentDragEditor : DrawingItemEditor<PlaceableComponentDocumentItem>
{
    [Import]
    private IComponentCompositionService compositionService;

    private MultiConnectionGroupDragBehaviour connectionGroupsDragBehavior;

    /// <summary>
    /// Holds the control points as they were at the start of the drag. Each move offsets from
    /// these, so offsets never add up across moves.
    /// </summary>
    private ControlPointData[] savedControlPoints;

    public override bool RightMouseClickStopsEditing => true;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data) && data.EditingMode == DrawingItemEditingMode.ObjectDrag;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        this.savedControlPoints = this.EditingItemRenderer.ControlPoints.ToArray();

        this.connectionGroupsDragBehavior = MultiConnectionGroupDragBehaviour.BeginEdit(this.compositionService);
    }

    public override void OnEndEdit(bool cancel)
    {
        ControlPointData[] newControlPoints = this.EditingItemRenderer.ControlPoints.ToArray();
        // The points are compared one by one in order, so any moved point counts as a change.
        bool controlPointsChanged = !this.savedControlPoints.SequenceEqual(newControlPoints);

        if (controlPointsChanged)
        {
            // The renderer is put back to its starting points, so the change is applied only
            // through the command below.
            this.EditingItemRenderer.ApplyControlPointLocations(this.savedControlPoints);
        }

        // This editor can be used only for DrawingDocumentItems which are registered in a page.
        ICommandContext commandContext = this.EditingItemRenderer.DrawingItem.Page.Document.CommandContext;

        commandContext.BeginTransaction();
        try
        {
            // The connection behaviour ends inside the transaction, so its changes commit or roll
            // back together with the control-point command.
            this.connectionGroupsDragBehavior.EndEdit(cancel);

            if (!cancel && controlPointsChanged)
            {
                commandContext.Execute(new ChangeDocumentItemControlPointsCommand(
                    this.EditingItem, 
                    newControlPoints, 
                    this.EditingData.UI.GetPageRenderer(this.EditingItemRenderer.DrawingItem.Page)));
            }

            commandContext.CommitTransaction();
        }
        catch
        {
            commandContext.RollbackTransaction();
            throw;
        }
        finally
        {
            // Invalidate and HideIntersections run in finally, so they also happen when the
            // transaction fails.
            this.connectionGroupsDragBehavior.Invalidate();

            this.HideIntersections();

            base.OnEndEdit(cancel);
        }
    }

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        // A left click during the drag cancels it and returns false.
        this.OnEndEdit(true);

        return false;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
            cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);

        // A move off the current page, or one still at the drag start point, changes nothing.
        if (!this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
            || hitTestResult.PointOnPage == this.ItemEditingData.MouseDraggingStartPointOnPage)
        {
            return false;
        }

        this.connectionGroupsDragBehavior.BeginDragChildren<ModuleEntryDocumentItem>(this.Model, false);

        // Both the cursor and the drag start point are snapped to the sheet grid, and the cursor
        // is snapped again with the document grid size. With a start of (10,10) and a cursor of
        // (25,10), the offset is (15,0) and every point moves 15 to the right.
        Point pointOnPage = GetPointOnGrid(hitTestResult.PointOnPage, hitTestResult.Page.SheetProperties);
        Point mouseDraggingStartPointOnPage = GetPointOnGrid(this.ItemEditingData.MouseDraggingStartPointOnPage, hitTestResult.Page.SheetProperties);

        pointOnPage = GridSnappingSevice.GetPointOnGrid(
                            pointOnPage,
                            this.EditingData.UI.DrawingDocument.DocumentOptions.GridSize,
                            this.EditingItemRenderer.DrawingItem.Page.SheetProperties);

        Vector offset = pointOnPage - mouseDraggingStartPointOnPage;
        // A copy is offset so the saved points stay as they were at the start of the drag.
        ControlPointData[] newControlPoints = this.savedControlPoints.ToArray();
        for (int i = 0; i < newControlPoints.Length; i++)
        {
            newControlPoints[i] = OffsetControlPoint(newControlPoints[i], offset);
        }

        this.EditingItemRenderer.ApplyControlPointLocations(newControlPoints);

        this.connectionGroupsDragBehavior.EndDrag();

        return true;
    }

    public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
            cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);

        // The drop is reverted when it is off the current page, collides with other items or
        // leaves the connection groups with errors.
        bool revert = !this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
            || this.HasCollisions(true)
            || this.connectionGroupsDragBehavior.HasErrors;

        this.OnEndEdit(revert);

        return false;
    }
}
