// Stand-in for the modified MSAGL drawing layer (Microsoft.Msagl.Drawing), which no registry serves:
// the drawing graph, its nodes and edges with the attributes part 270 sets, and their geometry graph
// for the served layout core (AutomaticGraphLayout) to lay out.
using System.Collections.Generic;
using System.Linq;
using AutomaticGraphLayout.Drawing.LayoutEditing;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Layout.Layered;

namespace Microsoft.Msagl.Drawing
{
    public struct DrawingColor
    {
        public DrawingColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public enum ArrowStyle
    {
        NonSpecified,
        None,
        Normal,
    }

    public enum LayerDirection
    {
        TB,
        LR,
        BT,
        RL,
    }

    public class GraphAttr
    {
        public double MinNodeWidth { get; set; }
        public double MinNodeHeight { get; set; }
        public LayerDirection LayerDirection { get; set; }
    }

    public class EdgeAttr
    {
        public DrawingColor Color { get; set; }
        public double ArrowheadLength { get; set; }
        public ArrowStyle ArrowheadAtSource { get; set; }
        public ArrowStyle ArrowheadAtTarget { get; set; }
        public double LineMargin { get; set; }
        public double LineWidth { get; set; } = 1;
        public double HighlightedLineWidth { get; set; }
    }

    public class Node
    {
        public Node(string id)
        {
            Id = id;
        }

        public string Id { get; }

        /// <summary>The view model a node template shows.</summary>
        public object ViewModel { get; set; }

        /// <summary>The data of a net graph's node.</summary>
        public INodeData NodeData { get; set; }

        public Microsoft.Msagl.Core.Layout.Node GeometryNode { get; set; }
    }

    public class Edge
    {
        public Edge(string source, string labelText, string target)
        {
            Source = source;
            LabelText = labelText;
            Target = target;
        }

        public string Source { get; }
        public string LabelText { get; }
        public string Target { get; }
        public Node SourceNode { get; set; }
        public Node TargetNode { get; set; }
        public EdgeAttr Attr { get; } = new EdgeAttr();
        public double InputPortWidth { get; set; }
        public IEdgeData EdgeData { get; set; }
        public Microsoft.Msagl.Core.Layout.Edge GeometryEdge { get; set; }
    }

    public class Graph
    {
        private readonly Dictionary<string, Node> nodes = new Dictionary<string, Node>();
        private readonly List<Edge> edges = new List<Edge>();

        public GraphAttr Attr { get; } = new GraphAttr();

        public LayoutAlgorithmSettings LayoutAlgorithmSettings { get; set; } = new SugiyamaLayoutSettings();

        public IEnumerable<Node> Nodes => nodes.Values;

        public IEnumerable<Edge> Edges => edges;

        public GeometryGraph GeometryGraph { get; set; }

        /// <summary>The laid-out graph's box; empty before layout.</summary>
        public Microsoft.Msagl.Core.Geometry.Rectangle BoundingBox =>
            GeometryGraph != null && GeometryGraph.Nodes.Any() ? GeometryGraph.BoundingBox : new Microsoft.Msagl.Core.Geometry.Rectangle(0, 0, 0, 0);

        /// <summary>The node of that id, added when the graph has none.</summary>
        public Node AddNode(string nodeId)
        {
            if (!nodes.TryGetValue(nodeId, out var node))
            {
                node = new Node(nodeId);
                nodes.Add(nodeId, node);
            }
            return node;
        }

        public Node FindNode(string nodeId) => nodes.TryGetValue(nodeId, out var node) ? node : null;

        /// <summary>Adds an edge whose end nodes are already set.</summary>
        public void AddPrecalculatedEdge(Edge edge)
        {
            edges.Add(edge);
        }

        /// <summary>
        /// The geometry of the graph for the layout core: a node box of the graph's minimum size at each
        /// node, an edge between the boxes of its ends.
        /// </summary>
        public virtual void CreateGeometryGraph()
        {
            var geometryGraph = new GeometryGraph();
            foreach (var node in nodes.Values)
            {
                node.GeometryNode = new Microsoft.Msagl.Core.Layout.Node(
                    CurveFactory.CreateRectangle(Attr.MinNodeWidth, Attr.MinNodeHeight, new Microsoft.Msagl.Core.Geometry.Point(0, 0)), node);
                geometryGraph.Nodes.Add(node.GeometryNode);
            }
            foreach (var edge in edges)
            {
                edge.GeometryEdge = new Microsoft.Msagl.Core.Layout.Edge(edge.SourceNode.GeometryNode, edge.TargetNode.GeometryNode) { UserData = edge };
                geometryGraph.Edges.Add(edge.GeometryEdge);
            }
            GeometryGraph = geometryGraph;
        }
    }
}

namespace AutomaticGraphLayout.Drawing.LayoutEditing
{
    /// <summary>The data a graph's node carries for its template.</summary>
    public interface INodeData
    {
    }

    /// <summary>The data a graph's edge carries for its template.</summary>
    public interface IEdgeData
    {
    }
}
