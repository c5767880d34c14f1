/*
 * Hosts an MSAGL graph in a WPF control. Setting Graph creates a GraphViewer bound to RootGrid the
 * first time, then reuses it. Each time, it applies fixed layout settings, the edge color and the
 * node templates before handing the graph to the viewer. Edge color and template properties push
 * later changes into an existing viewer and redraw it. AutoSize is read only when the viewer is
 * created, and HorizontalBalancingDirection only when SetGraph runs. Clearing Graph drops the
 * viewer and empties RootGrid, and measurement sizes the control from the graph's bounding box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AutomaticGraphLayout.Core.Routing;
using AutomaticGraphLayout.Drawing;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Core.Routing;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.Layout.Layered;

namespace PDNAnalyzer.UI.Controls.ExtendedNetsGraphControl;

public partial class ExtendedNetsGraphLayoutControl
{
    /// <summary>
    /// Created for the first non-null Graph and reused for later graphs; it is reset to null when
    /// Graph becomes null, which is why every callback checks it for null.
    /// </summary>
    private GraphViewer graphViewer;


    public ExtendedNetsGraphLayoutControl()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Re-raised from the viewer's own GraphRendered event, keeping the viewer as sender; the
    /// subscription is made when the viewer is created.
    /// </summary>
    public event EventHandler GraphRendered;


    #region AutoSize


    /// <summary>
    /// Copied into the viewer only when the viewer is created, so later changes do not reach an
    /// existing viewer.
    /// </summary>
    public static readonly DependencyProperty AutoSizeProperty = DependencyProperty.Register(nameof(AutoSize), typeof(bool), typeof(ExtendedNetsGraphLayoutControl), new UIPropertyMetadata(false));

    public bool AutoSize
    {
        get => (bool)GetValue(AutoSizeProperty);
        set => SetValue(AutoSizeProperty, value);
    }


    #endregion


    #region EdgeColor


    public static readonly DependencyProperty EdgeColorProperty = DependencyProperty.Register(nameof(EdgeColor), typeof(Color), typeof(ExtendedNetsGraphLayoutControl), new UIPropertyMetadata(Colors.DarkGray, OnEdgeColorChanged));

    public Color EdgeColor
    {
        get => (Color)GetValue(EdgeColorProperty);
        set => SetValue(EdgeColorProperty, value);
    }


    /// <summary>
    /// Recolors the current graph's edges and redraws. Without a viewer the colors still land on
    /// the graph, and SetGraph reapplies EdgeColor anyway.
    /// </summary>
    private static void OnEdgeColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is not ExtendedNetsGraphLayoutControl control)
        {
            return;
        }

        SetEdgesColor(control, (Color)e.NewValue);


        control.graphViewer?.Invalidate();
    }


    /// <summary>
    /// Overwrites each edge's color attribute, replacing any per-edge color; it does nothing while
    /// Graph is null.
    /// </summary>
    private static void SetEdgesColor(ExtendedNetsGraphLayoutControl control, Color color)
    {
        if (control.Graph == null)
        {
            return;
        }

        foreach (var edge in control.Graph.Edges)
        {
            edge.Attr.Color = Common.MsaglColorFromMediaColor(color);
        }
    }


    #endregion


    #region NodeDataTemplate


    public static readonly DependencyProperty NodeDataTemplateProperty = DependencyProperty.Register(nameof(NodeDataTemplate), typeof(DataTemplate), typeof(ExtendedNetsGraphLayoutControl), new UIPropertyMetadata(null, NodeDataTemplateChanged));

    public DataTemplate NodeDataTemplate
    {
        get => (DataTemplate)GetValue(NodeDataTemplateProperty);
        set => SetValue(NodeDataTemplateProperty, value);
    }


    /// <summary>
    /// Skips when no viewer exists yet, because SetGraph copies NodeDataTemplate into the viewer
    /// whenever a graph is set.
    /// </summary>
    private static void NodeDataTemplateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if ((sender as ExtendedNetsGraphLayoutControl)?.graphViewer == null)
        {
            return;
        }

        var layoutControl = (ExtendedNetsGraphLayoutControl)sender;
        layoutControl.graphViewer.NodeDataTemplate = layoutControl.NodeDataTemplate;
        layoutControl.graphViewer.Invalidate();
    }


    #endregion


    #region Properties


    public static readonly DependencyProperty RootNodeDataTemplateProperty = DependencyProperty.Register(nameof(RootNodeDataTemplate), typeof(DataTemplate), typeof(ExtendedNetsGraphLayoutControl), new UIPropertyMetadata(null, RootNodeDataTemplateChanged));

    public DataTemplate RootNodeDataTemplate
    {
        get => (DataTemplate)GetValue(RootNodeDataTemplateProperty);
        set => SetValue(RootNodeDataTemplateProperty, value);
    }


    /// <summary>
    /// Same pattern as NodeDataTemplateChanged, applied to RootNodeDataTemplate.
    /// </summary>
    private static void RootNodeDataTemplateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if ((sender as ExtendedNetsGraphLayoutControl)?.graphViewer == null)
        {
            return;
        }

        var layoutControl = (ExtendedNetsGraphLayoutControl)sender;
        layoutControl.graphViewer.RootNodeDataTemplate = layoutControl.RootNodeDataTemplate;
        layoutControl.graphViewer.Invalidate();
    }


    #endregion


    #region Graph


    /// <summary>
    /// Every change, including a change to null, runs SetGraph.
    /// </summary>
    public static readonly DependencyProperty GraphProperty = DependencyProperty.Register(nameof(Graph), typeof(Graph), typeof(ExtendedNetsGraphLayoutControl), new PropertyMetadata(null, (dependencyObject, e) => ((ExtendedNetsGraphLayoutControl)dependencyObject)?.SetGraph()));

    public Graph Graph
    {
        get => (Graph)GetValue(GraphProperty);
        set => SetValue(GraphProperty, value);
    }


    /// <summary>
    /// Layout settings and edge colors are applied to Graph, and both templates are set on the
    /// viewer, before the graph itself is assigned as the last step.
    /// </summary>
    private void SetGraph()
    {
        if (Graph == null)
        {
            // The next non-null Graph builds a fresh viewer bound to the now-empty RootGrid.
            graphViewer = null;
            RootGrid.Children.Clear();
            return;
        }

        if (graphViewer == null)
        {
            // Layout runs synchronously, and AutoSize is copied only at this point.
            graphViewer = new GraphViewer
            {
                AsyncLayout = false,
                AutoSize = AutoSize
            };

            graphViewer.BindToPanel(RootGrid);

            // A graph change alters the bounding box that MeasureOverride reads, so a new measure
            // pass is requested.
            graphViewer.GraphChanged += GraphViewerOnGraphChanged;

            graphViewer.GraphRendered += (sender, args) => GraphRendered?.Invoke(sender, args);
        }

        SetGraphSettings();

        SetEdgesColor(this, EdgeColor);
        graphViewer.NodeDataTemplate = NodeDataTemplate;
        graphViewer.RootNodeDataTemplate = RootNodeDataTemplate;

        graphViewer.Graph = Graph;
    }


    private void GraphViewerOnGraphChanged(object sender, EventArgs e)
    {
        InvalidateMeasure();
    }


    #endregion


    #region HorizontalBalancingDirection


    public static readonly DependencyProperty HorizontalBalancingDirectionProperty = DependencyProperty.Register(nameof(HorizontalBalancingDirection), typeof(HorizontalBalancingDirection), typeof(ExtendedNetsGraphLayoutControl), new PropertyMetadata(default(HorizontalBalancingDirection)));

    public HorizontalBalancingDirection HorizontalBalancingDirection
    {
        get => (HorizontalBalancingDirection)GetValue(HorizontalBalancingDirectionProperty);
        set => SetValue(HorizontalBalancingDirectionProperty, value);
    }


    #endregion


    /// <summary>
    /// Requires a non-null Graph. Node minimums and top-to-bottom layering apply whatever the
    /// layout algorithm; the routing settings below apply only when the graph carries
    /// SugiyamaLayoutSettings.
    /// </summary>
    private void SetGraphSettings()
    {
        var sugiyamaLayoutSettings = Graph.LayoutAlgorithmSettings as SugiyamaLayoutSettings;

        Graph.Attr.MinNodeHeight = 63;
        Graph.Attr.MinNodeWidth = 220;
        Graph.Attr.LayerDirection = LayerDirection.TB;


        if (sugiyamaLayoutSettings == null)
        {
            return;
        }

        sugiyamaLayoutSettings.EdgeRoutingSettings.EdgeRoutingMode = EdgeRoutingMode.Rectilinear;
        sugiyamaLayoutSettings.EdgeRoutingSettings.CornerRadius = 0;
        sugiyamaLayoutSettings.EdgeRoutingSettings.UseSeparatePorts = false;
        sugiyamaLayoutSettings.EdgeRoutingSettings.CenterPortMode = CenterPortMode.Bundled;
        // Read on each SetGraph; changing the property alone does not lay out the current graph
        // again.
        sugiyamaLayoutSettings.EdgeRoutingSettings.HorizontalBalancingDirection = HorizontalBalancingDirection;
        sugiyamaLayoutSettings.EdgeRoutingSettings.ResolveHorizontalOverlaps = false;
        sugiyamaLayoutSettings.EdgeRoutingSettings.ForceUseGansnerNorth = true;
        sugiyamaLayoutSettings.LayerSeparation = 0;
        sugiyamaLayoutSettings.ImproveLayout = false;
    }


    /// <summary>
    /// Adds a 35-unit margin to the bounding box and clamps the result to the available space, e.g.
    /// a 400 x 300 box with 600 x 200 available gives 435 x 200. With no graph, the control asks
    /// for MinWidth and MinHeight.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
        if (Graph == null)
        {
            return new Size(MinWidth, MinHeight);
        }


        double width = Math.Min(Graph.BoundingBox.Width + 35, availableSize.Width);

        double height = Math.Min(Graph.BoundingBox.Height + 35, availableSize.Height);


        return new Size(width, height);
    }
}
