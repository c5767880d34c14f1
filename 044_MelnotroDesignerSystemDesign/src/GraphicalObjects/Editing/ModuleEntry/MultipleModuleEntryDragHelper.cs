/*
 * Moves a group of module entries that share one parent module, side and page along or around that
 * module's edges while the mouse drags, then records the result as undoable commands.
 * PrepareToDrag must succeed first: it checks the selection, orders the entries along their edge
 * and takes a snapshot of every entry of the parent. Each MouseMovement finds the parent side
 * nearest the cursor, snaps one target per entry to the grid and onto that side, and highlights
 * those snaps. If all targets land within the parent bounds, it rewrites the entries' side and
 * offset and drags their connections. EndEditing restores the snapshot, then either commits the
 * changes as commands in a transaction or, when cancelled, leaves the entries restored.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Infrastructure.Composition;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ModuleEntry;

/// <summary>
/// State lives from PrepareToDrag to EndEditing, and EditingData is null after EndEditing, so one
/// instance serves one drag at a time.
/// </summary>
public class MultipleModuleEntryDragHelper
{
    const double Delta = 0.01; // reduces the risk of being outside of parent module "by 0" when dragging from the edge 

    /// <summary>
    /// Index in movedEntriesStates of the entry nearest the cursor on the first accepted
    /// projection. It is -1 until then and is reset in PrepareToDrag, so normalization happens once
    /// per drag.
    /// </summary>
    private int closestEntry = -1;

    /// <summary>
    /// Original offset and side of every module entry of the parent, not only the dragged ones.
    /// GetChangeCommands compares against it to restore items and build commands.
    /// </summary>
    private IList<EntryItemState> allChildrenStates;

    /// <summary>
    /// Pairs an entry with its offset and side at drag start. OffsetOnEdge is the entry's position
    /// along the shared edge, used to lay out the group relative to the entry nearest the cursor.
    /// </summary>
    private class EntryItemState
    {
        public EntryItemState(ModuleEntryDocumentItem item, Vector offset, Dock dock) 
        {
              Item = item;
              Offset = offset; 
              Dock = dock;
              OffsetOnEdge = 0;
        }

        public ModuleEntryDocumentItem Item { get; }
        public Vector Offset { get; }

        public Dock Dock { get; }

        public double OffsetOnEdge { get; set; }
    }

    private DrawingDocumentItem entriesParent;
    /// <summary>
    /// Parent bounds at PrepareToDrag. OrderEntriesByOffsets reads them, and GetChangeCommands uses
    /// them to detect and revert a change of the parent's bounds.
    /// </summary>
    private Rect savedParentBounds;
    /// <summary>
    /// Dragged entries sorted by OffsetOnEdge. MouseMovement indexes the proposed locations in this
    /// same order.
    /// </summary>
    private List<EntryItemState> movedEntriesStates;
    /// <summary>
    /// Last snap table whose points all lay within the parent. It is shown again when a move is
    /// rejected.
    /// </summary>
    private DrawingSnapPrimitive[] previousSnapPointTable;

    private IMathService mathService;
    private ICollisionService collisionService;
    private IGridSnappingSevice gridSnappingSevice;
    private ISnapHighlightingService snapHighlightingService;
    private IComponentCompositionService compositionService;

    private MultiConnectionGroupDragBehaviour connectionGroupDragBehavior;

    public DrawingDocumentEditingData EditingData { get; set; }

    public DrawingDocumentPage DocumentPage { get; private set; }

    public MultipleModuleEntryDragHelper(IMathService mathService, ICollisionService collisionService,
        IGridSnappingSevice gridSnappingSevice, ISnapHighlightingService snapHighlightingService, IComponentCompositionService compositionService)
    {
        this.mathService = mathService;
        this.collisionService = collisionService;
        this.gridSnappingSevice = gridSnappingSevice;
        this.snapHighlightingService = snapHighlightingService;
        this.compositionService = compositionService;
    }

    /// <summary>
    /// Returns false and changes no state unless every root item is a module entry with a parent
    /// and page, and all share the first one's parent, side and page. docEditingData must also hold
    /// editing items.
    /// </summary>
    public bool PrepareToDrag(DrawingDocumentEditingData docEditingData, DrawingItemEditingData[] rootEditingData)
    {
        if (rootEditingData == null || rootEditingData.Length == 0)
        {
            return false;
        }

        if (docEditingData == null || docEditingData.EditingItems == null || docEditingData.EditingItems.Length == 0)
        {
            return false;
        }

        DrawingDocumentItem parent = null;
        Dock dock = Dock.Center;
        DrawingDocumentPage page = null;

        List<EntryItemState> entriesStates = new List<EntryItemState>();

        foreach (DrawingItemEditingData data in rootEditingData)
        {
            if (data.Item is not ModuleEntryDocumentItem item)
            {
                return false;
            }

            if (item.Parent == null || item.Page == null)
            {
                return false;
            }

            if (parent == null)
            {
                parent = item.Parent;
                dock = item.DockedToModuleSide;
                page = item.Page;
            }

            if (item.Parent != parent || item.DockedToModuleSide != dock || item.Page != page)
            {
                return false;
            }

            entriesStates.Add(new EntryItemState(item, item.Offset, item.DockedToModuleSide));
        }

        if (entriesStates.Count == 0)
        {
            return false;
        }

        EditingData = docEditingData;
        entriesParent = parent;
        closestEntry = -1;
        // Must be set before OrderEntriesByOffsets, which reads savedParentBounds.X for entries on
        // a horizontal edge.
        savedParentBounds = entriesParent.GetBounds();
        movedEntriesStates = OrderEntriesByOffsets(entriesStates);
        DocumentPage = page;

        // A parent that is not an items host yields no children, so the snapshot is empty and only
        // a change of the parent's bounds can produce commands.
        IEnumerable<ModuleEntryDocumentItem> allChildren =
            entriesParent is ItemsHostDrawingDocumentItem hostDrawingDocumentItem
                ? hostDrawingDocumentItem.Children.OfType<ModuleEntryDocumentItem>().ToList()
                : null;

        allChildren ??= [];

        allChildrenStates = new List<EntryItemState>(allChildren.Count());
        foreach (var child in allChildren)
        {
            allChildrenStates.Add(new EntryItemState(child, child.Offset, child.DockedToModuleSide));
        }

        // The connection group behaviour started here is ended in EndEditing.
        connectionGroupDragBehavior = MultiConnectionGroupDragBehaviour.BeginEdit(compositionService);

        return true;
    }

    /// <summary>
    /// When entries share one X, OffsetOnEdge becomes their Y offset. When they share one Y, it
    /// becomes parent X minus offset X, so the larger X sorts first. Example: X offsets 10 and 30
    /// with parent X 100 give 90 and 70, so the X 30 entry comes first. A single entry, or entries
    /// differing in both axes, keep OffsetOnEdge 0, and the stable OrderBy leaves them in selection
    /// order.
    /// </summary>
    private List<EntryItemState> OrderEntriesByOffsets(List<EntryItemState> entriesStates)
    {
        var xOffsets = entriesStates.ConvertAll(item => item.Offset.X).Distinct().OrderBy(r => r).ToList();
        var yOffsets = entriesStates.ConvertAll(item => item.Offset.Y).Distinct().OrderBy(r => r).ToList();

        if (xOffsets.Count == 1 && yOffsets.Count > 1)
        {
            foreach (var entry in entriesStates)
            {
                entry.OffsetOnEdge = entry.Offset.Y;
            }
        }
        else if (yOffsets.Count == 1 && xOffsets.Count > 1)
        {
            foreach (var entry in entriesStates)
            {
                entry.OffsetOnEdge = savedParentBounds.X - entry.Offset.X;
            }
        }

        return entriesStates.OrderBy(item => item.OffsetOnEdge).ToList();
    }

    /// <summary>
    /// Compares only the coordinate along the side (Y for left and right, X otherwise) with each
    /// entry's DockParentPoint. The first of equal distances wins, and an empty list gives -1.
    /// </summary>
    private int FindClosestEntryIndex(Point pointOnEdge, Dock dockSideId)
    {
        double minDist = double.MaxValue;
        int closestIndex = -1;

        for (int i = 0; i < movedEntriesStates.Count; i++)
        {
            var entry = movedEntriesStates[i];

            double dist;
            if (dockSideId == Dock.Left || dockSideId == Dock.Right)
            {
                dist = Math.Abs(pointOnEdge.Y - entry.Item.DockParentPoint.Y);
            }
            else
            {
                dist = Math.Abs(pointOnEdge.X - entry.Item.DockParentPoint.X);
            }

            if (dist < minDist)
            {
                minDist = dist;
                closestIndex = i;
            }
        }

        return closestIndex;
    }

    /// <summary>
    /// Shifts all OffsetOnEdge values so the closest entry is 0 and the rest keep their spacing;
    /// e.g. 70 and 90 with the first closest become 0 and 20. closestEntry must be a valid index.
    /// </summary>
    private void NormalizeEntryOffsets()
    {
        var norm = movedEntriesStates[closestEntry].OffsetOnEdge;
        foreach (var entry in movedEntriesStates)
        {
            entry.OffsetOnEdge -= norm;
        }
    }

    /// <summary>
    /// Slides the side's center snap point along the side to the grid point's coordinate and
    /// returns that point through pointOnEdge. The returned point is the entry's top-left corner.
    /// It is centered across the edge by half the entry size and shifted a full entry width or
    /// height outward on left and top sides. Point is a value type, so the caller's point is not
    /// changed.
    /// </summary>
    protected Point GetSnapLocationOnEdge(Point pointOnGrid, Point snapSideCenterPoint, Dock dockSideId, out Point pointOnEdge)
    {
        Point targetOnEdge;
        Point targetPoint;
        if (dockSideId == Dock.Bottom || dockSideId == Dock.Top)
        {
            snapSideCenterPoint.Offset(pointOnGrid.X - snapSideCenterPoint.X, 0);
            targetOnEdge = snapSideCenterPoint;
            targetPoint = snapSideCenterPoint;
            targetPoint.Offset(-RenderingDefaults.ModuleEntry.VerticalSize.Width / 2, 0);
        }
        else
        {
            snapSideCenterPoint.Offset(0, pointOnGrid.Y - snapSideCenterPoint.Y);
            targetOnEdge = snapSideCenterPoint;
            targetPoint = snapSideCenterPoint;
            targetPoint.Offset(0, -RenderingDefaults.ModuleEntry.HorizontalSize.Height / 2);
        }

        if (dockSideId == Dock.Left)
        {
            targetPoint.Offset(-RenderingDefaults.ModuleEntry.HorizontalSize.Width, 0);
        }
        else if (dockSideId == Dock.Top)
        {
            targetPoint.Offset(0, -RenderingDefaults.ModuleEntry.VerticalSize.Height);
        }

        pointOnEdge = targetOnEdge;
        return targetPoint;
    }

    /// <summary>
    /// Places each entry along the side at its normalized OffsetOnEdge from the cursor's edge
    /// point. On horizontal sides X is subtracted to match the inverted offsets; e.g. OffsetOnEdge
    /// 20 on a bottom side with edge X 300 gives X 280. Other Dock values leave the result null.
    /// </summary>
    private List<Point> GetTargetPointsOnEdge(Dock dockSideId, Point pointOnEdge)
    {
        List<Point> targets = null;
        switch (dockSideId)
        {
            case Dock.Bottom:
                targets = movedEntriesStates.ConvertAll(item => 
                    new Point(pointOnEdge.X - item.OffsetOnEdge, pointOnEdge.Y));
                break;
            case Dock.Top:
                targets = movedEntriesStates.ConvertAll(item => 
                    new Point(pointOnEdge.X - item.OffsetOnEdge, pointOnEdge.Y));
                break;
            case Dock.Left:
                targets = movedEntriesStates.ConvertAll(item => 
                    new Point(pointOnEdge.X, pointOnEdge.Y + item.OffsetOnEdge));
                break;
            case Dock.Right:
                targets = movedEntriesStates.ConvertAll(item => 
                    new Point(pointOnEdge.X, pointOnEdge.Y + item.OffsetOnEdge));
                break;
        }

        return targets;
    }

    /// <summary>
    /// Snaps each proposed point to the grid and projects it onto the side. Input order is kept, so
    /// both result lists line up with movedEntriesStates.
    /// </summary>
    private List<Point> GetMultiSnapLocationsOnEdge(List<Point> targetSnapPropositions, Point snapSideCenterPoint, Dock dockSideId, out List<Point> pointOnEdgeList)
    {
        List<Point> targetResult = new List<Point>();
        List<Point> pointOnEdgeResult = new List<Point>();

        foreach (var target in targetSnapPropositions)
        {
            var pointOnGrid = GetPointOnGrid(target, DocumentPage.SheetProperties);
            var targetSnapLocation = GetSnapLocationOnEdge(pointOnGrid, snapSideCenterPoint, dockSideId, out var pointOnEdge);
            targetResult.Add(targetSnapLocation);
            pointOnEdgeResult.Add(pointOnEdge);
        }

        pointOnEdgeList = pointOnEdgeResult;
        return targetResult;
    }

    /// <summary>
    /// Clones the side's snap primitive once per entry and replaces its first point with that
    /// entry's edge point, giving the snaps to highlight.
    /// </summary>
    private DrawingSnapPrimitive[] CreateSnapPointTable(DrawingSnapPrimitive snapSideCenterPoint, List<Point> pointOnEdgeList)
    {
        DrawingSnapPrimitive[] snapPrimitive = new DrawingSnapPrimitive[pointOnEdgeList.Count];

        for (int i = 0; i < pointOnEdgeList.Count; i++)
        {
            snapPrimitive[i] = snapSideCenterPoint.Clone() as DrawingSnapPrimitive;
            snapPrimitive[i].Points[0] = pointOnEdgeList[i];
        }

        return snapPrimitive;
    }

    /// <summary>
    /// Returns false and leaves the entries unchanged when the cursor is not on the drag's page, no
    /// side snap of the parent is found, or any target edge point falls outside the slightly
    /// inflated parent bounds.
    /// </summary>
    public bool MouseMovement(Point cursorLocationInWindow)
    {
        var hitResult = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.None, item => item.ItemType == DrawingDocumentItemType.Module);

        if (hitResult.Page == null)
        {
            return false;
        }

        if (DocumentPage != hitResult.Page)
        {
            return false;
        }

        var snapSideCenterPoint = GetSnapSideCenterPoint(hitResult, entriesParent);

        if (snapSideCenterPoint == null)
        {
            return false;
        }

        var dockSideId = GetDockSideBySnapId(snapSideCenterPoint.Id);
        var pointOnGrid = GetPointOnGrid(hitResult.PointOnPage, hitResult.Page.SheetProperties);
        GetSnapLocationOnEdge(pointOnGrid, snapSideCenterPoint.Points[0], dockSideId, out var snapLocationOnEdge);

        // The entry nearest the cursor is chosen only on the first move that reaches this point,
        // so it anchors the group for the rest of the drag.
        if (closestEntry < 0)
        {
            closestEntry = FindClosestEntryIndex(snapLocationOnEdge, dockSideId);
            NormalizeEntryOffsets();
        }

        var targetPointsOnEdge = GetTargetPointsOnEdge(dockSideId, snapLocationOnEdge);
        var multiProposedLocations = GetMultiSnapLocationsOnEdge(targetPointsOnEdge, snapSideCenterPoint.Points[0], dockSideId, out var pointOnEdgeList);
        var snapPointTable = CreateSnapPointTable(snapSideCenterPoint, pointOnEdgeList);

        // The new highlight is shown before the bounds test and is replaced below if the layout is
        // rejected.
        snapHighlightingService.HighlightSnaps(EditingData.UI.Editing, hitResult.Page, snapPointTable);

        var parentBounds = entriesParent.GetBounds();
        parentBounds.Inflate(new Size(Delta, Delta));

        // Rejected layout: the earlier accepted highlight, or none, replaces the one just shown.
        if (!pointOnEdgeList.All(item => parentBounds.Contains(item)))
        {
            DrawingSnapPrimitive[] table = previousSnapPointTable ?? CollectionHelper.Empty<DrawingSnapPrimitive>();
            snapHighlightingService.HighlightSnaps(EditingData.UI.Editing, DocumentPage, table);
            return false;
        }

        previousSnapPointTable = snapPointTable;

        var allChildren = movedEntriesStates.ConvertAll(item => item.Item);
        int direction = 0;

        // New offset of the first entry, computed the same way as the per-entry offsets below,
        // used only to tell whether the group moves.
        var newOffset = CalculateNewOffset(dockSideId, multiProposedLocations);

        // direction sets the update order. Its sign says whether the first entry moves toward
        // larger coordinates, flipped when the first entry's current offset is not above the
        // second's. A negative value makes the loop run from the last entry to the first;
        // unchanged offsets keep direction 0 and forward order.
        if (newOffset != movedEntriesStates[0].Item.Offset)
        {
            if (dockSideId == Dock.Bottom || dockSideId == Dock.Top)
            {
                direction = newOffset.X > movedEntriesStates[0].Item.Offset.X ? 1 : -1;
                direction = movedEntriesStates[0].Item.Offset.X > movedEntriesStates[1].Item.Offset.X ? direction : -direction;
            }
            else
            {
                direction = newOffset.Y > movedEntriesStates[0].Item.Offset.Y ? 1 : -1;
                direction = movedEntriesStates[0].Item.Offset.Y > movedEntriesStates[1].Item.Offset.Y ? direction : -direction;
            }
        }

        for (int i = 0; i < movedEntriesStates.Count; i++)
        {
            int idx = i;
            if (direction < 0)
            {
                idx = movedEntriesStates.Count - 1 - i;
            }

            movedEntriesStates[idx].Item.DockedToModuleSide = dockSideId;

            // Offsets on bottom and right sides are measured from the parent's bottom-right
            // corner, and on other sides from its top-left.
            movedEntriesStates[idx].Item.Offset = dockSideId == Dock.Bottom || dockSideId == Dock.Right
                        ? multiProposedLocations[idx] - movedEntriesStates[idx].Item.Parent.GetBounds().BottomRight
                        : multiProposedLocations[idx] - movedEntriesStates[idx].Item.Parent.GetBounds().TopLeft;

            // Each moved entry drags its connections in its own begin/end pair, with all moved
            // entries passed as the group.
            connectionGroupDragBehavior.BeginDragItems(movedEntriesStates[idx].Item, allChildren, true);
            connectionGroupDragBehavior.EndDrag();
        }

        return true;
    }

    private Vector CalculateNewOffset(Dock dockSideId, List<Point> multiLocations)
    {
        if (dockSideId == Dock.Bottom || dockSideId == Dock.Right)
        {
            return multiLocations[0] - movedEntriesStates[0].Item.Parent.GetBounds().BottomRight;
        }

        return multiLocations[0] - movedEntriesStates[0].Item.Parent.GetBounds().TopLeft;
    }

    private Point GetPointOnGrid(Point point, PageProperties sheetProperties)
    {
        return gridSnappingSevice.GetPointOnGrid(point, EditingData.DocumentOptions.GridSize, sheetProperties);
    }

    /// <summary>
    /// Any id other than the four side-center ids throws ArgumentException.
    /// </summary>
    private Dock GetDockSideBySnapId(string snapId)
    {
        switch (snapId)
        {
            case "MidLeft": return Dock.Left;
            case "MidTop": return Dock.Top;
            case "MidBottom": return Dock.Bottom;
            case "MidRight": return Dock.Right;
        }

        throw new ArgumentException("Unknown span id " + snapId);
    }

    /// <summary>
    /// Picks the parent side closest to the cursor and asks the page renderer for that side's
    /// center snap on entriesParent only. The search radius is the larger of the snapping distance
    /// and half the module's longer dimension; e.g. a 200 by 80 module with snapping distance 10
    /// searches 100. A null result means no snap was found.
    /// </summary>
    private DrawingSnapPrimitive GetSnapSideCenterPoint(DrawingHitTestResult hitTestResult, DrawingDocumentItem parent)
    {
        var docOptions = hitTestResult.Document.DocumentOptions;

        var moduleRect = parent.GetBounds();
        var dockSide = GetNearestDockSide(hitTestResult, moduleRect);
        var snapId = GetSnapIdByDocSide(dockSide);
        return hitTestResult.PageRenderer.GetClosestSnap(hitTestResult.PointOnPage,
            Math.Max(docOptions.SnappingDistance, Math.Max(moduleRect.Width, moduleRect.Height) / 2), i => ReferenceEquals(i, entriesParent), (i, s) =>
                s.Id == snapId);
    }

    /// <summary>
    /// Dock values that are not sides get double.MaxValue from GetDistanceToDockLine and, because
    /// the comparison is strict, are never chosen. On equal distances the earlier enum value wins.
    /// </summary>
    private Dock? GetNearestDockSide(DrawingHitTestResult hitTestResult, Rect rect)
    {
        Dock? result = null;
        double distance = double.MaxValue;
        foreach (Dock side in DockSideValues)
        {
            var dist = GetDistanceToDockLine(side, hitTestResult.PointOnPage, rect);
            if (dist < distance)
            {
                distance = dist;
                result = side;
            }
        }

        return result;
    }

    private string GetSnapIdByDocSide(Dock? dockSide)
    {
        if (dockSide != null)
        {
            switch (dockSide)
            {
                case Dock.Left: return "MidLeft";
                case Dock.Top: return "MidTop";
                case Dock.Bottom: return "MidBottom";
                case Dock.Right: return "MidRight";
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Distance from the point to the segment forming the given side of the rectangle, or
    /// double.MaxValue for a value that is not a side.
    /// </summary>
    private double GetDistanceToDockLine(Dock dockSide, Point point, Rect moduleRect)
    {
        switch (dockSide)
        {
            case Dock.Left: return mathService.DistanceToLineSegment(point, moduleRect.TopLeft, moduleRect.BottomLeft);
            case Dock.Top: return mathService.DistanceToLineSegment(point, moduleRect.TopLeft, moduleRect.TopRight);
            case Dock.Right: return mathService.DistanceToLineSegment(point, moduleRect.TopRight, moduleRect.BottomRight);
            case Dock.Bottom: return mathService.DistanceToLineSegment(point, moduleRect.BottomLeft, moduleRect.BottomRight);
        }

        return double.MaxValue;
    }

    /// <summary>
    /// True when any dragged entry collides according to the collision service. MouseMovement does
    /// not check this.
    /// </summary>
    public bool HasCollisions()
    {
        return movedEntriesStates.Any(item => collisionService.HasCollisions(item.Item, false));
    }

    /// <summary>
    /// Reverts the parent's bounds and each changed entry to the drag-start snapshot, and builds
    /// commands that carry the new values. Executing them reapplies the drag as one undoable step;
    /// skipping them leaves the drag undone. Every entry of the parent is compared by offset and
    /// side, not only the dragged ones.
    /// </summary>
    private ICommand[] GetChangeCommands()
    {
        var commandList = new List<Melnotro.Infrastructure.Commands.Implementation.CommandBase>(allChildrenStates.Count);

        if (entriesParent is IEntryOwner entry && savedParentBounds != entry.GetBounds())
        {
            var boundsTmp = entry.GetBounds();
            entry.Rect = savedParentBounds;
            commandList.Add(new ChangeModuleLocationCommand(entry, boundsTmp));
        }

        foreach (var itemState in allChildrenStates)
        {
            if (itemState.Offset != itemState.Item.Offset || itemState.Dock != itemState.Item.DockedToModuleSide)
            {
                var offsetTmp = itemState.Item.Offset;
                var dockTmp = itemState.Item.DockedToModuleSide;

                itemState.Item.Offset = itemState.Offset;
                itemState.Item.DockedToModuleSide = itemState.Dock;

                commandList.Add(new ChangeModuleEntryLocationCommand(itemState.Item, offsetTmp, dockTmp));
            }
        }

        return commandList.ToArray();
    }

    /// <summary>
    /// Returns whether the drag was cancelled, which is forced when any moved entry reports errors.
    /// </summary>
    public bool EndEditing(bool cancel)
    {
        // Highlighting is cleared only if an accepted table was ever shown.
        if (previousSnapPointTable != null)
        {
            snapHighlightingService.HighlightSnaps(EditingData.UI.Editing, DocumentPage,
                CollectionHelper.Empty<DrawingSnapPrimitive>());
        }

        if (movedEntriesStates.Any(item => item.Item.HasErrors))
        {
            cancel = true;
        }

        ICommandContext commandContext = EditingData.Document.CommandContext;
        commandContext.BeginTransaction();

        try
        {
            // Runs even when cancelling, because restoring the snapshot here is what reverts a
            // cancelled drag.
            var commands = GetChangeCommands();
            connectionGroupDragBehavior.EndEdit(cancel);

            if (!cancel && commands.Length > 0)
            {
                commandContext.Execute(commands);
            }

            commandContext.CommitTransaction();
        }
        catch
        {
            // Any failure undoes the partial transaction and is rethrown to the caller.
            commandContext.RollbackTransaction();
            throw;
        }
        finally
        {
            connectionGroupDragBehavior.EndEdit(cancel);
            (entriesParent as ItemsHostDrawingDocumentItem)?.ValidateChildren();
            // EditingData is cleared, so PrepareToDrag must run again before further MouseMovement
            // calls.
            EditingData = null;
        }

        return cancel;
    }

    /// <summary>
    /// Every Dock value, computed once and scanned by GetNearestDockSide.
    /// </summary>
    private static readonly Dock[] DockSideValues = Enum.GetValues(typeof(Dock)).Cast<Dock>().ToArray();
}
