/*
 * Provides extension and static helpers for connection drawings, which form a two-level tree: a
 * connection group holds branch lines and branch-type points as children, and each branch holds
 * its visual segments and visual points. Points may be pinned to module entries. Walks along a
 * connection alternate between points and lines through GetNextNode, OtherPoint and
 * GetOtherConnectionInPoint, and most of them stop where a point is pinned or a branch point is
 * reached. UpdatePathObstacles gathers obstacles for an OrthogonalLinePath from the collision
 * service through an optional PathObstacleDataCache, which the caller supplies and which is the
 * only state shared between calls. RemapPoints, ChangePointType and ChangePoint edit a drawing by
 * moving line endpoints and moving points and lines between a group and its branches.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Modelling;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Common;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.LogicalObjects;
using Melnotro.Designer.SystemDesign.Interfaces.Data.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Primitives;
using Melnotro.Designer.SystemDesign.Interfaces.Primitives.Documents.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Composition;
using RT_SystemDesign.UI;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

/// <summary>
/// This class provides several utility functions to extend the IConnectionDrawingDocumentItem types.
/// </summary>
public static class GraphicConnectionHelper
{
    /// <summary>
    /// Checks the exact shape of a selection before running validateFunc: the total count must
    /// match, and then the count of each kind must match. For example, with expected (2 lines, 1
    /// point), the items line, line, module pass the length check but fail the type check, because
    /// they contain 0 points.
    /// </summary>
    public static bool CheckPointAndLines(DrawingDocumentItem[] items, int linesExpected, int pointsExpected,
        Func<ConnectionDocumentItem[], ConnectionPointDocumentItem[], bool> validateFunc)
    {
        // This cheap length test rejects wrong-sized selections before any arrays are allocated.
        // It also means any item that is neither a line nor a point makes one of the later counts
        // fall short.
        if (items.Length != linesExpected + pointsExpected)
        {
            return false;
        }

        var lines = items.OfType<ConnectionDocumentItem>().ToArray();
        var connectionPoints = items.OfType<ConnectionPointDocumentItem>().ToArray();
        if (lines.Length != linesExpected || connectionPoints.Length != pointsExpected)
        {
            return false;
        }

        return validateFunc(lines, connectionPoints);
    }

    /// <summary>
    /// Returns the point one grid step outward from the pin along its Direction, so that a route
    /// begins clear of the owner. For example, Position (100,40), Direction (1,0) and GridSize 10
    /// give (110,40).
    /// </summary>
    public static Point ConnectTo(this ConnectionPointDocumentItem point,
        DrawingDocumentPage page)
    {
        // Junctions, direction-less points and calls without a page keep the bare position,
        // because no outward step can be computed for them.
        if (page == null || point.Direction == Vectors.Empty || point.IsJunction)
        {
            return point.Position;
        }

        return point.Position + point.Direction * page.Document.DocumentOptions.GridSize;
    }

    /// <summary>
    /// Children that are not of type T are ignored. The result is therefore true when the group has
    /// no T children at all.
    /// </summary>
    public static bool IsAllChildOfType<T>(this ConnectionGroupDrawingDocumentItem connectionGroup, Func<T, bool> predicate)
    {
        return connectionGroup.Children.OfType<T>().All(predicate);
    }

    /// <summary>
    /// Returns null when the point has no module-entry pin, or when that entry's parent is not a
    /// ModuleDocumentItem.
    /// </summary>
    public static ModuleDocumentItem? ConnectedModule(this ConnectionPointDocumentItem point)
    {
        return ConnectedModuleEntry(point)?.Parent as ModuleDocumentItem;
    }

    public static ModuleEntryDocumentItem? ConnectedModuleEntry(this ConnectionPointDocumentItem point)
    {
        return point.PinItem as ModuleEntryDocumentItem;
    }

    public static bool IsAllEntryConnectedToOneModule(this ConnectionGroupDrawingDocumentItem connectionGroup)
    {
        // The module of the first non-junction child point is the reference, so the group must
        // contain at least one non-junction point. Unpinned points give a null module, so a group
        // in which no point is pinned also returns true.
        var connectedModule = connectionGroup.Children.OfType<ConnectionPointDocumentItem>().FirstOrDefault(p => !p.IsJunction)!.ConnectedModule();
        return connectionGroup.IsAllChildOfType<ConnectionPointDocumentItem>(point =>
        {
            return point.IsJunction || point.ConnectedModule() == connectedModule;
        });
    }

    /// <summary>
    /// Returns true when the group has at least one pinned module entry outside this item's branch.
    /// Except compares entries by default equality and drops duplicates.
    /// </summary>
    public static bool HasModuleEntriesExceptThis(this ConnectionDocumentItemBase item)
    {
        var connectionGroupEntries = item.ConnectionGroup.GetModuleEntries();
        var branchEntries = item.BranchItem.GetModuleEntries();

        return connectionGroupEntries.Except(branchEntries).Any();
    }

    public static IEnumerable<ModuleEntryDocumentItem> GetModuleEntries(this ConnectionDocumentItem connectionBranch)
    {
        // Points without a pin are skipped, and pins that are not module entries are dropped by
        // OfType.
        return connectionBranch.ConnectionPoints.OfType<ConnectionPointDocumentItem>().Where(c => c.PinItem != null).Select(c => c.PinItem).OfType<ModuleEntryDocumentItem>();
    }

    public static IEnumerable<ModuleEntryDocumentItem> GetModuleEntries(this ConnectionGroupDrawingDocumentItem connectionGroup)
    {
        // This is the same filter as the branch variant, applied to every connection point of the
        // whole group.
        return connectionGroup.ConnectionPoints.OfType<ConnectionPointDocumentItem>().Where(c => c.PinItem != null).Select(c => c.PinItem).OfType<ModuleEntryDocumentItem>();
    }

    public static IEnumerable<ConnectionEntry> GetConnectionEntries(this ConnectionGroupDrawingDocumentItem connectionGroup)
    {
        // Produces one logical entry per connection point of the group, in the order of
        // ConnectionPoints.
        return connectionGroup.ConnectionPoints.Select(c => c.LogicalObject);
    }

    public static IEnumerable<ConnectionPointDocumentItem> ConnectionPoints(this IEnumerable<DrawingDocumentItem> items)
    {
        return items.OfType<ConnectionPointDocumentItem>();
    }

    public static IEnumerable<ConnectionGroupDrawingDocumentItem> ConnectionGroups(this IEnumerable<DrawingDocumentItem> items)
    {
        // Distinct collapses a group to a single result when several of its lines or points are in
        // the input.
        return items.OfType<ConnectionDocumentItemBase>().Select(c => c.ConnectionGroup).Distinct();
    }

    public static IEnumerable<ItemsHostDrawingDocumentItem> GetBlockObjects(this ConnectionGroupDrawingDocumentItem connectionGroup)
    {
        // Returns the hosts owning the group's pinned entries, limited to three host kinds. A
        // module with several connected entries appears only once.
        return connectionGroup.GetModuleEntries().Select(p => p.Parent).Where(item => item is ModuleDocumentItem or VirtualModuleDocumentItem or PlaceableComponentDocumentItem).OfType<ItemsHostDrawingDocumentItem>().Distinct();
    }

    /// <summary>
    ///     Get all points from all connection lines exists in branches
    /// </summary>
    /// <param name="connectionGroup">Connection group view model</param>
    /// <returns>Segment points of all visual connection lines</returns>
    public static IEnumerable<ConnectionPointDocumentItem> GetSegmentPoints(this ConnectionGroupDrawingDocumentItem connectionGroup)
    {
        // Only points that are children of branches are returned. Branch-type points live under
        // the group itself (see ChangePointType), so they are not included.
        return connectionGroup.GetBranches().SelectMany(c => c.Children.OfType<ConnectionPointDocumentItem>());
    }

    public static ConnectionDocumentItem? GetBranchConnection(ConnectionDocumentItemBase item)
    {
        // A segment reports its BranchItem. A branch-type point sits under the group, so it uses
        // the first branch connected to it. A visual point's parent is its branch.
        if (item is ConnectionDocumentItem documentItem)
        {
            return documentItem.BranchItem;
        }
        else if (item is ConnectionPointDocumentItem point)
        {
            return point.ConnectionItemType == ConnectionDrawingItemTypes.Branch
                ? point.ConnectedBranches.FirstOrDefault()
                : (ConnectionDocumentItem)point.Parent;
        }
        else
        {
            return null;
        }
    }

    public static bool ConnectionTypesAllowBranches(this RT_SystemDesign.ECO.TSdConnectionType connectionType)
    {
        // Of the connection types, only sdctWireGroup permits branches.
        return connectionType is RT_SystemDesign.ECO.TSdConnectionType.sdctWireGroup;
    }

    public static bool IsBranchesAllowed(this ConnectionDocumentItemBase connectionItem)
    {
        // The group's type is used first, and the item's own type is the fallback. A null item, or
        // a null type at every level, yields false.
        var connectionType = connectionItem?.ConnectionGroup?.ConnectionType ?? (connectionItem as ConnectionPointDocumentItem)?.ConnectionType ?? (connectionItem as ConnectionDocumentItem)?.ConnectionType;
        return connectionType?.ConnectionTypesAllowBranches() ?? false;
    }

    public static bool IsNeedSelectionIndicator(this ConnectionDocumentItemBase connectionDocumentItem)
    {
        // The selection indicator is shown exactly when branching is allowed for the item.
        return connectionDocumentItem.IsBranchesAllowed();
    }

    public static IEnumerable<ConnectionDocumentItem> GetBranches(this ConnectionGroupDrawingDocumentItem item)
    {
        // Branches are the line children of a group. Segments are the line children of those
        // branches, as the next method flattens.
        return item.Children.OfType<ConnectionDocumentItem>();
    }

    public static IEnumerable<ConnectionDocumentItem> GetSegments(this ConnectionGroupDrawingDocumentItem item)
    {
        return item.GetBranches().SelectMany(branch => branch.Children.OfType<ConnectionDocumentItem>());
    }

    /// <summary>
    ///     Get all segments from one branch.
    /// </summary>
    /// <param name="branch">Branch connection document item view model</param>
    /// <returns>All segments of branch</returns>
    public static IEnumerable<ConnectionDocumentItem> GetSegments(this ConnectionDocumentItem branch)
    {
        return branch.Children.OfType<ConnectionDocumentItem>();
    }

    /// <summary>
    ///     Get all points from one branch after the start connection point.
    /// </summary>
    /// <param name="branch">a branch that</param>
    /// <param name="startPoint">connection point to start</param>
    /// <returns>All points are being connected to that one after the start one</returns>
    public static IEnumerable<ConnectionPointDocumentItem> GetSegmentPoints(this ConnectionDocumentItem branch, ConnectionPointDocumentItem startPoint)
    {
        // This traversing is not preventing from circulars.

        yield return startPoint;
        var currentPoint = startPoint;
        // Single requires the start point to touch exactly one line of this branch. With zero or
        // several such lines it throws InvalidOperationException.
        ConnectionDocumentItem? currentLine = startPoint.ConnectedLines.Single(segment => segment.BranchItem == branch);

        // The walk ends when no next line is found. This happens at a dead end or at a pinned
        // point, where GetNextNode returns the pin and the as-cast yields null. The point reached
        // last is still yielded.
        while (currentPoint is not null && currentLine is not null)
        {
            // With a point as the previous item and a line as the current one, GetNextNode returns
            // the line's far endpoint.
            currentPoint = (ConnectionPointDocumentItem)GetNextNode(currentPoint, currentLine);

            // At a point with three or more lines, GetOtherConnectionInPoint takes the first line
            // that is not the previous one. The order of ConnectedLines therefore decides which
            // way the walk goes.
            currentLine = GetNextNode(currentLine, currentPoint) as ConnectionDocumentItem;

            yield return currentPoint;
        }
    }

    /// <summary>
    ///     Get all segments from one branch after the start connection point.
    /// </summary>
    /// <param name="branch">a branch that</param>
    /// <param name="startPoint">start point of branch</param>
    /// <returns>All points are being connected to that one after the start one</returns>
    public static IEnumerable<ConnectionDocumentItem> GetSegments(this ConnectionDocumentItem branch, ConnectionPointDocumentItem startPoint)
    {
        var currentPoint = startPoint;
        var segments = branch.GetSegments();
        // First picks the earliest line in ConnectedLines that belongs to the branch. It throws if
        // the start point touches none of them.
        var currentLine = startPoint.ConnectedLines.First(segment => segments.Contains(segment));

        while ((currentPoint is not null) && (currentLine is not null))
        {
            yield return currentLine;

            currentPoint = (ConnectionPointDocumentItem)GetNextNode(currentPoint, currentLine);
            // Stopping at a branch-type point limits the result to the run of segments between the
            // start and the next junction of branches.
            if (currentPoint.ConnectionItemType == ConnectionDrawingItemTypes.Branch)
            {
                break;
            }

            currentLine = GetNextNode(currentLine, currentPoint) as ConnectionDocumentItem;
        }
    }

    /// <summary>
    ///     Get all segments from one branch after the start connection point.
    /// </summary>
    /// <returns>All points are being connected to that one after the start one</returns>
    public static IEnumerable<ConnectionDocumentItem> GetSegments(this ConnectionGroupDrawingDocumentItem groupDrawingItem,
        ConnectionPointDocumentItem startPoint)
    {
        var currentPoint = startPoint;
        var segments = groupDrawingItem.GetSegments();
        // Unlike the branch variant, Single here spans every segment of the group. A start point
        // where several segments of the group meet therefore throws.
        var currentLine = startPoint.ConnectedLines.Single(segment => segments.Contains(segment));

        while ((currentPoint is not null) && (currentLine is not null))
        {
            yield return currentLine;

            currentPoint = (ConnectionPointDocumentItem)GetNextNode(currentPoint, currentLine);
            if (currentPoint.ConnectionItemType == ConnectionDrawingItemTypes.Branch)
            {
                break;
            }

            currentLine = GetNextNode(currentLine, currentPoint) as ConnectionDocumentItem;
        }
    }

    private static ConnectionDocumentItem? GetConnectionSegmentsByFilter(this ConnectionGroupDrawingDocumentItem groupDrawingItem, Func<ConnectionDocumentItem, bool> filter)
    {
        // The result falls back to the first segment when none matches the filter. It is null only
        // when the group has no segments.
        ConnectionDocumentItem[]? connections = groupDrawingItem.GetSegments()?.ToArray();
        if (connections == null || connections.Length == 0)
        {
            return null;
        }

        return connections.FirstOrDefault(filter) ?? connections.FirstOrDefault();
    }

    public static ConnectionDocumentItem? GetConnectionSegmentForSelection(this ConnectionGroupDrawingDocumentItem groupDrawingItem)
    {
        // Prefers a segment whose endpoints are both interior, meaning neither open nor closed
        // ends. In a chain of three segments between two ends, only the middle segment qualifies.
        bool Filter(ConnectionDocumentItem c) => c.ConnectionPoints.All(p => p.IsOpenEnd == false && p.IsClosedEnd == false);
        return GetConnectionSegmentsByFilter(groupDrawingItem, Filter);
    }

    public static ConnectionPointDocumentItem? GetBranchStartConnectionPoint(ConnectionDocumentItemBase item)
    {
        // A point qualifies only if it is itself an open or closed end.
        if (item is ConnectionPointDocumentItem && IsStartOfConnectionBranch(item))
        {
            return (ConnectionPointDocumentItem)item;
        }
        else if (item is ConnectionDocumentItem connection)
        {
            // FirstPoint is tested before SecondPoint, so a lone segment with both ends open
            // returns its FirstPoint. Interior segments return null.
            if (IsStartOfConnectionBranch(connection.FirstPoint))
            {
                return connection.FirstPoint;
            }

            if (IsStartOfConnectionBranch(connection.SecondPoint))
            {
                return connection.SecondPoint;
            }
        }

        return null;
    }

    public static string GetConnectionGroupId(ConnectionDocumentItemBase documentItem)
    {
        // When the group has no logical connection, the null interpolates as empty text and the
        // result is just the prefix.
        return $"Connection_{GetLogicalConnection(documentItem)?.Id}";
    }

    /// <summary>
    ///     Get all connection items (lines/points) in one direction, from one item(connection/connection point) of document
    /// </summary>
    /// <param name="original">document item</param>
    /// <returns>all connection items in one direction</returns>
    public static IEnumerable<DrawingDocumentItem> GetConnectionItemsInOneDirection(ConnectionDocumentItem original)
    {
        // Collects the straight run through original. It walks outward from FirstPoint and then
        // from SecondPoint, and each step continues only to a unique collinear line. For the
        // collinear chain a–L1–p–L2–q–L3–b, starting at L2 with FirstPoint p, the output is L2, p,
        // L1, a, q, L3, b.
        var currentConnection = original;
        var currentConnectionPoint = original.FirstPoint;

        yield return original;
        while (currentConnection is not null)
        {
            // Original was already yielded before the loop. This guard stops the first step of
            // each direction from yielding it again.
            if (currentConnection != original)
            {
                yield return currentConnection;
            }

            yield return currentConnectionPoint;

            currentConnection = GetNextConnectionLineWithSameDirection(currentConnection, currentConnectionPoint);
            // When no continuation exists, OtherPoint(null, …) returns null, and both loop
            // variables go null together.
            currentConnectionPoint = OtherPoint(currentConnection, currentConnectionPoint);
        }

        currentConnection = original;
        currentConnectionPoint = original.SecondPoint;

        while (currentConnection is not null)
        {
            if (currentConnection != original)
            {
                yield return currentConnection;
            }

            yield return currentConnectionPoint;

            currentConnection = GetNextConnectionLineWithSameDirection(currentConnection, currentConnectionPoint);
            currentConnectionPoint = OtherPoint(currentConnection, currentConnectionPoint);
        }
    }

    public static ConnectionPointDocumentItem? GetConnectionPointConnected(this DrawingDocumentItem? item)
    {
        if (item is null)
        {
            return null;
        }

        // Scans every item on the page. SingleOrDefault returns null when no point is pinned to
        // the item and throws when two or more are.
        return item.Page.Items.OfType<ConnectionPointDocumentItem>()
            .SingleOrDefault(point => point.PinItem == item);
    }

    public static ModuleEntryDocumentItem? GetMatedModuleEntry(this ModuleEntryDocumentItem? item)
    {
        if (item is null)
        {
            return null;
        }

        // Finds the page entry whose logical object equals this entry's mated entry. More than one
        // match throws.
        return item.Page.Items.OfType<ModuleEntryDocumentItem>()
            .SingleOrDefault(point => Equals(point.LogicalObject, item.LogicalObject.MatedEntry));
    }

    public static IEnumerable<ConnectionPointDocumentItem> GetConnectionPointsConnected(this DrawingDocumentItem? item)
    {
        // Returns an empty sequence when the item is null, when no point is pinned to it, or when
        // that point has no group.
        return item.GetConnectionPointConnected()?.ConnectionGroup?.ConnectionPoints ?? [];
    }

    public static LogicalConnection? GetLogicalConnection(ConnectionDocumentItemBase item)
    {
        return item.ConnectionGroup.LogicalConnection;
    }

    /// <summary>
    /// Performs one step of a point/line alternation. From a point into a line, it returns the
    /// line's other end. From a line into a point, it returns the point's pin, or else another line
    /// through it. The casts require itemPrev to be of the kind opposite to item.
    /// </summary>
    public static DrawingDocumentItem? GetNextNode(this DrawingDocumentItem itemPrev, DrawingDocumentItem item)
    {
        if (item is ConnectionDocumentItem connection)
        {
            return (ConnectionPointDocumentItem?)OtherPoint(connection, (ConnectionPointDocumentItem?)itemPrev);
        }
        else if (item is ConnectionPointDocumentItem point)
        {
            return GetOtherConnectionInPoint(point, (ConnectionDocumentItem?)itemPrev, true);
        }
        else
        {
            return null;
        }
    }

    public static bool IsBranchSame(ConnectionDocumentItem item1, DrawingDocumentItem item2)
    {
        // Dispatches on the runtime kind of item2, and returns false for anything that is neither
        // a line nor a point.
        if (item2 is ConnectionDocumentItem item2Connection)
        {
            return IsConnectionBranchSame(item1, item2Connection);
        }
        else if (item2 is ConnectionPointDocumentItem item2ConnectionPoint)
        {
            return IsConnectionPointBranchSame(item1, item2ConnectionPoint);
        }
        else
        {
            return false;
        }
    }

    public static bool IsBranchSame(this ConnectionDocumentItemBase item1, ConnectionDocumentItemBase item2)
    {
        // The branches are compared by reference. Two items that both resolve to no branch (null)
        // count as the same branch.
        var branch1Connection = GetBranchConnection(item1);
        var branch2Connection = GetBranchConnection(item2);
        return branch1Connection == branch2Connection;
    }

    public static bool IsConnectionSame(ConnectionDocumentItemBase item1, ConnectionDocumentItemBase item2)
    {
        // Shared membership is required to be real, so two items without a group are not treated
        // as the same connection.
        return (item1.ConnectionGroup == item2.ConnectionGroup) && (item1.ConnectionGroup != null);
    }

    public static bool IsPointConnectTwoVisualLines(this DrawingDocumentItem[] items)
    {
        // Accepts two shapes of selection. The first is two visual lines whose shared visual
        // endpoint lies with them in one parent branch. The second, the fallback below, is a
        // single visual line plus one of its own endpoints with the same parent.
        if (!CheckPointAndLines(items, 2, 1, (lines, points) =>
        {
            var line0 = lines[0];
            var line1 = lines[1];
            var connectionPoint = points[0];
            return (line0.ConnectionItemType == ConnectionDrawingItemTypes.Visual &&
                        line1.ConnectionItemType == ConnectionDrawingItemTypes.Visual &&
                        connectionPoint.ConnectionItemType == ConnectionDrawingItemTypes.Visual) &&
                    ((line0.FirstPoint == connectionPoint || line0.SecondPoint == connectionPoint) &&
                        (line1.FirstPoint == connectionPoint || line1.SecondPoint == connectionPoint)) &&
                    line0.Parent == connectionPoint.Parent && line1.Parent == connectionPoint.Parent;
        }))
        {
            return CheckPointAndLines(items, 1, 1, (lines, points) =>
            {
                var line0 = lines[0];
                var connectionPoint = points[0];
                return ((line0.ConnectionItemType == ConnectionDrawingItemTypes.Visual && connectionPoint.ConnectionItemType == ConnectionDrawingItemTypes.Visual)
                        && (line0.FirstPoint == connectionPoint || line0.SecondPoint == connectionPoint) && line0.Parent == connectionPoint.Parent);
            });
        }

        return true;
    }

    public static bool IsSameDirection(this ConnectionDocumentItem first, ConnectionDocumentItem other)
    {
        // A zero-length line counts as matching either orientation. A vertical line and a
        // horizontal line give false, and a vertical line and a zero-length line give true.
        return first.IsLineVertical && other.IsLineVertical
            || first.IsLineHorizontal && other.IsLineHorizontal
            || other.IsLineZero
            || first.IsLineZero;
    }

    /// <summary>
    ///     Determine that the connected document item is the start point or line of a branch.
    /// </summary>
    /// <param name="item">a connected document item</param>
    /// <returns>TRUE - if it is start of branch, FALSE - if it isn't</returns>
    public static bool IsStartOfConnectionBranch(this ConnectionDocumentItemBase item)
    {
        if (item is ConnectionDocumentItem)
        {
            var connectionDocumentItem = (ConnectionDocumentItem)item;
            // A segment starts a branch when either of its endpoints is an open or closed end of
            // the connection.
            return IsStartOfConnectionBranch(connectionDocumentItem.FirstPoint) || IsStartOfConnectionBranch(connectionDocumentItem.SecondPoint);
        }
        else if (item is ConnectionPointDocumentItem)
        {
            var connectionPoint = (ConnectionPointDocumentItem)item;
            return connectionPoint.IsClosedEnd || connectionPoint.IsOpenEnd;
        }

        return false;
    }

    /// <summary>
    /// Returns FirstPoint unless it equals point, and otherwise SecondPoint. A point that is
    /// neither end still yields FirstPoint, and a null connection yields null.
    /// </summary>
    public static ConnectionPointDocumentItem? OtherPoint(this ConnectionDocumentItem? connection, ConnectionPointDocumentItem? point)
    {
        if (connection == null)
        {
            return null;
        }

        var otherPoint = connection.FirstPoint;
        if (otherPoint == point)
        {
            otherPoint = connection.SecondPoint;
        }

        return otherPoint;
    }

    public static void UpdatePathObstacles(ICollisionService collisionService, ConnectionDocumentItem[] editingSegments, OrthogonalLinePath pathCreator,
         ConnectionDocumentItemBase? point, PathObstacleDataCache? obstacleDataCache)
    {
        if (point == null)
        {
            return;
        }

        // Evicting cache entries for the edited branch first forces fresh collision bounds for
        // items whose geometry is changing.
        RemovePathObstaclesFromCacheForRelatedItemsOf(point, obstacleDataCache);

        var branch = point.BranchItem;
        IEnumerable<DrawingDocumentItem> branchItems = [];
        IEnumerable<ObstacleData> obstacles = [];

        if (branch != null)
        {
            // The edited segments and the branch's own points are excluded from the obstacles, so
            // the router can reach them. Union removes duplicates.
            branchItems = editingSegments.OfType<DrawingDocumentItem>().Union(branch.ConnectionPoints);

            // The remaining segments of the same branch become obstacles that cannot be crossed in
            // either direction, unlike the collision-service obstacles, where a straight line may
            // be crossed perpendicularly.
            obstacles = branch
                        .GetSegments()
                        .Except(editingSegments)
                        .Select(segment => new ObstacleData
                        {
                            Item = segment,
                            Bounds = segment.Bounds,
                            IsWalkableHorizontal = false,
                            IsWalkableVertical = false,
                        }).ToArray();
        }

        // When the item has no branch, nothing is excluded, and every item on the page is passed
        // to the collision service.
        var items = point.Page.Items.Except(branchItems);
        pathCreator.Obstacles = items.SelectMany(item => GetCachedConnectionBranchObstacles(collisionService, item, branch, obstacleDataCache)).Concat(obstacles)
            .ToArray();

        // This second eviction drops the entries just computed for the edited branch's items, so a
        // later call does not reuse bounds taken before those items moved.
        RemovePathObstaclesFromCacheForRelatedItemsOf(point, obstacleDataCache);
    }

    /// <summary>
    /// The cache is keyed by item alone. Entries are computed with whatever branch is passed at the
    /// time and must be evicted when that context changes.
    /// </summary>
    private static ObstacleData[] GetCachedConnectionBranchObstacles(
        ICollisionService collisionService,
        DrawingDocumentItem item,
        ConnectionDocumentItem? branch,
        PathObstacleDataCache? obstacleDataCache)
    {
        if (obstacleDataCache == null)
        {
            return GetConnectionBranchObstacles(collisionService, item, branch);
        }

        if (obstacleDataCache.TryGet(item, out var obstacles))
        {
            return obstacles;
        }

        obstacles = GetConnectionBranchObstacles(collisionService, item, branch);
        obstacleDataCache.Set(item, obstacles);
        return obstacles;
    }

    private static void RemovePathObstaclesFromCacheForRelatedItemsOf(ConnectionDocumentItemBase point, PathObstacleDataCache? obstacleDataCache)
    {
        if (obstacleDataCache == null)
        {
            return;
        }

        // Covers the item, its branch's endpoints and children, and module entries pinned at those
        // endpoints. The branch line itself is not yielded here, so it is evicted separately
        // below.
        foreach (var sameBranchItem in GetSameBranchItemsOnPage(point))
        {
            obstacleDataCache.RemoveFor(sameBranchItem);
        }

        if (point.BranchItem is not null)
        {
            obstacleDataCache.RemoveFor(point.BranchItem);
        }
    }

    private static ObstacleData[] GetConnectionBranchObstacles(ICollisionService collisionService, DrawingDocumentItem item, ConnectionDocumentItem? branch)
    {
        // The branch being routed contributes no obstacles to its own path.
        if (item == branch)
        {
            return [];
        }

        // Each bounds value returned by the collision service becomes one obstacle. A connection
        // line's bounds are marked crossable perpendicular to its orientation within the visual
        // point tolerance.
        return collisionService.GetBounds(item, branch, new[] { "IgnoreIntersectionVisualLineConnectedSamePoint" })
            .Select(bounds => new ObstacleData
            {
                Item = item,
                Bounds = bounds.BoundBox,
                IsWalkableHorizontal = IsWalkableHorizontal(item, bounds, RenderingDefaults.Connection.DefaultVisualPointTolerance),
                IsWalkableVertical = IsWalkableVertical(item, bounds, RenderingDefaults.Connection.DefaultVisualPointTolerance),
            })
            .ToArray();
    }

    internal static ConnectionPointEditor? TryCreateConnectionPointEditor(DrawingDocumentItem documentItem, PathObstacleDataCache? pathObstacleDataCache,
        IComponentCompositionService componentCompositionService)
    {
        // Uses the item if it is a connection point, or otherwise the point pinned to it. The
        // editor is built only when such a point exists; otherwise null is returned.
        var point = documentItem.ItemType == DrawingDocumentItemType.ConnectionPoint ? documentItem : documentItem.GetConnectionPointConnected();
        if (point is not null)
        {
            var nodeEditor = new ConnectionPointEditor(pathObstacleDataCache) { DragOnly = true, ImplicitTransactions = false };
            // Imports are satisfied through composition before the editor is handed back, so
            // callers receive a ready editor.
            componentCompositionService.SatisfyImportsOnce(nodeEditor);
            return nodeEditor;
        }

        return null;
    }

    private static IEnumerable<ConnectionDocumentItemBase> GetItems(ConnectionDocumentItemBase item, IDictionary<ConnectionDocumentItemBase, bool> processedItems)
    {
        _ = item.GetNodes().All(node => node != null);

        // Where is lazy. A node that was marked while recursing into an earlier sibling is
        // therefore skipped when iteration reaches it.
        var nodes = item.GetNodes().Where(node => !processedItems.ContainsKey(node));

        // By this way we call the items in the right order.
        foreach (var node in nodes)
        {
            // The node is marked before recursing, so a cycle back to it stops instead of
            // recursing without end. The output is post-order: a node's unvisited descendants come
            // before the node itself.
            processedItems[node] = true;

            foreach (var nodeOfNode in GetItems(node, processedItems))
            {
                yield return nodeOfNode;
            }

            yield return node;
        }
    }

    private static ConnectionDocumentItem? GetNextConnectionLineWithSameDirection(ConnectionDocumentItem connection, ConnectionPointDocumentItem point)
    {
        /* Exclude self line */
        /* When two connections are in the same direction and branch by this point. */
        var result = point.ConnectedLines.Where(nextConnection => nextConnection.Id != connection.Id
                                                                    && nextConnection.IsSameDirection(connection)
                                                                    && !connection.IsLineZero
                                                                    && !nextConnection.IsLineZero).Take(2).ToArray();
        return result.Length == 1 ? result[0] : null;
    }

    /// <summary>
    ///     Return other connection/pin in connection point, but previous connection
    /// </summary>
    /// <param name="point">connection point</param>
    /// <param name="previousConnection">previous connection</param>
    /// <returns>connection</returns>
    private static DrawingDocumentItem? GetOtherConnectionInPoint(ConnectionPointDocumentItem point, ConnectionDocumentItem? previousConnection, bool forward)
    {
        // A pin takes priority over any line. Callers that cast the result to a line therefore
        // stop at pinned points.
        if (point.PinItem != null)
        {
            return point.PinItem;
        }

        var lines = point.ConnectedLines.ToArray();
        if (lines.Length == 0)
        {
            return null;
        }

        // With no previous line, a forward step takes the second line and a backward step takes
        // the first. A point with only one line has no forward target.
        if (previousConnection == null)
        {
            if (lines.Length == 1)
            {
                // If we create the connection point and the connection line, the isn't the target connection yet.
                return forward ? null : lines[0];
            }

            return forward ? lines[1] : lines[0];
        }

        // Otherwise the first connected line that is not the previous one is returned, and null is
        // returned if there is none.
        var newConnections = lines
        .Where(line => line != previousConnection)
        .ToArray();
        return newConnections.Length == 0 ? null : newConnections[0];
    }

    private static IEnumerable<DrawingDocumentItem> GetSameBranchItemsOnPage(ConnectionDocumentItemBase original)
    {
        // The original item is yielded even when it has no branch. It may be yielded again below
        // as an endpoint or a child, which is harmless for cache eviction.
        yield return original;

        var branchConnection = GetBranchConnection(original);
        if (branchConnection == null)
        {
            yield break;
        }

        yield return branchConnection.FirstPoint;
        foreach (var drawingDocumentItem in branchConnection.Children)
        {
            yield return drawingDocumentItem;
        }

        yield return branchConnection.SecondPoint;

        // Module entries pinned at the branch ends are included because their obstacle bounds
        // depend on the branch.
        if (branchConnection.FirstPoint.PinItem is ModuleEntryDocumentItem)
        {
            yield return branchConnection.FirstPoint.PinItem;
        }

        if (branchConnection.SecondPoint.PinItem is ModuleEntryDocumentItem)
        {
            yield return branchConnection.SecondPoint.PinItem;
        }
    }

    /// <summary>
    ///     Determine that these two connections are in the same branch
    /// </summary>
    /// <param name="item1">the item 1 that has ConnectionItemType property</param>
    /// <param name="item2">the item 2 that has ConnectionItemType property</param>
    /// <returns>TRUE - if they are in one branch, FALSE - if they aren't</returns>
    private static bool IsConnectionBranchSame(ConnectionDocumentItem item1, ConnectionDocumentItem item2)
    {
        // A branch matches only itself or its own segments. Two segments match when they share a
        // BranchItem.
        if (item1.IsBranch && item2.IsBranch)
        {
            return item1 == item2;
        }
        else if (item1.IsBranch)
        {
            return item2.BranchItem == item1;
        }
        else if (item2.IsBranch)
        {
            return item1.BranchItem == item2;
        }

        return item1.BranchItem == item2.BranchItem;
    }

    /// <summary>
    ///     Determine that these two connections group are in the same branch
    /// </summary>
    /// <param name="item1">the item 1 that has ConnectionItemType property</param>
    /// <param name="item2">the item 2 that has ConnectionItemType property</param>
    /// <returns>TRUE - if they are in one branch, FALSE - if they aren't</returns>
    private static bool IsConnectionPointBranchSame(ConnectionDocumentItem item1, ConnectionPointDocumentItem item2)
    {
        // The point belongs to the branch when it is one of the branch's ends or one of its
        // children.
        var branch = item1.IsBranch ? item1 : item1.BranchItem;
        return branch.FirstPoint == item2 || branch.SecondPoint == item2 || item2.Parent == branch;
    }

    /// <summary>
    ///     Determine that the document item is walkable in horizontal
    /// </summary>
    /// <param name="item">document item to check</param>
    /// <param name="bounds">document item bounds</param>
    /// <param name="tolerance">Indicate the tolerance</param>
    /// <returns>TRUE - if the item is walkable in horizontal, FALSE - if the item isn't walkable in horizontal</returns>
    private static bool IsWalkableHorizontal(DrawingDocumentItem item, Bounds bounds, double tolerance)
    {
        // Only connection lines can be crossed. A line whose bounds are vertical within tolerance
        // can be crossed horizontally.
        return item is ConnectionDocumentItem && bounds.IsVertical(tolerance);
    }

    /// <summary>
    ///     Determine that the document item is walkable in vertical
    /// </summary>
    /// <param name="item">document item to check</param>
    /// <param name="bounds">document item bounds</param>
    /// <param name="tolerance">Indicate the tolerance</param>
    /// <returns>TRUE - if the item is walkable in vertical, FALSE - if the item isn't walkable in vertical</returns>
    private static bool IsWalkableVertical(DrawingDocumentItem item, Bounds bounds, double tolerance)
    {
        // This mirrors IsWalkableHorizontal: a horizontal connection line can be crossed
        // vertically.
        return item is ConnectionDocumentItem && bounds.IsHorizontal(tolerance);
    }

    public static void RemapPoints(ConnectionPointDocumentItem junction, bool isHorizontalLines)
    {
        // Keeps the lines through the junction that have the requested orientation. The remap runs
        // only when exactly two such lines are found, comparing by X for horizontal lines and by Y
        // for vertical lines.
        var connectedLines = junction.ConnectedLines
            .Where(c => c.IsLineHorizontal & isHorizontalLines || c.IsLineVertical && !isHorizontalLines)
            .ToArray();

        if (connectedLines.Length == 2)
        {
            if (isHorizontalLines)
            {
                RemapPoints(connectedLines[0], connectedLines[1], junction, p => p.X);
            }
            else
            {
                RemapPoints(connectedLines[0], connectedLines[1], junction, p => p.Y);
            }
        }
    }

    /// <summary>
    /// Moves a point between levels of the tree according to how many lines meet at it. Both checks
    /// run in order, and a promoted point still has more than two lines, so the second check cannot
    /// undo the first.
    /// </summary>
    private static void ChangePointType(ConnectionPointDocumentItem point, ConnectionDocumentItem newBranch)
    {
        var parent = newBranch.ConnectionGroup;
        // A visual point with three or more lines becomes a branch point. It moves from its
        // branch's children to the group's children.
        if (point.ConnectedLines.Count() > 2 && point.ConnectionItemType == ConnectionDrawingItemTypes.Visual)
        {
            point.BranchItem.RemoveChild(point);
            parent.AddChild(point);
            point.ConnectionItemType = ConnectionDrawingItemTypes.Branch;
            point.InvalidateVisual();
        }

        // A branch point with two or fewer lines becomes a visual point again inside newBranch,
        // and its pin is cleared.
        if (point.ConnectedLines.Count() <= 2 && point.ConnectionItemType == ConnectionDrawingItemTypes.Branch)
        {
            parent.RemoveChild(point);
            newBranch.AddChild(point);
            point.ConnectionItemType = ConnectionDrawingItemTypes.Visual;
            point.PinItem = null;
            point.InvalidateVisual();
        }
    }

    private static void RemapPoints(ConnectionDocumentItem line1, ConnectionDocumentItem line2, ConnectionPointDocumentItem junction,
        Func<Point, double> valueGetter)
    {
        var branch1 = OtherPoint(line1, junction);
        var branch2 = OtherPoint(line2, junction);

        var value1 = valueGetter(branch1.Position);
        var value2 = valueGetter(branch2.Position);
        var valueJunction = valueGetter(junction.Position);

        // The third branch meeting at the junction is found before any edits, because ChangePoint
        // alters ConnectedBranches. It must be non-null for either move below.
        var junctionBranches = junction.ConnectedBranches.FirstOrDefault(b => (b != line1.BranchItem) && b != line2.BranchItem);

        // After this swap, line1's far end has the smaller coordinate. For example, with far ends
        // at x=50 and x=10, the lines are swapped so that value1=10 and value2=50.
        if (value1 > value2)
        {
            (branch1, branch2) = (branch2, branch1);
            (line1, line2) = (line2, line1);
            (value1, value2) = (value2, value1);
        }

        // Acts only when the junction has slid past a far end, for example to x=5 below value1=10.
        // A junction between the two far ends leaves everything unchanged.
        if (valueJunction < value1)
        {
            // Branches attached at the old junction are re-anchored on branch1, which becomes the
            // new junction point.
            foreach (var join in junction.ConnectedBranches.ToArray())
            {
                join.ChangePoint(junction, branch1);
            }

            // A collinear line beyond branch1, if any, is rejoined to the old junction point so
            // that the straight run stays continuous.
            var secondLine = branch1.ConnectedLines.SingleOrDefault(l => l != line2 && l != line1 && IsSameDirection(l, line2));
            if (secondLine != null)
            {
                secondLine.ChangePoint(branch1, junction);
            }

            // line2 now spans from branch1 to its own far end. The short stub line1, between the
            // old junction and branch1, is handed to the third branch below.
            line2.ChangePoint(junction, branch1);
            ChangePointType(junction, junctionBranches);
            ChangePointType(branch1, junctionBranches);

            line1.BranchItem.RemoveChild(line1);
            junctionBranches.AddChild(line1);
        }
        else if (valueJunction > value2)
        {
            // Mirror case for a junction beyond value2, using branch2 and line1 in place of
            // branch1 and line2.
            foreach (var join in junction.ConnectedBranches.ToArray())
            {
                join.ChangePoint(junction, branch2);
            }

            var secondLine = branch2.ConnectedLines.SingleOrDefault(l => l != line1 && l != line2 && IsSameDirection(l, line1));

            if (secondLine != null)
            {
                secondLine.ChangePoint(branch2, junction);
            }

            line1.ChangePoint(junction, branch2);
            ChangePointType(junction, junctionBranches);
            ChangePointType(branch2, junctionBranches);

            line2.BranchItem.RemoveChild(line2);
            junctionBranches.AddChild(line2);
        }
    }

    /// <summary>
    /// Merges two collinear lines of one branch that meet at point, but only when point lies
    /// between their far ends.
    /// </summary>
    private static bool MergeLines(ConnectionDocumentItem line1, ConnectionDocumentItem line2, ConnectionPointDocumentItem point)
    {
        if ((line1 == null) || (line2 == null))
        {
            return false;
        }

        if (!IsSameDirection(line1, line2))
        {
            return false;
        }

        if (line1.BranchItem != line2.BranchItem)
        {
            return false;
        }

        var otherNode1 = OtherPoint(line1, point);
        var otherNode2 = OtherPoint(line2, point);

        if (otherNode1 == null || otherNode2 == null)
        {
            return false;
        }

        // Positions are compared by X unless line1 is vertical. A zero-length line1 therefore
        // compares by X.
        Func<ConnectionPointDocumentItem, double> getValue = c => c.Position.X;
        if (line1.IsLineVertical)
        {
            getValue = c => c.Position.Y;
        }

        // For example, with far ends at x=0 and x=30 and point at x=10, ordered is [0, 10, 30].
        // line1 is stretched to span 0–30, and the middle point and line2 are removed.
        var ordered = new[] { otherNode1, otherNode2, point }.OrderBy(c => getValue(c)).ToArray();

        // If point is not in the middle, the lines overlap rather than continue one another, and
        // nothing is merged.
        if (point == ordered[1])
        {
            if (line1.FirstPoint == ordered[0])
            {
                line1.SecondPoint = ordered[2];
            }
            else if (line1.SecondPoint == ordered[0])
            {
                line1.FirstPoint = ordered[2];
            }
            else if (line1.FirstPoint == ordered[2])
            {
                line1.SecondPoint = ordered[0];
            }
            else if (line1.SecondPoint == ordered[2])
            {
                line1.FirstPoint = ordered[0];
            }

            // The middle point and line2 are detached from the branch and removed from the page,
            // leaving line1 as the single line.
            line1.BranchItem.RemoveChild(ordered[1]);
            line1.BranchItem.RemoveChild(line2);
            line1.Page.Remove(line2);
            line1.Page.Remove(ordered[1]);

            return true;
        }

        return false;
    }

    public static ConnectionDocumentItem? GetVisualConnectionOfBranchToPoint(this ConnectionDocumentItem connection, ConnectionPointDocumentItem item)
    {
        // First throws when no child segment of the branch touches the item.
        return connection.Children.OfType<ConnectionDocumentItem>().First(c => c.ConnectionPoints.Any(p => p == item));
    }

    public static System.Windows.Rect GetPathObstacleRect(Point point1, Point point2)
    {
        // Points given in any order produce the same rectangle. For example, (10,5) and (2,8) give
        // the rectangle from (2,5) to (10,8).
        var l = Math.Min(point1.X, point2.X);
        var r = Math.Max(point1.X, point2.X);
        var t = Math.Min(point1.Y, point2.Y);
        var b = Math.Max(point1.Y, point2.Y);

        return new System.Windows.Rect(new Point(l, t), new Point(r, b));
    }

    public static IEnumerable<System.Windows.Rect> GetPathObstacles(Point[] pathPoints)
    {
        // A path of n points yields n−1 rectangles, and a path with fewer than two points yields
        // none.
        for (var i = 0; i < pathPoints.Length - 1; i++)
        {
            var obstacle = GetPathObstacleRect(pathPoints[i], pathPoints[i + 1]);
            yield return obstacle;
        }
    }

    public static EntryType? GetEntryTypeByConnected(ConnectionPointDocumentItem connectionPoint)
    {
        // Returns null when the point is not pinned to a module entry.
        if ((connectionPoint.PinItem is not ModuleEntryDocumentItem entryDocumentItem))
        {
            return null;
        }

        // Any entry that is not Male, whatever its type, gives Male as the opposite side.
        return entryDocumentItem.EntryType == EntryType.Male ? EntryType.Female : EntryType.Male;
    }

    /// <summary>
    /// Find new connection point after removed
    /// </summary>
    /// <param name="group">Branch group connection</param>
    /// <param name="removedBranch">Removed branch</param>
    /// <returns>ConnectionPointDocumentItem</returns>
    public static ConnectionPointDocumentItem? FindNewConnectionPointForConnectionDesignator(
        this ConnectionGroupDrawingDocumentItem group, ConnectionDocumentItem? removedBranch)
    {
        // Among the group's branch points that are open or closed ends and do not belong to the
        // removed branch, picks the one with the largest Y. In WPF coordinates, where Y grows
        // downward, that is the lowest point. Returns null if none qualifies.
        var segments = group.Children.OfType<ConnectionPointDocumentItem>()
            .Where(p =>
                    p.ConnectionItemType == ConnectionDrawingItemTypes.Branch &&
                    (p.IsClosedEnd || p.IsOpenEnd) &&
                    (removedBranch is null || !removedBranch.ConnectionPoints.Contains(p)))
            .OrderByDescending(c => c.Position.Y)
            .FirstOrDefault();
        return segments;
    }

    public static IReadOnlyList<ModuleEntry> GetRemainEntries(this ConnectionDocumentItem branch)
    {
        // Returns the group's logical module entries that are not pinned at any point of this
        // branch.
        var entryIsBranch = branch.ConnectionPoints.Select(c => c.PinItem).OfType<ModuleEntryDocumentItem>().Select(c => c.LogicalObject).ToArray();
        return branch.ConnectionGroup.ModuleEntries.Where(c => !entryIsBranch.Contains(c)).ToArray();
    }

    /// <summary>
    /// Change current connection point to new value
    /// </summary>
    /// <param name="connection">Connection for changing</param>
    /// <param name="current">Current connection point for changing</param>
    /// <param name="newValue">New connection point</param>
    /// <exception cref="ArgumentException">Exception when current connection for change point not contains</exception>
    public static void ChangePoint(this ConnectionDocumentItem connection, ConnectionPointDocumentItem current, ConnectionPointDocumentItem newValue)
    {
        // Throws ArgumentException when current is not an endpoint of the connection.
        if (connection.ConnectionPoints.All(p => p != current))
        {
            throw new ArgumentException("Current point not exists in connection");
        }

        // If both ends are current, only FirstPoint is replaced.
        if (connection.FirstPoint == current)
        {
            connection.FirstPoint = newValue;
        }
        else
        {
            connection.SecondPoint = newValue;
        }
    }
}
