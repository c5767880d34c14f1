/*
 * Drags one end point of a connection branch and reroutes the branch to follow it, optionally
 * reconnecting the point to a host item under the mouse. The caller sets the branch and point with
 * SetEditItem, registers behaviours with InitBehaviors and then starts the tool. Each mouse move
 * goes through MovePoint or MovePointWithHost, and ApplyPoint commits the drop. Routing is
 * delegated to a PathFinderBehaviour: InitStartPoint picks where rerouting begins, and every
 * rebuild joins the kept initialPath prefix to the newly found route. In drag-only mode editing
 * begins only after the point has moved past a small threshold, and the point's pin is left
 * unchanged.
 */
#nullable enable
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Infrastructure.Services;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Infrastructure.Undo;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Infrastructure.Undo;
using Melnotro.Designer.SystemDesign.InternalInfrastructure.Undo;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Services.Settings;
using Melnotro.Sch.Common.Models.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;

public class ConnectionBranchPointDragDrawingTool(DrawingDocumentPage page, DrawingToolContext context, PathObstacleDataCache pathObstacleDataCache, bool dragOnly) : DrawingTool<ConnectionDocumentItem>(page, context)
{
    [Import]
    private ICollisionService collisionService = null!;

    [Import]
    private IAdvancedSettingsService advancedSettings = null!;
    private ItemHostDrawingToolContext hostContext = null!;
    private HostMouseOverBehaviour hostMouseOverBehaviour = null!;
    private MouseDrawingToolContext mouseContext = null!;
    private PathFinderBehaviour pathFinder = null!;
    private Point? startPositionOnGrid;
    /// <summary>
    /// Set once StartToolAfterMovementThreshold has run; until then MovePoint,
    /// TrackItemPathByEditPoint and BeginMovePointWithHost do nothing.
    /// </summary>
    private bool isMovementTresholdPassed;
    private ConnectionPointDocumentItem? startPoint;

    /// <summary>
    /// Leading corner points of the branch that stay fixed; empty unless InitStartPoint limits
    /// rerouting to the last segments.
    /// </summary>
    private CornerPointItem[] initialPath = Array.Empty<CornerPointItem>();

    /// <summary>
    /// Segments the path finder ignores as obstacles while the point is dragged.
    /// </summary>
    private ConnectionDocumentItem[] editSegments = Array.Empty<ConnectionDocumentItem>();

    /// <summary>
    /// Distance along either axis, tested with strictly greater, that the point must move from
    /// startPositionOnGrid before editing starts.
    /// </summary>
    private double startPathRebuildThreshold = 1.0d;

    /// <summary>
    /// Route currently found by the path finder, with initialPath passed in as the kept prefix.
    /// </summary>
    public CornerPointItem[] CreatedPath => pathFinder.GetPath(false, initialPath);
    public ConnectionPointDocumentItem? EditPoint { get; private set; }

    public bool ApplyPoint()
    {
        // A drop on empty page space with more than one item under the mouse is refused and
        // nothing moves; any other drop is applied.
        if (mouseContext.IsInsidePage && mouseContext.TopItemOver == null)
        {
            if (mouseContext.ItemsOver?.Length > 1)
            {
                return false;
            }
        }

        MovePoint();
        if (!dragOnly)
        {
            // Pins to whatever host is current, which may be null; a free point then takes the
            // reverse of the path creator's last direction.
            EditPoint!.PinItem = hostContext.Host;
            if (EditPoint.PinItem is null)
            {
                EditPoint.Direction = -pathFinder.PathCreator.LastDirection;
            }
        }
        TrackItemPathByEditPoint();

        return true;
    }

    public bool CanBeHitTest(DrawingDocumentItem item)
    {
        // Only drag-and-drop hosts are hit targets, and never the branch itself, its children or
        // its own two end points.
        return item.GetBehaviours().Any(b => b is IDragDropHost)
            && (Item is null || (item.Parent != Item && item != Item && item != Item.FirstPoint && item != Item.SecondPoint) );
    }

