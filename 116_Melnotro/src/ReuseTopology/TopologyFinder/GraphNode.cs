using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.ReuseTopology.TopologyFinder;

/// <summary>
/// Represents a PcbComponent as a node in the Graph.
/// The GraphNode stores references to adjacent GraphEdges which are the connection between GraphNode
/// It differs from a GraphComponent as it contains the pad information of each connection
/// </summary>
class GraphNode
{
    public PcbComponent Component { get; set; }

    /// <summary>
    /// A node in the graph may have multiple edges between the same vertex because multiple pads could be connected
    /// on the same net
    /// </summary>
    public List<GraphEdge> Edges { get; set; }

    /// <summary>
    /// List of all nodes that are attached to this node
    /// </summary>
    public IEnumerable<GraphNode> Neighbors
    {
        get
        {
            return ConnectedNodes();
        }
    }

    public GraphNode(PcbComponent component)
    {
        this.Component = component;
        Edges = new List<GraphEdge>();
    }

    public IEnumerable<GraphNode> ConnectedNodes()
    {
        // The neighbor is whichever end is not this node, so edges stored in either direction
        // count; Distinct collapses several pad-to-pad edges to one node.
        return Edges.Select(edge => edge.Source == this ? edge.Target : edge.Source)
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// Out edges so that they go from the source to the destination.
    /// For example if we have an edge R1.2 --> C1.1.        
    /// We will do Neighbour1.OutEdges() --> need the edges to go R1 --> C1 and not C1 <- R1
    /// We will do Neighbour2.OutEdges() --> need the edges to go from C1 --> C1 on C1 <- R1
    /// This is to provide consistency when comparing graphnodes between each other
    /// </summary>
    /// <returns></returns>
    public IEnumerable<GraphEdge> OutEdges()
    {
        var outEdges = new List<GraphEdge>();
        foreach (var edge in Edges)
        {
            if (edge.Source == this)
            {
                // Copies are returned so reorienting never changes the edges stored on either
                // node.
                outEdges.Add(edge.Clone());
            }
            else
            {
                outEdges.Add(edge.ReversedEdge());
            }
        }
        return outEdges;
    }

    /// <summary>
    /// Counts distinct neighbor nodes, not edges: two pads wired to the same part give a degree of
    /// one.
    /// </summary>
    public int Degree()
    {
        return ConnectedNodes().Count();
    }

    /// <summary>
    /// This may result in error becaue does not includes the pads & net information
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        return Component.Name;
    }

}
