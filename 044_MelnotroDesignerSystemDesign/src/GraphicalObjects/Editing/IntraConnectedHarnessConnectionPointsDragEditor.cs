/*
 * Drags a mated pair of connection points together during a control-drag. CanEdit accepts either a
 * single point whose mate exists and whose logical object is an inter-connection, or exactly two
 * points mated to each other. OnBeginEdit adds the missing mate and creates one drag behaviour per
 * point, all sharing one obstacle cache. Each mouse move on the edit page snaps the cursor to the
 * grid, drags every point there, and flags the branches as errors on collision. A left click on
 * the page ends the edit once IsValid passes, and OnEndEdit finishes all behaviours inside one
 * transaction.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;

[Export(typeof(IDrawingItemEditor))]
[PartCreationPolicy(CreationPolicy.NonShared)]
public class IntraConnectedHarnessConnectionPointsDragEditor : InteractiveDrawingItemEditorBase
{
    /// <summary>
    /// One cache is shared by every behaviour of an edit and cleared at each begin.
    /// </summary>
    private PathObstacleDataCache pathObstacleDataCache = new();
    /// <summary>
    /// Keyed by connection point. It is filled in OnBeginEdit and looked up on every move and at
    /// end.
    /// </summary>
    private Dictionary<ConnectionPointDocumentItem, IntraConnectionPointsDragBranchBehaviour> connectionPointDragBehaviours = new();
    private Point mouseDraggingStartPointOnPage;
    private List<ConnectionPointDocumentItem> connectionPoints;

    public override int Priority => -1;

    public override bool RightMouseClickStopsEditing => true;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        // Only control-drag edits qualify.
        if (data.EditingMode != DrawingItemEditingMode.ControlDrag)
        {
            return false;
        }

        // Single-item case: the point needs a mate and an inter-connection logical object.
        // OnBeginEdit then brings the mate into the edit.
        if (data.EditingItems.Length == 1 && data.EditingItems[0].ItemType == DrawingDocumentItemType.ConnectionPoint
            && data.EditingItems[0].Item is ConnectionPointDocumentItem item
            && item.MatedConnectionPoint != null
            && item.LogicalObject is { IsInterConnection: true })
        {
            return true;
        }

        if (data.EditingItems.Length != 2 || data.EditingItems.Any(i => i.ItemType != DrawingDocumentItemType.ConnectionPoint))
        {
            return false;
        }

        if (!(data.EditingItems[0].Item is ConnectionPointDocumentItem startPoint))
        {
            return false;
        }

        if (!(data.EditingItems[1].Item is ConnectionPointDocumentItem endPoint))
        {
            return false;
        }

        if (startPoint.MatedConnectionPoint == null || endPoint.MatedConnectionPoint == null)
        {
            return false;
        }

        // The mating must be mutual, with each point being the other's mate.
        return startPoint.MatedConnectionPoint == endPoint && endPoint.MatedConnectionPoint == startPoint;
    }

    private void InitBehaviour(ConnectionPointDocumentItem data)
    {
        var connectionBehaviour = IntraConnectionPointsDragBranchBehaviour.BeginEdit(ComponentCompositionService, pathObstacleDataCache);
        connectionPointDragBehaviours[data] = connectionBehaviour;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        // Sets EditingData directly instead of calling base.OnBeginEdit, so the page comes from
        // InitPage below.
        EditingData = data;

        var editingData = EditingData.EditingItems.First();
        connectionPoints = EditingData.EditingItems.Select(i => i.Item).OfType<ConnectionPointDocumentItem>().ToList();
        var startPoint = connectionPoints.FirstOrDefault();
        if (startPoint == null)
        {
            return;
        }

        // With one selected point the list becomes [point, its mate], so both ends are moved.
        if (connectionPoints.Count == 1)
        {
            connectionPoints.Add(startPoint.MatedConnectionPoint);
        }

        // Kept so that a move landing exactly on the start point changes nothing.
        mouseDraggingStartPointOnPage = editingData.MouseDraggingStartPointOnPage;

        InitPage(editingData.Renderer.DrawingItem.Page);

        pathObstacleDataCache.Clear();

        foreach (var connectionPoint in connectionPoints)
        {
            InitBehaviour(connectionPoint);
        }
    }

    private void EndEditBehaviours(bool cancel)
    {
        if (CollectionHelper.IsNullOrEmpty(connectionPoints))
        {
            return;
        }

        foreach (var connectionPoint in connectionPoints)
        {
            if (connectionPointDragBehaviours.TryGetValue(connectionPoint, out var behaviour))
            {
                behaviour?.EndEdit(cancel);
            }
        }
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            // Nothing to end if OnBeginEdit returned early or never ran. The outer finally still
            // runs base.OnEndEdit.
            if (CollectionHelper.IsNullOrEmpty(connectionPoints))
            {
                return;
            }

            var commandContext = EditingData.Document.CommandContext;
            try
            {
                // All behaviours end inside one document update and one command transaction. On
                // failure the transaction is rolled back and the exception rethrown, and EndUpdate
                // runs either way.
                EditingData.Document.BeginUpdate();
                commandContext.BeginTransaction();

                EndEditBehaviours(cancel);

                commandContext.CommitTransaction();
            }
            catch
            {
                commandContext.RollbackTransaction();
                throw;
            }
            finally
            {
                EditingData.Document.EndUpdate();
            }
        }
        finally
        {
            base.OnEndEdit(cancel);
        }
    }

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        var hitTestResult = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);
        // Clicks off the edit page are swallowed: the method returns true without ending the edit.
        if (hitTestResult.Page == null || hitTestResult.Page != EditingPage)
        {
            return true;
        }

        if (!IsValid())
        {
            return true;
        }

        OnEndEdit(false);
        return true;
    }

    public bool IsValid()
    {
        // Invalid if any branch is flagged in error or its point collides, or if any behaviour
        // reports collisions or an invalid state.
        if (connectionPoints.Any(item => item.BranchItem.IsError || HasCollisions(item)))
        {
            return false;
        }

        if (connectionPointDragBehaviours.Values.Any(b => b.HasCollisions() || !b.IsValid()))
        {
            return false;
        }

        return true;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        if (CollectionHelper.IsNullOrEmpty(connectionPoints))
        {
            return false;
        }

        var hitTestResult = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);
        if (hitTestResult.Page == null || hitTestResult.Page != EditingPage)
        {
            return false;
        }

        // Exact equality, so any sub-pixel move counts as a drag.
        if (hitTestResult.PointOnPage == mouseDraggingStartPointOnPage)
        {
            return true;
        }

        foreach (var connectionPoint in connectionPoints)
        {
            // Every point starts its drag before any is moved. All then end at the same
            // grid-snapped target.
            connectionPointDragBehaviours[connectionPoint]?.BeginDragItem(connectionPoint);
        }

        var toPoint = GetPointOnGrid(hitTestResult.PointOnPage, EditingPage.SheetProperties);
        foreach (var connectionPoint in connectionPoints)
        {
            connectionPointDragBehaviours[connectionPoint]?.EndDrag(toPoint);
        }

        // Flags every branch as an error when the snapped target hits a connection, or when any
        // branch is already in error or its point hits one. This method only ever sets the flag.
        if (!(CheckCollisionAtPoint(toPoint, hitTestResult.PointOnPage, cursorLocationInWindow) ? false : !connectionPoints.Any(root => root.BranchItem.IsError || CheckCollisionAtPoint(root.Position, hitTestResult.PointOnPage, cursorLocationInWindow))))
        {
            foreach (var root in connectionPoints)
            {
                root.BranchItem.IsError = true;
            }
        }

        return true;
    }

    private bool CheckCollisionAtPoint(Point adjustedPosition, Point pointOnPage, Point cursorLocationInWindow)
    {
        // Maps a page offset into window space with Y negated. For example, an adjusted point
        // (105,50) and a cursor page point (100,40) give (5,-10). A window cursor at (300,200)
        // then yields a checking point of (305,190).
        var overlapVector = adjustedPosition - pointOnPage;
        overlapVector.Y *= -1;
        var checkingPoint = cursorLocationInWindow + overlapVector;
        // Hit-through test limited to connection items; any hit counts as a collision.
        var hitTestResult = EditingData.UI.HitTest(checkingPoint, DrawingHitTestOptions.HitThrough, item => item.ItemType == DrawingDocumentItemType.Connection);
        return hitTestResult.DrawingItem != null;
    }
}
