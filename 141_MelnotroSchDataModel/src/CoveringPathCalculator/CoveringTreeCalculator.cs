/*
 * Groups a layout drawing's harness bundles and layout connection points into connected trees. It
 * does this by breadth-first search, alternating between bundles and the points at their two ends.
 * Each call to CollectTrees reads the sheet objects afresh and shares one visited set across the
 * trees it yields, so an object already placed in a tree is never reached again from a later root.
 * The tree holding a covering's first or last object is used to measure covered bundle length and
 * to turn a new start location into start and end distances. PredictChanges fills two instance
 * fields with predicted bundle end ids, which GetBundleEndPoints and GetConnectedBundles prefer
 * over stored ids; it must run before trees are collected for pending edits to be seen.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Base;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Interfaces.Interfaces;
using Melnotro.Sch.Interfaces.Interfaces.Graph;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Serialization;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.App;
using Melnotro.Sch.DataModel.EngineContracts.Creators;
using Melnotro.Sch.DataModel.EngineObjects.Creators;
using Melnotro.Sch.Interfaces.Objects.Base;
using Melnotro.Sch.Interfaces.Objects.Shared;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator;

public class CoveringTreeCalculator(ISchHarnessLayoutDrawing layoutDocument)
{
    private readonly ISchHarnessLayoutDrawing layoutDocument = layoutDocument;

    /// <summary>
    /// Connection points owned by added or updated data objects from the last PredictChanges call,
    /// matched by location against bundle ends that have no stored connection id.
    /// </summary>
    private List<ISchHarnessLayoutConnectionPoint> predictedCPs = new();

    /// <summary>
    /// Predicted end ids per bundle; an end that could not be resolved is stored as null. Each
    /// PredictChanges call that gets three non-null lists clears this and refills it.
    /// </summary>
    private Dictionary<ISchHarnessBundle, (string connectionString, string connectionEnd)> predictedConnections = new();

    public IEnumerable<CoveringTree> CollectTrees()
    {
        // CollectTree adds to this set, so the root filter below skips bundles already reached
        // from an earlier root.
        var visitedObjects = new HashSet<IGraphicalObject>();

        // Keyed by unique id for the lookups made while walking; ToDictionary throws if two
        // objects share an id.
        var allBundles = SchIterator.GetObjects<ISchHarnessBundle>(
                layoutDocument,
                TLookupDepth.eLookupSheet)
            .ToDictionary(
                k => k.GetState_UniqueId(),
                v => v);

        var allConnectionPoints = SchIterator.GetObjects<ISchHarnessLayoutConnectionPoint>(
                layoutDocument,
                TLookupDepth.eLookupSheet)
            .ToDictionary(
                k => k.GetState_UniqueId(),
                v => v);


        // The filter is evaluated lazily as the loop advances, so it sees objects marked by trees
        // yielded earlier. Example: bundles A and B share a point and C stands alone: A yields {A,
        // point, B}, B is skipped, and C yields its own tree.
        foreach (var rootBundle in allBundles.Values
                     .Where(bundle => !visitedObjects
                         .Contains(bundle)))
        {
            // Every tree starts from a bundle, so a connection point that no bundle ends at is in
            // no tree.
            var tree = CollectTree(rootBundle, visitedObjects, allBundles, allConnectionPoints);
            yield return tree;
        }


    }

    private CoveringTree CollectTree(
        ISchHarnessBundle root,
        HashSet<IGraphicalObject> visitedObjects,
        Dictionary<string, ISchHarnessBundle> allBundles,
        Dictionary<string, ISchHarnessLayoutConnectionPoint> allConnectionPoints)
    {
        // Each queued entry carries the object that enqueued it, which becomes its parent in the
        // tree.
        var queue = new Queue<NodeInfo>();
        var tree = new CoveringTree(root);

        // Marking the root before expanding stops its end points from queuing it again.
        visitedObjects.Add(root);
        CollectBundle(root, queue, visitedObjects, allConnectionPoints);

        while (queue.Count > 0)
        {
            var node = queue.Dequeue();
            // The visited check happens at enqueue time but marking happens only here, so an
            // object queued by two parents before either is processed reaches AddNode twice.
            tree.AddNode(node.Item, node.Parent, node.FirstPointId);
            visitedObjects.Add(node.Item);

            // Bundles expand to their end points, and points expand to the bundles ending at them.
            if (node.Item is ISchHarnessBundle childBundle)
            {
                CollectBundle(childBundle, queue, visitedObjects, allConnectionPoints);
            }
            else if (node.Item is ISchHarnessLayoutConnectionPoint connectionPoint)
            {
                CollectConnectionPoint(connectionPoint, queue, visitedObjects, allBundles);
            }
        }

        return tree;
    }

    /// <summary>
    /// When a prediction exists, the whole pair is used as is, including a null end; otherwise both
    /// ids come from the bundle's stored state.
    /// </summary>
    private (string connectionString, string connectionEnd) GetBundleEndPoints(ISchHarnessBundle bundle)
    {
        string connectionString;
        string connectionEnd;
        if (predictedConnections.TryGetValue(bundle, out var predictedPair))
        {
            connectionString = predictedPair.connectionString;
            connectionEnd = predictedPair.connectionEnd;
        }
        else
        {
            connectionString = bundle.GetState_EndVertex1ConnectedConnectionPointUniqueId();
            connectionEnd = bundle.GetState_EndVertex2ConnectedConnectionPointUniqueId();
        }

        return (connectionString, connectionEnd);
    }

    private void CollectBundle(
        ISchHarnessBundle bundle,
        Queue<NodeInfo> queue,
        HashSet<IGraphicalObject> visitedObjects,
        Dictionary<string, ISchHarnessLayoutConnectionPoint> allConnectionPoints)
    {
        // An end whose id is empty, or that names no point on the sheet, is skipped, so a bundle
        // with dangling ends becomes a leaf.
        var (connection1Id, connection2Id) = GetBundleEndPoints(bundle);

        if (!string.IsNullOrEmpty(connection1Id) &&
            allConnectionPoints.TryGetValue(connection1Id, out var leftCP) &&
            !visitedObjects.Contains(leftCP))
        {
            queue.Enqueue(new NodeInfo(leftCP, bundle));
        }

        if (!string.IsNullOrEmpty(connection2Id) &&
            allConnectionPoints.TryGetValue(connection2Id, out var rightCP) &&
            !visitedObjects.Contains(rightCP))
        {
            queue.Enqueue(new NodeInfo(rightCP, bundle));
        }
    }


    private void CollectConnectionPoint(
        ISchHarnessLayoutConnectionPoint connectionPoint,
        Queue<NodeInfo> queue,
        HashSet<IGraphicalObject> visitedObjects,
        Dictionary<string, ISchHarnessBundle> allBundles)
    {
        // Bundles already visited are dropped here; the rest are queued with this point as parent.
        var connectedBundles = GetConnectedBundles(connectionPoint, allBundles)
            .Where(b => !visitedObjects.Contains(b));

        foreach (var b in connectedBundles)
        {
            var (connection1Id, connection2Id) = GetBundleEndPoints(b);
            // Bundle nodes record both end ids, but CollectTree passes only FirstPointId to
            // AddNode.
            queue.Enqueue(new NodeInfo(b, connectionPoint, connection1Id, connection2Id));
        }
    }

    /// <summary>
    /// Scans every bundle for each expanded point, comparing ids case-insensitively.
    /// </summary>
    private IEnumerable<ISchHarnessBundle> GetConnectedBundles(
        ISchHarnessLayoutConnectionPoint? connectionPoint,
        Dictionary<string, ISchHarnessBundle> allBundles)
    {
        if (connectionPoint == null)
            yield break;

        var bundles = allBundles.Values.Where(
            b =>
            {
                // With no prediction, predictedPair stays default with null fields, so CoalesceId
                // falls back to the stored id for each end separately.
                predictedConnections.TryGetValue(b, out var predictedPair);
                var bundleConnectionStringId = CoalesceId(predictedPair.connectionString,
                    b.GetState_EndVertex1ConnectedConnectionPointUniqueId());
                var bundleConnectionEndId =
                    CoalesceId(predictedPair.connectionEnd, b.GetState_EndVertex2ConnectedConnectionPointUniqueId());


                return connectionPoint.GetState_UniqueId().EqualsIgnoreCase(bundleConnectionStringId) ||
                       connectionPoint.GetState_UniqueId().EqualsIgnoreCase(bundleConnectionEndId);
            });

        foreach (var b in bundles)
        {
            yield return b;
        }
    }


    public CoveringTree? GetTreeForCovering(ISchHarnessLayoutCovering covering)
    {
        return GetTreeForCovering(covering, out _);
    }

    /// <summary>
    /// Rebuilds all trees on every call. For an empty covering it returns null and sets allTrees to
    /// null.
    /// </summary>
    public CoveringTree? GetTreeForCovering(ISchHarnessLayoutCovering covering, out CoveringTree[]? allTrees)
    {
        if (covering.GetState_ItemsCount() == 0)
        {
            allTrees = null;
            return null;
        }

        var coveringObjects = covering.GetCoveringObjects();
        var firstCoveringObject = coveringObjects[0];
        var lastCoveringObject = coveringObjects[^1];

        allTrees = CollectTrees().ToArray();

        // The first covering object is tried before the last. If neither lies in any tree, null is
        // returned while allTrees still holds every tree.
        var containingTree = allTrees.FirstOrDefault(t => t.ContainsObject(firstCoveringObject));
        if (containingTree == null)
        {
            containingTree = allTrees.FirstOrDefault(t => t.ContainsObject(lastCoveringObject));
        }

        return containingTree;
    }

    /// <summary>
    /// Passing a tree avoids rebuilding them all. Returns 0 when no tree or no path is found.
    /// </summary>
    public int GetCoveredBundleLength(ISchHarnessLayoutCovering covering, CoveringTree? tree = null)
    {
        if (tree == null)
        {
            tree = GetTreeForCovering(covering);
        }

        var pathNodes = tree?.GetPathThroughObjects(
            [.. covering.GetCoveringObjects()]
        );

        if (pathNodes == null) return 0;
        // Sums LinesLength over every path node, connection point nodes included.
        return pathNodes.Sum(n => n.LinesLength);
    }

    /// <summary>
    /// Both outputs stay 0 for an empty covering, a missing tree or a missing path.
    /// </summary>
    public void CalculateNewDistances(ISchHarnessLayoutCovering covering, TLocation newStartLocation, out int newStartDistance,
        out int newEndDistance)
    {
        newStartDistance = 0;
        newEndDistance = 0;
        if (covering.GetState_ItemsCount() == 0) return;

        var coveringObjects = covering.GetCoveringObjects();

        var tree = GetTreeForCovering(covering);

        var pathNodes = tree?.GetPathThroughObjects(coveringObjects, false)?.ToArray();
        if (pathNodes == null) return;

        var pathLength = pathNodes.Sum(i => i.LinesLength);

        var newStartDist = CalcDistanceToLocationFromStart(pathNodes, newStartLocation);
        // The helper returns -1 when no node was nearest, and that is clamped to 0.
        newStartDistance = newStartDist < 0 ? 0 : newStartDist;

        // The end distance is whatever remains past start plus covering length. Example: path 100,
        // start 30, length 50 gives 20; with length 80 it would be -10, clamped to 0.
        var newEndDist = pathLength - (newStartDistance + covering.GetState_Length());
        newEndDistance = newEndDist > 0 ? newEndDist : 0;
    }

    /// <summary>
    /// Picks the node with the smallest MinDistanceToPoint; on ties the earliest node wins. It adds
    /// the LinesLength of all nodes before that one to the distance along its lines from the found
    /// vertex. Example: node lengths 40, 0, 60 with the point 25 along the third gives 65.
    /// </summary>
    private int CalcDistanceToLocationFromStart(Node[] path, TLocation point)
    {
        var pointD = new GeometryUtils.PointD(point);
        var vertex = -1;
        var minDistance = int.MaxValue;
        Node? closestNode = null;
        foreach (var node in path)
        {
            var distance = node.MinDistanceToPoint(point, out _, out var v);
            if (distance < minDistance)
            {
                minDistance = distance;
                vertex = v;
                closestNode = node;
            }
        }

        if (closestNode == null || !path.Contains(closestNode))
        {
            return -1;
        }

        // Walks the path only up to the closest node, so nodes after it add nothing.
        int distanceBefore = 0;
        foreach (var node in path)
        {
            if (Equals(node, closestNode)) break;

            distanceBefore += node.LinesLength;
        }

        return distanceBefore + closestNode.DistanceToPointAlongLines(pointD, vertex);
    }

    public void PredictChanges(List<ISchDataObject>? actionAdded, List<ISchDataObject>? actionUpdated,
        List<ISchDataObject>? actionDeleted, HashSet<ICoveredItem>? removedItems)
    {
        // If any list is null, the method returns before clearing, so earlier predictions stay in
        // effect.
        if (actionAdded == null || actionDeleted == null || actionUpdated == null)
            return;
        predictedCPs.Clear();
        predictedConnections.Clear();


        var addedBundles = new List<ISchHarnessBundle>();

        var removedCPs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var removedConnections = new List<(string id1, string id2)>();

        // все добавленные
        foreach (var schDataObject in actionAdded.Concat(actionUpdated))
        {
            // Added and updated objects are treated alike. Only those whose owner is a layout
            // connection point or a bundle are kept.
            switch (schDataObject)
            {
                case ISchDataHarnessLayoutConnectionPoint harnessCP
                    when harnessCP.GetOwner() is ISchHarnessLayoutConnectionPoint cp:
                {
                    predictedCPs.Add(cp);
                    break;
                }

                case ISchDataHarnessBundle harnessBundle:
                {
                    if (harnessBundle.GetOwner() is ISchHarnessBundle bundle)
                        addedBundles.Add(bundle);
                    break;
                }
            }
        }

        // все удаленные
        foreach (var schDataObject in actionDeleted)
        {
            // Deleted points contribute their ids, and deleted bundles contribute the two end ids
            // read from the data object itself.
            switch (schDataObject)
            {
                case ISchDataHarnessLayoutConnectionPoint harnessCP:
                    removedCPs.Add(harnessCP.GetUniqueId());
                    break;
                case ISchDataHarnessBundle removedBundles:
                {
                    removedConnections.Add((removedBundles.EndVertex1ConnectedConnectionPointUniqueId,
                        removedBundles.EndVertex2ConnectedConnectionPointUniqueId));
                    break;
                }
            }
        }


        // выловка связей новых кабелей
        foreach (var bundle in addedBundles)
        {
            var connection1Id = bundle.GetState_EndVertex1ConnectedConnectionPointUniqueId();
            var connection2Id = bundle.GetState_EndVertex2ConnectedConnectionPointUniqueId();
            // The first end is read at vertex 1 and the second at vertex count. Bundles with fewer
            // than two vertices get no prediction.
            var count = bundle.GetState_VerticesCount();
            if (count < 2) continue;

            // An unset end attaches to the first predicted point whose location equals that end
            // vertex; with no match it becomes null.
            if (string.IsNullOrEmpty(connection1Id))
            {
                var location = bundle.GetState_Vertex(1);
                var connectedCP =
                    predictedCPs.FirstOrDefault(c => c.GetState_Location().IsEqual(location));

                connection1Id = connectedCP?.GetState_UniqueId();
            }
            else if (removedCPs.Contains(connection1Id))
            {
                connection1Id = FindNextEndId(connection1Id, removedConnections);
            }

            if (string.IsNullOrEmpty(connection2Id))
            {
                var location = bundle.GetState_Vertex(count);
                var connectedCP =
                    predictedCPs.FirstOrDefault(c => c.GetState_Location().IsEqual(location));

                connection2Id = connectedCP?.GetState_UniqueId();
            }
            else if (removedCPs.Contains(connection2Id))
            {
                connection2Id = FindNextEndId(connection2Id, removedConnections);
            }


            // The indexer overwrites, so a bundle listed in both added and updated keeps the last
            // computed pair.
            predictedConnections[bundle] = (connection1Id, connection2Id);
        }
    }

    /// <summary>
    /// The first pair in list order that contains oldId, compared case-insensitively, decides the
    /// result; its other id is returned as is.
    /// </summary>
    private string? FindNextEndId(string oldId, List<(string id1, string id2)> removedConnections)
    {
        foreach (var pair in removedConnections)
        {
            var connection1Id = pair.id1;
            var connection2Id = pair.id2;

            if (oldId.EqualsIgnoreCase(connection1Id))
            {
                return connection2Id;
            }

            if (oldId.EqualsIgnoreCase(connection2Id))
            {
                return connection1Id;
            }
        }

        return null;
    }

    /// <summary>
    /// Обрезает <paramref name="path"/> от кончиков которые не задуты пучком 
    /// </summary>
    /// <remarks>
    /// действительно от кончиков, потому что в трейсе может быть пропущен один из кончиков
    /// </remarks>
    /// <param name="path">путь обрезки</param>
    /// <param name="nodeToKeep">ветвление, до которого не обрезается (в случае, если нет подходящего начала, то возвращается)</param>
    /// <param name="startDistance">дистанция, на которую можно отступить с начала</param>
    /// <param name="endDistance">дистанция, на которую можно отступить с конца</param>
    /// <returns>обрезанный путь</returns>
    /// <remarks>
    /// Берём кабель, от кабельного пучка до кабельного пучка, от участка в обе дистанции, если не пропущены точки соединения
    /// а если пропущены точки соеднинения, то просто <paramref name="nodeToKeep"/>
    /// </remarks>
    public static Node[] TrimPath(Node[] path, Node? nodeToKeep, ref int startDistance, ref int endDistance)
    {
        // These hold the distances restored if trimming falls back to nodeToKeep; each is updated
        // to the remaining distance at the moment nodeToKeep is dropped.
        int nodeToKeepDistanceStart = startDistance;
        int nodeToKeepDistanceEnd = endDistance;

        // A node is dropped while its length fits within the remaining distance; a node of exactly
        // that length is dropped too. Example: startDistance 50 with nodes 30, 40: 30 goes leaving
        // 20, then 40 - 20 > 0 stops, so startDistance ends at 20.
        while (path.Length != 0 && path[0].LinesLength - startDistance <= 0)
        {
            if (path[0].Equals(nodeToKeep))
            {
                nodeToKeepDistanceStart = startDistance;
            }
            startDistance -= path[0].LinesLength;
            path = path[1..];
        }

        // Same rule from the tail, consuming endDistance.
        while (path.Length != 0 && path[^1].LinesLength - endDistance <= 0)
        {
            if (path[^1].Equals(nodeToKeep))
            {
                nodeToKeepDistanceEnd = endDistance;
            }
            endDistance -= path[^1].LinesLength;
            path = path[..^1];
        }

        // Leading and trailing non-bundle nodes are also cut, but without changing either
        // distance.
        int firstIndex = Array.FindIndex(path, n => n.GraphicalObject is ISchHarnessBundle);
        int lastIndex = Array.FindLastIndex(path, n => n.GraphicalObject is ISchHarnessBundle);

        // Reached when trimming left no bundle. The result is then only nodeToKeep, with the saved
        // distances written back, or an empty array if there is none.
        if (firstIndex < 0 || lastIndex < 0 || firstIndex > lastIndex)
        {
            if (nodeToKeep == null) return [];

            startDistance = nodeToKeepDistanceStart;
            endDistance = nodeToKeepDistanceEnd;

            return [nodeToKeep];
        }

        return path[firstIndex..(lastIndex + 1)];
    }

    /// <summary>
    /// Returns the first id if non-empty, else the second, or an empty string, never null. Example:
    /// CoalesceId("", null) gives "".
    /// </summary>
    internal static string? CoalesceId(string? id1, string? id2)
    {
        if (!string.IsNullOrEmpty(id1))
            return id1;

        return id2 ?? string.Empty;
    }

    /// <summary>
    /// Queue entry for the breadth-first walk; both point ids are set only for bundle nodes.
    /// </summary>
    private record NodeInfo(
        IGraphicalObject Item,
        IGraphicalObject Parent,
        string? FirstPointId = null,
        string? SecondPointId = null);
}
