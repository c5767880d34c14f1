using Melnotro.Plugins.ReuseTopology.PcbPrimitives;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Contains a pair - an extracted subgraph from a large reference topology to match
/// and its equivalent in the queried board.
///
/// At this moment we only compare single components (not groups of components)
///
/// reference topology: This top level circuit design we want to match against the other.
/// The order of the graph components should be reverse since most likely the main IC will be close to the end of the list.
/// Thus, we design reference topology in a "bottom to top" manner instead of "top to bottom"
/// board to query: The base board we are going to loop through the reference
/// </summary>

namespace Melnotro.ReuseTopology.TopologyFinder;

class MatchedTopology
{
    /// <summary>
    /// Matching component from the design we are querying.
    /// </summary>
    public IEnumerable<GraphNode> SourceNodes { get; set; }

    /// <summary>
    /// Matching component from the reference design.
    /// </summary>
    public IEnumerable<GraphNode> TargetNodes { get; set; }

    /// <summary>
    /// Matched net components, but because we are only matching that nets are the same per component they don't have
    /// to be mapped. But it is probably prudent to do it one at a time. This behaviour might change.
    /// </summary>
    public IDictionary<PcbNet, PcbNet> MatchedNet { get; set; }

    /// <summary>
    /// Pads between the paring of two components (which are by definition the same model).
    /// Because pads are the same for a model comparison, I was thinking to forgo mapping the pads, but it seems
    /// like a pad based mapping should probably be done.
    /// </summary>
    public IDictionary<PcbComponent, PcbComponent> MatchedComponent { get; set; }

    public override int GetHashCode()
    {
        // Hashing uses component names only, so different topologies with the same names collide;
        // Equals still tells them apart.
        return ToString().GetHashCode();
    }

    public override string ToString()
    {
        var sourceNodesName = string.Join(" ", SourceNodes.Select(x => x.Component.Name));
        var targetNodesName = string.Join(" ", TargetNodes.Select(x => x.Component.Name));

        return sourceNodesName + " --> " + targetNodesName;
    }


    public IDictionary<PcbComponent, PcbComponent> GetSourceCompToTargetMap()
    {
        Dictionary<PcbComponent, PcbComponent> map = new Dictionary<PcbComponent, PcbComponent>();

        var sourceNodes = SourceNodes.ToList();
        var targetNodes = TargetNodes.ToList();
        // Nodes pair by position, first with first; when the counts differ the map is returned
        // empty rather than partial.
        if (sourceNodes.Count() == targetNodes.Count)
        {
            for (int i = 0; i < sourceNodes.Count; i++)
            {
                map[sourceNodes[i].Component] = targetNodes[i].Component;
            }
        }
        return map;
    }
}

/// <summary>
/// Used to test whether a matchedTopology has already beem added to a list, to avoid duplicates
/// </summary>
class MatchedTopologyComparer : IEqualityComparer<MatchedTopology>
{
    public static readonly MatchedTopologyComparer Default = new MatchedTopologyComparer();

    public bool Equals(MatchedTopology? x, MatchedTopology? y)
    {
        if (ReferenceEquals(x, y)) return true;
        if (x is null || y is null) return false;

        // Order matters: the same nodes in a different order are not equal, while the name-based
        // hash may still agree.
        return x.SourceNodes.SequenceEqual(y.SourceNodes) &&
               x.TargetNodes.SequenceEqual(y.TargetNodes);
    }

    public int GetHashCode(MatchedTopology obj) => obj.GetHashCode();
}