    protected override void CancelToolInternal()
    {
        base.CancelToolInternal();
        Item!.ConnectionGroup.InvalidateVisual();
    }

    /// <summary>
    /// Number of segments next to the dragged point that are rerouted; zero or less reroutes the
    /// whole branch. N segments have N + 1 points, hence EditPointsCount.
    /// </summary>
    private int EditSegmentsCount => advancedSettings.Connection.RebuildSegmentsCount;
    private int EditPointsCount => EditSegmentsCount + 1;

    public void InitBehaviors()
    {
        // Must run before the tool is used; until then pathFinder is null and IsValidDrag treats
        // the drag as valid.
        hostMouseOverBehaviour = RegisterBehaviour<HostMouseOverBehaviour>(Context);
        pathFinder = RegisterBehaviour<PathFinderBehaviour>(Page, pathObstacleDataCache);
        mouseContext = Context.Get<MouseDrawingToolContext>();
        hostContext = Context.Get<ItemHostDrawingToolContext>();
    }

    public bool IsValid(bool isDragOnly)
    {
        return IsValidDrag() && (isDragOnly || IsValidHost());
    }

    public void MovePoint()
    {
        // Host hit testing runs on every move, even before the threshold is passed.
        hostMouseOverBehaviour.HostHitTest(null);

        if (IsStarted && isMovementTresholdPassed)
        {
            hostContext.SetDirectionLookFrom(pathFinder.LookFrom);
            hostContext.SetPositionLookFrom(pathFinder.LookFrom);

            // A valid host supplies a grid-snapped connect position and its direction; a free
            // point inside the page follows the raw mouse position with no direction; outside the
            // page the point keeps its last position.
            if (hostContext.ValidHost)
            {
                EditPoint!.Position = SnapToGrid(hostContext.HostConnectPosition!.Value);
                EditPoint.Direction = hostContext.HostConnectDirection;
            }
            else if (mouseContext.IsInsidePage)
            {
                EditPoint!.Position = mouseContext.Position;
                EditPoint.Direction = Vectors.Empty;
            }

            EndMove();
            Validate();
        }
    }

    public void MovePointWithHost()
    {
        // Follows the host's connect position, keeping the previous direction when the host's is
        // empty. In drag-only mode this is what starts editing once the threshold is crossed.
        Point? position = SnapToGrid(hostContext.HostConnectPosition!.Value);
        EditPoint!.Position = position!.Value;
        if (hostContext.HostConnectDirection != Vectors.Empty)
        {
            EditPoint.Direction = hostContext.HostConnectDirection;
        }

        CheckPointMoveThreshold(EditPoint.ConnectToPosition);
    }

    private CornerPointItem[]? GetPointsByVisualSegments(ConnectionPointDocumentItem fromPoint)
    {
        return GraphicConnectionHelper.GetSegmentPoints(Item!, fromPoint)
            .Select(p => new CornerPointItem{Direction = p.Direction, Position = p.ConnectToPosition}).ToArray();
    }

    private CornerPointItem[] GetPointsByBranchEditingPath(ConnectionPointDocumentItem fromPoint)
    {
        Point position = fromPoint.ConnectToPosition;
        if (Item!.PathPoints.Length > 0 && PointHelper.IsNearby(Item.PathPoints[0].Position, position, 1.0))
        {
            return Item.PathPoints;
        }

        return Enumerable.Reverse(Item.PathPoints).ToArray();
    }

