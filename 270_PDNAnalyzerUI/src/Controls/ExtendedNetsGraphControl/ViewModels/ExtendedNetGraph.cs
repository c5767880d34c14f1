/*
 * Builds an MSAGL drawing graph for a net view. Edges are drawn without arrowheads and take their
 * widths and margins from the graph's properties, and nodes carry a view model. When the geometry
 * graph is created, each layout node's boundary becomes a rectangle sized by its view model: child
 * nets grow with their series components and with descriptions that wrap, root nets get a fixed
 * size, and all other nodes use the minimum node size. Wrapping is measured with WPF
 * FormattedText, and two property classes implement IEdgeData and INodeData.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using AutomaticGraphLayout.Drawing.LayoutEditing;
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Drawing;
using PDNAnalyzer.UI.ViewModels;
using Edge = Microsoft.Msagl.Drawing.Edge;
using Node = Microsoft.Msagl.Drawing.Node;

namespace PDNAnalyzer.UI.Controls.ExtendedNetsGraphControl.ViewModels;

public class ExtendedNetGraph : Graph
{
    public double ConnectionPortMargin { get; set; }
    public double EdgeWidth { get; set; } = 1;
    public double HighlightedEdgeWidth { get; set; }
    public double EdgeMargin { get; set; }

    private const int SeriesCompCtrlWidth = 161;
    private const int SeriesCompCtrlHeight = 30;
    private const int SeriesCompCtrlExtraSpaceWidth = 123;
    private const int SeriesCompCtrlMargin = 16;
    private const int SeriesCompCtrlParametersDescriptionHeight = 13;

    private const int RootCtrlWidth = 102;
    private const int RootCtrlHeight = 63;

    /// <summary>
    /// the same method from original lib , but we need new edge attrs added
    /// </summary>
    public Edge AddNetEdge(string source, string target, IEdgeData edgeData = null)
    {
        // When source and target names are equal, no edge or node is added and null is returned,
        // so callers must expect null.
        if (string.Compare(source, target, StringComparison.InvariantCulture) == 0)
            return null;

        var edge = new Edge(source, null, target) { InputPortWidth = ConnectionPortMargin };

        // Style values are copied into the edge at creation, so changing EdgeWidth, EdgeMargin or
        // the other properties later does not restyle edges already added.
        edge.Attr.ArrowheadLength = 0;
        edge.Attr.ArrowheadAtSource = ArrowStyle.None;
        edge.Attr.ArrowheadAtTarget = ArrowStyle.None;
        edge.Attr.LineMargin = EdgeMargin;
        edge.Attr.LineWidth = EdgeWidth;
        edge.Attr.HighlightedLineWidth = HighlightedEdgeWidth;


        edge.SourceNode = base.AddNode(source);
        edge.TargetNode = base.AddNode(target);
        edge.EdgeData = edgeData;
        AddPrecalculatedEdge(edge);
        return edge;
    }

    /// <summary>
    /// Based on Microsoft.Msagl.Drawing.Graph.CreateGeometryGraph with small fixes
    /// </summary>
    public override void CreateGeometryGraph()
    {
        // The base builds the geometry first; every boundary it set is then replaced below.
        base.CreateGeometryGraph();
        foreach (Microsoft.Msagl.Core.Layout.Node node in GeometryGraph.Nodes)
            node.BoundaryCurve = GetNodeBoundaryCurve(node);
    }
    private ICurve GetNodeBoundaryCurve(Microsoft.Msagl.Core.Layout.Node node)
    {
        // A node without a drawing node, or with an unrecognized view model, keeps the graph's
        // minimum width and height.
        Node drawingNode = node.UserData as Node;
        double width = Attr.MinNodeWidth;
        double height = Attr.MinNodeHeight;

        if (drawingNode?.ViewModel is ChildExtendNetViewModel childNetViewModel)
        {
            if (childNetViewModel.SeriesComponents.Count > 1)
            {
                // Example: 3 components give a 316 by 208 rectangle (3 * 64 + 16).
                width = 316;
                height = (childNetViewModel.SeriesComponents.Count * 64) + SeriesCompCtrlMargin;
            }
            else
            {
                // Zero components also land here, since only a count above 1 takes the first
                // branch.
                width = 284;
                height = 59;

            }  

            // Each component whose description wraps adds 13, so 3 components with one wrapping
            // give 208 + 13 = 221.
            height += childNetViewModel.SeriesComponents.Count(comp => IsMultilineText(comp.ParametersDescription)) * SeriesCompCtrlParametersDescriptionHeight;

            // A single wrapping component gets 13 more on top of the line above: 59 + 13 + 13 =
            // 85.
            if (childNetViewModel.SeriesComponents.Count == 1 && IsMultilineText(childNetViewModel.SeriesComponents[0].ParametersDescription))
                height += 13.0;

        }
        else if (drawingNode?.ViewModel is RootExtendNetViewModel rootNetViewModel)
        {
            width = RootCtrlWidth;
            height = RootCtrlHeight;
        }


        // The rectangle is centered on the origin, as layout positions nodes by their centers.
        return CurveFactory.CreateRectangle(width, height, new Microsoft.Msagl.Core.Geometry.Point(0, 0));
    }

    private static Typeface typeface = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
    private bool IsMultilineText(string text)
    {
        // The text is laid out at size 11 within a width of 94, and any height above one line's
        // height means it wrapped.
        FormattedText formattedText = new FormattedText(
            text,
            Thread.CurrentThread.CurrentCulture,
            FlowDirection.LeftToRight,
            typeface,
            11, // Font size in points
            Brushes.White) // Text color
        {
            MaxTextWidth = 94
        };

        // this is a text height without multiline
        if (Math.Abs(formattedText.Height - 14.63) < 0.01) 
            return false;

        // Heights within 0.01 of 14.63 were already treated as one line above, so only clearly
        // taller text counts as wrapped.
        return formattedText.Height > 14.63;  
    }

    /// <summary>
    /// The attached view model is what GetNodeBoundaryCurve reads to size this node.
    /// </summary>
    public Node AddNode(string nodeName, object viewModel)
    {
        Node node = base.AddNode(nodeName);
        node.ViewModel = viewModel;
        return node;
    }
}

/// <summary>
/// Inherit class with added fields
/// </summary>
public class NetConnectionData : IEdgeData
{
    public string Name { get; set; }
    public string InputV { get; set; }
    public string OutputV { get; set; }
    public object[] EdgeSymbols { get; set; }

    public string Tag { get; set; }
    public int State { get; set; }
}

/// <summary>
/// Inherit class with added fields
/// </summary>
public class NetNodeData : INodeData
{
    public string Name { get; set; }

    public string Link { get; set; }
    public string InputV { get; set; }
    public int InputState { get; set; }
    /// <summary>
    /// The node rectangle is sized from the view model, not from these values.
    /// </summary>
    public double Width { get; set; }
    public double Height { get; set; }
    public Action Action { get; set; }
    public bool IsRoot { get; set; }
}
