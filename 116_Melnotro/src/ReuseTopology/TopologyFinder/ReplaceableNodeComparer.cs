using System.Collections.Generic;

namespace Melnotro.ReuseTopology.TopologyFinder;

/// <summary>
/// Used when querying the reference topology to check if a node is identical to a node in the query.
/// </summary>
class ReplaceableNodeComparer : IEqualityComparer<GraphNode>
{
    public bool Equals(GraphNode x, GraphNode y)
    {
        if (x == null || y == null) { return false; }
        return GraphNodeUtils.HasSameNets(x, y);
    }

    public int GetHashCode(GraphNode node)
    {
        // Hashing on CompatibilityId keeps equal nodes in one bucket, since Equals requires the
        // same CompatibilityId first.
        return node.Component.CompatibilityId.GetHashCode();
    }
}