    private void InitStartPoint()
    {
        // Example with RebuildSegmentsCount 2 and six segment points listed from the other end:
        // EditPointsCount is 3, rerouting starts at segmentPoints[3], initialPath keeps points 0
        // to 2 and editSegments takes the first two segments. If the branch is too short, the
        // setting is zero or the other end is itself being edited, the whole branch is rerouted
        // from the other end.
        ConnectionPointDocumentItem otherPoint = GraphicConnectionHelper.OtherPoint(Item!, EditPoint!);
        ConnectionPointDocumentItem[] segmentPoints = GraphicConnectionHelper.GetSegmentPoints(Item!, otherPoint).ToArray();
        ConnectionDocumentItem[] segments = GraphicConnectionHelper.GetSegments(Item!, EditPoint).ToArray();
        if (EditSegmentsCount > 0 && segmentPoints.Length > EditPointsCount && !otherPoint.IsEditing)
        {
            startPoint = segmentPoints[segmentPoints.Length - EditPointsCount];
            var points = segmentPoints
                .Select(p => new CornerPointItem { Direction = p.Direction, Position = p.ConnectToPosition })
                .ToArray();
            initialPath = new CornerPointItem[points.Length - EditPointsCount];
            Array.Copy(points, initialPath, points.Length - EditPointsCount);
            editSegments = new ConnectionDocumentItem[EditSegmentsCount];
            Array.Copy(segments, editSegments, EditSegmentsCount);
        }
        else
        {
            startPoint = GraphicConnectionHelper.OtherPoint(Item!, EditPoint!);
            editSegments = segments;
        }
    }

    private void RebuildPath()
    {
        pathFinder.UpdateObstacles();
        // Junction and visual start points, and entry edit points, would otherwise count as
        // obstacles at their own ends.
        pathFinder.IgnoreStartPointObstacle = startPoint!.IsJunction || startPoint.ConnectionItemType == ConnectionDrawingItemTypes.Visual;
        pathFinder.IgnoreEndPointObstacle = EditPoint!.IsEntry;

        pathFinder.MoveFirstStopPoint(startPoint.ConnectToPosition, startPoint.Direction);
        pathFinder.MoveLastStopPoint(EditPoint.ConnectToPosition, EditPoint.Direction);
        // Stop points are moved first so the new route written to the branch ends at the point's
        // current position.
        pathFinder.ApplyPathPoints(Item!, initialPath);

        // Collisions and linked property children depend on the new route, so they are refreshed
        // after it is applied.
        collisionService.InvalidateCollisions();

        UpdateLinkedProperty();
    }

    private void UpdateLinkedProperty()
    {
        if (Item == null)
        {
            return;
        }

        this.InvalidateChildren<LinkedPropertyDocumentItem>(Item.FirstPoint);
        this.InvalidateChildren<LinkedPropertyDocumentItem>(Item.SecondPoint);
        this.InvalidateChildren<LinkedPropertyDocumentItem>(Item.ConnectionGroup);
    }

    public void SetEditItem(ConnectionDocumentItem branch, ConnectionPointDocumentItem point)
    {
        Item = branch;
        EditPoint = point;
        // Reference position for the movement threshold.
        startPositionOnGrid = EditPoint.ConnectToPosition;
    }

    protected override void ReleaseToolInternal()
    {
        // Clears the editing flags set in StartToolAfterMovementThreshold.
        EditPoint!.IsEditing = false;
        Item!.IsEditingPoints = false;

        UpdateLinkedProperty();
        Item.ConnectionGroup.InvalidateVisual();
    }

    protected override bool StartToolInternal()
    {
        mouseContext = Context.Get<MouseDrawingToolContext>();
        hostContext = Context.Get<ItemHostDrawingToolContext>();

        // Without both contexts the tool refuses to start.
        if (mouseContext == null || hostContext == null)
        {
            return false;
        }

        DrawingToolsBuilder.SaveItem(Item!);
        DrawingToolsBuilder.SaveItem(EditPoint!);

        IsChanged = false;
        isMovementTresholdPassed = false;
        if (!dragOnly)
        {
            // Normal mode begins editing at once; drag-only mode waits for
            // CheckPointMoveThreshold.
            StartToolAfterMovementThreshold();
        }

        return true;
    }

