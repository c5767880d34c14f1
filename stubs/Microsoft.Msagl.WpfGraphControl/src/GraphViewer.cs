// Stand-in for the modified MSAGL WPF graph viewer and the routing settings its layout core adds, which
// no registry serves: a graph handed to the viewer is laid out by the served layout core
// (AutomaticGraphLayout's layered layout); drawing it is left to WPF, which does not run under Mono.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Msagl.Core.Routing;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.Layout.Layered;

namespace AutomaticGraphLayout.Drawing
{
    public static class Common
    {
        public static Microsoft.Msagl.Drawing.DrawingColor MsaglColorFromMediaColor(System.Windows.Media.Color color) =>
            new Microsoft.Msagl.Drawing.DrawingColor(color.A, color.R, color.G, color.B);
    }

    public class GraphViewer
    {
        private Graph graph;

        public bool AsyncLayout { get; set; }
        public bool AutoSize { get; set; }
        public DataTemplate NodeDataTemplate { get; set; }
        public DataTemplate RootNodeDataTemplate { get; set; }
        public Panel GraphCanvas { get; private set; }

        public event EventHandler GraphChanged;
        public event EventHandler GraphRendered;

        /// <summary>The panel the graph is drawn in.</summary>
        public void BindToPanel(Panel panel)
        {
            GraphCanvas = panel;
        }

        /// <summary>Setting a graph lays it out, then tells it changed and was rendered.</summary>
        public Graph Graph
        {
            get => graph;
            set
            {
                graph = value;
                if (graph != null)
                    LayOut(graph);
                GraphChanged?.Invoke(this, EventArgs.Empty);
                GraphRendered?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Invalidate()
        {
            GraphCanvas?.InvalidateVisual();
        }

        internal static void LayOut(Graph graph)
        {
            graph.CreateGeometryGraph();
            if (!graph.GeometryGraph.Nodes.Any())
                return;
            var settings = graph.LayoutAlgorithmSettings as SugiyamaLayoutSettings ?? new SugiyamaLayoutSettings();
            new LayeredLayout(graph.GeometryGraph, settings).Run();
        }
    }
}

namespace AutomaticGraphLayout.Core.Routing
{
    public enum CenterPortMode
    {
        None,
        Bundled,
    }

    public enum HorizontalBalancingDirection
    {
        None,
    }

    /// <summary>
    /// The routing and layered-layout settings the modified layout core has and the served core lacks:
    /// kept beside each settings object (the served core's router does not read them).
    /// </summary>
    public static class ModifiedLayoutSettings
    {
        private class Values
        {
            public bool UseSeparatePorts;
            public CenterPortMode CenterPortMode;
            public HorizontalBalancingDirection HorizontalBalancingDirection;
            public bool ResolveHorizontalOverlaps;
            public bool ForceUseGansnerNorth;
            public bool ImproveLayout;
        }

        private static readonly ConditionalWeakTable<object, Values> values = new ConditionalWeakTable<object, Values>();

        private static Values Of(object settings) => values.GetValue(settings, _ => new Values());

        extension(EdgeRoutingSettings settings)
        {
            public bool UseSeparatePorts { get => Of(settings).UseSeparatePorts; set => Of(settings).UseSeparatePorts = value; }
            public CenterPortMode CenterPortMode { get => Of(settings).CenterPortMode; set => Of(settings).CenterPortMode = value; }
            public HorizontalBalancingDirection HorizontalBalancingDirection { get => Of(settings).HorizontalBalancingDirection; set => Of(settings).HorizontalBalancingDirection = value; }
            public bool ResolveHorizontalOverlaps { get => Of(settings).ResolveHorizontalOverlaps; set => Of(settings).ResolveHorizontalOverlaps = value; }
            public bool ForceUseGansnerNorth { get => Of(settings).ForceUseGansnerNorth; set => Of(settings).ForceUseGansnerNorth = value; }
        }

        extension(SugiyamaLayoutSettings settings)
        {
            public bool ImproveLayout { get => Of(settings).ImproveLayout; set => Of(settings).ImproveLayout = value; }
        }
    }
}
