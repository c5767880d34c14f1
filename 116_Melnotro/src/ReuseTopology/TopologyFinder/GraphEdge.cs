using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.ReuseTopology.TopologyFinder;

/// <summary>
/// A directional representation of the connection between GraphNodes.
/// The edge allows the pins on the footprints to be identified unlike the RawEdge object
/// which only contains the ID of the components.
/// </summary>
class GraphEdge
{
    public GraphNode Source { get; set; }
    public GraphNode Target { get; set; }
    public PcbPad SourcePad { get; set; }
    public PcbPad TargetPad { get; set; }
    public bool IsExternalNetEdge { get; set; }

    public GraphEdge(GraphNode source, GraphNode target, PcbPad sourcePad, PcbPad targetPad)
    {
        Source = source;
        Target = target;
        SourcePad = sourcePad;
        TargetPad = targetPad;
        IsExternalNetEdge = false;
    }

    /// <summary>
    /// Shallow clone
    /// </summary>
    /// <returns></returns>
    public GraphEdge Clone()
    {
        // The copy shares the same node and pad objects, so changes to them show through both
        // edges; only the edge's own fields are separate.
        return new GraphEdge(Source, Target, SourcePad, TargetPad) { IsExternalNetEdge = IsExternalNetEdge };
    }

    /// <summary>
    /// Returns an graphEdge where the source and the target have been switch.
    /// Use clone because it does not modify the original edge
    /// </summary>
    /// <returns></returns>
    public GraphEdge ReversedEdge()
    {
        // Both the nodes and the pads are swapped together, so SourcePad always stays on Source;
        // IsExternalNetEdge carries over unchanged.
        return new GraphEdge(Target, Source, TargetPad, SourcePad) { IsExternalNetEdge = IsExternalNetEdge };
    }

    /// <summary>
    /// Check if the edge connects the source pad padID1 to the target pad padID2.
    /// Useful when mapping two footprints between each other
    /// </summary>
    /// <param name="padID1"></param>
    /// <param name="padID2"></param>
    /// <returns></returns>
    public bool IsConnected(string padID1, string padID2)
    {
        // Direction matters: IsConnected("1","2") is false for an edge stored as pad 2 to pad 1,
        // so call it on OutEdges results to get a fixed orientation.
        return (SourcePad.Id == padID1 && TargetPad.Id == padID2);
    }

    public override string ToString()
    {
        // The net is read from the source pad only; both pads of an edge are taken to share that
        // net.
        return Source.Component.Name + "-" + SourcePad.Name + "-->" + Target.Component.Name + "-" + TargetPad.Name + " "
            + SourcePad.Net.Name;
    }
}
