/*
 * Keeps a parent-linked tree of graphical objects, one Node per object, each with its depth and
 * parent. The constructor places the root, and AddNode attaches each later object under a parent
 * that must already be present. GetPath and GetPathThroughObjects climb from two nodes to their
 * lowest common ancestor and join the two legs into a bundle-to-bundle path, orienting each node
 * along the way. The distance methods pick the nearest bundle node to a point, or sum line lengths
 * along such a path up to a target node.
 */
using System.Drawing;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Schema;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator;

/// <summary>
/// Tree represent a view of schematic bundles and nets
/// </summary>
// do not sort members
public class CoveringTree
{
    /// <summary>
    /// Keyed through EqualityComparer, so separate instances with the same unique id (ignoring
    /// case) share one entry, and adding an object again overwrites its node.
    /// </summary>
    private readonly Dictionary<IGraphicalObject, Node> nodes = new(EqualityComparer.Instance);

    /// <summary>
    /// Enumerate all bundles as tree nodes
    /// </summary>
    public IEnumerable<Node> Bundles
    {
        get
        {
            return nodes.Values.Where(n => n.GraphicalObject is ISchHarnessBundle);
        }
    }

    public CoveringTree(IGraphicalObject root)
    {
        // The root has depth 0 and no parent, so parent walks in GetAncestry and
        // FindLowestCommonAncestor stop after it.
        var rootNode = new Node(root, null, 0, null);
        nodes[root] = rootNode;
    }

    /// <summary>
    /// Add a node to the tree, as a child of the parent node 
    /// </summary>
    public void AddNode(IGraphicalObject graphicalObject, IGraphicalObject parent, string firstPointId)
    {
        // The parent must already be in the tree, or the indexer throws KeyNotFoundException; a
        // child of the root gets depth 1.
        Node parentNode = nodes[parent];
        var node = new Node(graphicalObject, parentNode, parentNode.Depth + 1, firstPointId);
        nodes[graphicalObject] = node;
    }

    public bool ContainsObject(IGraphicalObject graphicalObject)
    {
        return nodes.ContainsKey(graphicalObject);
    }

    /// <summary>
    /// Build the path between two nodes through their lowest common ancestor,
    /// trimmed to start and end at harness bundles
    /// </summary>
    public IEnumerable<Node> GetPath(Node node1, Node node2)
    {
        // Reversed nodes are turned back through Reverse before ordering and walking parents.
        if (node1.Reversed)
        {
            node1 = node1.Reverse();
        }

        if (node2.Reversed)
        {
            node2 = node2.Reverse();
        }

        // Swaps through Node's > operator so that node1 is never greater than node2.
        if (node1 > node2)
        {
            (node2, node1) = (node1, node2);
        }

        List<Node> path = [];

        Node? lastNode = null;
        Node commonAncestor = FindLowestCommonAncestor(node1, node2);
        // First leg runs from node1 up to, but excluding, the ancestor, and leading non-bundle
        // nodes are dropped so it starts at a bundle.
        foreach (var n in GetAncestry(node1, commonAncestor)
                     .SkipWhile(n => n.GraphicalObject is not ISchHarnessBundle))
        {
            path.Add(n);
            lastNode = n;
        }

        // Second leg is reversed so that it runs from just below the ancestor down toward node2.
        var toBundleReversed = GetAncestry(node2, commonAncestor)
            .SkipWhile(n => n.GraphicalObject is not ISchHarnessBundle)
            .Reverse()
            .ToArray();

        // With an empty first leg, the ancestor keeps its orientation when its EndId equals the
        // unique id of the descending leg's first node. Otherwise it is reversed when its EndId
        // equals the first leg's last unique id.
        if (lastNode == null && toBundleReversed.Length != 0)
        {
            path.Add(string.Equals(commonAncestor.EndId, toBundleReversed[0].UniqueId, StringComparison.Ordinal)
                ? commonAncestor
                : commonAncestor.Reverse()
            );
        }
        else
        {
            path.Add(string.Equals(commonAncestor.EndId, lastNode?.UniqueId, StringComparison.Ordinal)
                ? commonAncestor.Reverse()
                : commonAncestor
            );
        }

        foreach (var n in toBundleReversed)
        {
            // Descending nodes are reversed to follow the direction of travel.
            path.Add(n.Reverse());
        }

        // Drops trailing non-bundle nodes so the path ends at a bundle.
        while (path.Count > 0 && path[^1].GraphicalObject is not ISchHarnessBundle)
        {
            path.RemoveAt(path.Count - 1);
        }

        if (path.Count == 0)
        {
            // Callers get null here, not an empty sequence.
            return null;
        }

        // Both the first and last nodes need at least one line.
        var firstLocation = path[0].Lines[0].P1.ToLocation;
        var lastLocation = path[^1].Lines[^1].P2.ToLocation;
        // Direction is normalized so the path runs rightward, or bottom-up when X is equal. Start
        // (10,5) and end (4,7) is reversed, start (3,2) and end (3,8) is reversed, and start (3,8)
        // and end (3,2) is kept.
        if (lastLocation.X < firstLocation.X || lastLocation.X == firstLocation.X && lastLocation.Y > firstLocation.Y)
        {
            return ReversePath(path);
        }

        return path;
    }