    private void StartToolAfterMovementThreshold()
    {
        Item!.IsEditingPoints = true;
        // Drops the old route; the path finder rebuilds it from startPoint.
        Item.PathPoints = CollectionHelper.Empty<CornerPointItem>();

        InitStartPoint();
        pathFinder.StartNewPath(startPoint!.ConnectToPosition, startPoint.Direction);
        pathFinder.AddStopPoint(EditPoint!.ConnectToPosition, EditPoint.Direction, true);

        if (Item.FirstPoint.IsJunction)
        {
            Item.FirstPoint.Direction = Vectors.Empty;
        }
        if (Item.SecondPoint.IsJunction)
        {
            Item.SecondPoint.Direction = Vectors.Empty;
        }

        EditPoint!.IsEditing = true;
        if (!dragOnly)
        {
            // The current pin becomes the initial host before the point is disconnected from it
            // and freed.
            hostContext.SetHost(EditPoint.PinItem);
            hostMouseOverBehaviour.HostDisconnect(EditPoint);
            EditPoint.PinItem = null;
        }

        // The rerouted segments and the edit point must not block their own route.
        pathFinder.SetEditingItemToIgnoreObstacles(editSegments, EditPoint, true);
        // EndMove and Validate act only once IsChanged is set.
        IsChanged = true;
        isMovementTresholdPassed = true;
    }

    private bool CheckPointMoveThreshold(Point point)
    {
        if (!isMovementTresholdPassed)
        {
            Vector delta = point - startPositionOnGrid!.Value;
            // Example: start (10, 10) and new (11.5, 10) give |dx| 1.5 > 1, so editing starts;
            // (10.5, 10.8) stays within 1 on both axes and does not.
            if (Math.Abs(delta.X) > startPathRebuildThreshold || Math.Abs(delta.Y) > startPathRebuildThreshold)
            {
                StartToolAfterMovementThreshold();
            }
        }

        return isMovementTresholdPassed;
    }

    public void EndMove()
    {
        if (!IsChanged)
        {
            return;
        }

        RebuildPath();
    }

    public bool HasCollisions()
    {
        return collisionService.HasCollisions(Item!)
               || collisionService.HasCollisions(EditPoint!, true);
    }

    public void Validate()
    {
        if (!IsChanged)
        {
            return;
        }

        // Marks both the branch and its BranchItem; in drag-only mode the host check is skipped.
        Item!.BranchItem!.IsError = Item.IsError = !IsValid(dragOnly);
    }

    private bool IsValidDrag()
    {
        // Valid when a path exists, does not pass through obstacles, and neither the branch nor
        // the point collides.
        return pathFinder == null || (pathFinder is { HasPath: true, HasPathThroughObstacles: false } && !HasCollisions());
    }

    private bool HasAnyOtherConnectedPoints()
    {
        return EditPoint!.ConnectionGroup.ConnectionPoints.Any(c => (c.PinItem != null || c.MatedConnectionPoint != null) && c != EditPoint);
    }

    private bool IsValidHost()
    {
        // Either a valid host with exactly one item under the mouse, or empty page space, where a
        // free end is allowed in drag-only mode or when another point of the group is pinned or
        // mated.
        return hostContext?.ValidHost == true && mouseContext.ItemsOver?.Length == 1 ||
               (mouseContext.IsInsidePage && mouseContext.TopItemOver == null && (dragOnly || HasAnyOtherConnectedPoints()));
    }

    private void TrackItemPathByEditPoint()
    {
        if (IsStarted && isMovementTresholdPassed)
        {
            // Over more than one item the route ignores obstacles.
            pathFinder.IgnoreObstacles = mouseContext.ItemsOver?.Length > 1;
            pathFinder.MoveLastStopPoint(EditPoint!.ConnectToPosition, EditPoint!.Direction);
            pathFinder.ApplyPathPoints(Item!, initialPath);
        }
    }

    public void BeginMovePointWithHost()
    {
        if (IsStarted && isMovementTresholdPassed)
        {
            // Drops the route while the point moves with its host; the next rebuild recreates it.
            Item!.PathPoints = CollectionHelper.Empty<CornerPointItem>();
        }
    }
}