    /// <summary>
    /// Lazily yields the nodes from last to first, each through Reverse.
    /// </summary>
    private IEnumerable<Node> ReversePath(IEnumerable<Node> path)
    {
        foreach (Node node in path.Reverse())
        {
            yield return node.Reverse();
        }
    }

    /// <summary>
    /// Yields fromNode and each parent, excluding toNode; if toNode is not on the chain, the walk
    /// runs through the root.
    /// </summary>
    private IEnumerable<Node> GetAncestry(Node fromNode, Node toNode)
    {
        while (!Equals(fromNode, toNode) && fromNode != null)
        {
            yield return fromNode;
            fromNode = fromNode.Parent;
        }
    }

    /// <summary>
    /// The deeper node first climbs by the depth difference; depths 5 and 2 lift node1 three
    /// levels. Both then climb in step until equal, giving null if they run out of parents first.
    /// </summary>
    private Node FindLowestCommonAncestor(Node node1, Node node2)
    {
        int diffDepth = node1.Depth - node2.Depth;
        if (diffDepth > 0)
        {
            while (diffDepth-- > 0)
            {
                node1 = node1.Parent;
            }
        }
        else if (diffDepth < 0)
        {
            while (diffDepth++ < 0)
            {
                node2 = node2.Parent;
            }
        }

        while (!Equals(node1, node2))
        {
            node1 = node1.Parent;
            node2 = node2.Parent;

            if (node1 == null || node2 == null)
            {
                return null;
            }
        }

        return node1;
    }

    /// <summary>
    /// Get a path from harness bundle to harness bundle that contain the covering.
    /// </summary>
    public IEnumerable<Node> GetPathForCovering(ISchHarnessLayoutCovering covering, bool allowPartial = false)
    {
        var containedObjects = covering.GetCoveringObjects();
        return GetPathThroughObjects(containedObjects, allowPartial);
    }

    public IEnumerable<Node> GetPathThroughObjects(IGraphicalObject[] containedObjects, bool allowPartial = false)
    {
        // Objects not in the tree become null; sorting by descending nullable depth puts those
        // nulls last and the deepest node first.
        var covObjNodes = containedObjects.Select(c => nodes.TryGetValue(c, out var node) ? node : null).OrderByDescending(n => n?.Depth)
            .ToArray();

        // Without allowPartial, a single unknown object makes the whole result null.
        if (covObjNodes.Length == 0 || (!allowPartial && covObjNodes.Any(n => n == null)))
        {
            return null;
        }

        if (allowPartial)
        {
            covObjNodes = covObjNodes.Where(n => n != null).ToArray();
            if (covObjNodes.Length == 0)
            {
                return null;
            }
        }

        // The second endpoint is the first later node that has the same depth as the deepest node
        // or is not its ancestor. When every later node is an ancestor, the last and shallowest is
        // used, and a single node pairs with itself. For example, with firstNode at depth 4, an
        // ancestor at depth 2 is passed over and a depth-1 node off the chain is chosen.
        Node firstNode = covObjNodes[0];
        Node? maxDepthNod = null;
        Node currentMaxDepthNod = firstNode;

        for (int i = 1; i < covObjNodes.Length; ++i)
        {
            currentMaxDepthNod = covObjNodes[i];
            if (currentMaxDepthNod.Depth == firstNode.Depth)
            {
                maxDepthNod = currentMaxDepthNod;
                break;
            }

            // Climbs from firstNode to the candidate's depth to test whether the candidate is its
            // ancestor.
            Node node = firstNode.Parent;
            while (node != null && node.Depth != currentMaxDepthNod.Depth)
            {
                node = node.Parent;
            }

            if (!Equals(node, currentMaxDepthNod))
            {
                maxDepthNod = currentMaxDepthNod;
                break;
            }
        }

        if (maxDepthNod == null)
        {
            maxDepthNod = currentMaxDepthNod;
        }

        return GetPath(firstNode, maxDepthNod);
    }

    public int MinDistanceToPoint(TLocation point, IGraphicalObject? coveringChangedLocationObject,
        out TLocation nearestPoint, out Node nearestNode)
    {
        // At least one bundle node is required, since bundles[0] is read unconditionally.
        Node[] bundles = nodes.Values.Where(x => x.GraphicalObject is ISchHarnessBundle).ToArray();

        int distance = bundles[0].MinDistanceToPoint(point, out Point nearest, out _);
        TLocation nearestPoint1 = new() { X = nearest.X, Y = nearest.Y };
        nearestPoint = nearestPoint1;
        nearestNode = bundles[0];

        for (int i = 1; i < bundles.Length; ++i)
        {
            Node node = bundles[i];
            int distance1 = node.MinDistanceToPoint(point, out Point nearest1, out _);
            // On ties, a node whose object is coveringChangedLocationObject wins, compared by
            // reference; other ties keep the earlier node.
            if (distance1 < distance || (distance == distance1 && node.GraphicalObject == coveringChangedLocationObject))
            {
                distance = distance1;
                nearestPoint = new TLocation() { X = nearest1.X, Y = nearest1.Y };
                nearestNode = node;
            }
        }

        return distance;
    }

    public Node NodeFromPoint(TLocation point, bool mustBeOnLine = false)
    {
        int distance = MinDistanceToPoint(point, null, out _, out var node);
        // With mustBeOnLine, a nearest distance of 300000 or more yields null.
        if (mustBeOnLine && distance >= 300000)
        {
            return null;
        }

        return node;
    }

    public bool ContainObjects(IEnumerable<IGraphicalObject> graphObjects)
    {
        // Matches by unique id through the dictionary's comparer; an empty input gives true.
        return !graphObjects.Except(nodes.Keys, nodes.Comparer).Any();
    }

    public bool ContainObject(IGraphicalObject graphObject)
    {
        return nodes.Keys.Any(o => nodes.Comparer.Equals(o, graphObject));
    }

    public int CalcDistanceToPoint(TLocation point, Node[] path, Node targetNode, CoveringLocation fromLocation,
        int segmentIndex = -1)
    {
        return CalcDistanceToPointImpl(point, targetNode, fromLocation, path, segmentIndex);
    }

    public int CalcDistanceToPoint(TLocation point, IGraphicalObject[] coveredObjects, Node targetNode,
        CoveringLocation fromLocation, int segmentIndex = -1)
    {
        return CalcDistanceToPointImpl(point, targetNode, fromLocation, GetPathThroughObjects(coveredObjects).ToArray(),
            segmentIndex);
    }

    private int CalcDistanceToPointImpl(TLocation point, Node targetNode, CoveringLocation fromLocation, Node[] path,
        int segmentIndex)
    {
        var location = new GeometryUtils.PointD(point);
        int distance = 0;
        // A negative segmentIndex means the segment nearest the point on the target node is used.
        if (segmentIndex < 0)
        {
            // Take actual nod instance from path representation 
            targetNode = path.FirstOrDefault(n => n.Equals(targetNode)) ?? targetNode;
            targetNode.MinDistanceToPoint(point, out _, out segmentIndex);
        }

        // From the start, full LinesLength values of the nodes before the target are summed, then
        // the partial distance inside the target is added. Lengths 100 and 50 before a third-node
        // target give 150 plus that partial.
        if (fromLocation == CoveringLocation.StartLocation)
        {
            Node foundNode = null;
            for (int i = 0; i < path.Length; i++)
            {
                foundNode = path[i];
                if (Equals(foundNode, targetNode))
                {
                    break;
                }

                distance += foundNode.LinesLength;
                foundNode = null;
            }

            if (foundNode == null)
            {
                // A target that is not in the path yields 0, the same value as a point at the very
                // start.
                return 0;
            }

            distance += foundNode.DistanceToPointAlongLines(location, segmentIndex, false);
        }
        else
        {
            // From the end, the path is walked backwards and the partial distance inside the
            // target is measured inversely.
            Node foundNode = null;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                foundNode = path[i];
                if (Equals(foundNode, targetNode))
                {
                    break;
                }

                distance += foundNode.LinesLength;
                foundNode = null;
            }

            if (foundNode == null)
            {
                return 0;
            }

            distance += foundNode.DistanceToPointAlongLines(location, segmentIndex, isInverse: true);
        }

        return distance;
    }
}
