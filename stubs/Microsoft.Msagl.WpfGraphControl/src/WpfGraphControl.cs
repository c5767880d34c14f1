// Stand-in for the modified MSAGL WPF graph control (Microsoft.Msagl.WpfGraphControl), which no registry
// serves: the net graph part 270 builds (nodes with their data, net edges with their connection data)
// and the layout control that shows it; the graph is laid out by the served layout core, the drawing is
// WPF's, which does not run under Mono.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AutomaticGraphLayout.Drawing;
using AutomaticGraphLayout.Drawing.LayoutEditing;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.WpfGraphControl.ViewModels;

namespace Microsoft.Msagl.WpfGraphControl
{
    public class AutomaticGraphLayoutControl : ScrollViewer
    {
        private NetGraph graph;

        public bool AutoSize { get; set; }
        public System.Windows.Media.Color EdgeColor { get; set; }
        public System.Windows.Media.Color OkColor { get; set; }
        public System.Windows.Media.Color FailedColor { get; set; }
        public System.Windows.Media.Color WarningColor { get; set; }
        public System.Windows.Media.Color HighlightEdgeColor { get; set; }
        public System.Windows.Media.Color HighlightNetworkColor { get; set; }
        public DataTemplate NodeDataTemplate { get; set; }
        public bool AllowUsersSelection { get; set; }
        public string[] SelectedNetworkNodeNames { get; set; }
        public SolidColorBrush LabelColor { get; set; }

        public event EventHandler GraphRendered;

        /// <summary>Setting a graph lays it out and tells it was rendered.</summary>
        public NetGraph Graph
        {
            get => graph;
            set
            {
                graph = value;
                if (graph != null)
                    GraphViewer.LayOut(graph);
                GraphRendered?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace Microsoft.Msagl.WpfGraphControl.ViewModels
{
    public enum NetInputConnectionState
    {
        Neutral,
        Ok,
        Warning,
        Error,
    }

    public class NetNodeData : INodeData
    {
        public string Name { get; set; }
        public string Link { get; set; }
        public string InputV { get; set; }
        public int InputState { get; set; }
        public Action Action { get; set; }
        public bool IsVirtual { get; set; }
    }

    public class NetConnectionData : IEdgeData
    {
        public string InputV { get; set; }
        public string OutputV { get; set; }
        public string Tag { get; set; }
        public object[] EdgeSymbols { get; set; }
        public int State { get; set; }
    }

    /// <summary>A power delivery graph: sources, series parts and loads as nodes, net connections as edges.</summary>
    public class NetGraph : Graph
    {
        /// <summary>The node of the data's name, carrying the data (a virtual node marks a net's joint).</summary>
        public Node AddNode(NetNodeData nodeData, bool isVirtual = false)
        {
            nodeData.IsVirtual = isVirtual;
            var node = AddNode(nodeData.Name);
            node.NodeData = nodeData;
            return node;
        }

        /// <summary>An edge between two nodes (added when missing); none from a node to itself.</summary>
        public Edge AddNetEdge(string source, string target, NetConnectionData connectionData)
        {
            if (string.Equals(source, target, StringComparison.InvariantCulture))
                return null;
            var edge = new Edge(source, null, target) { EdgeData = connectionData };
            edge.Attr.ArrowheadAtSource = ArrowStyle.None;
            edge.Attr.ArrowheadAtTarget = ArrowStyle.None;
            edge.SourceNode = AddNode(source);
            edge.TargetNode = AddNode(target);
            AddPrecalculatedEdge(edge);
            return edge;
        }

        public static NetConnectionData CreateConnectionData(string inputV, string outputV, string tag, object[] edgeSymbols, NetInputConnectionState state) =>
            new NetConnectionData { InputV = inputV, OutputV = outputV, Tag = tag, EdgeSymbols = edgeSymbols, State = (int)state };
    }
}

namespace MinWpfApp
{
    public static class WaitHandleExtensions
    {
        /// <summary>A task that completes when the handle is signalled.</summary>
        public static Task AsTask(this WaitHandle handle)
        {
            var completion = new TaskCompletionSource<bool>();
            ThreadPool.RegisterWaitForSingleObject(handle, (state, timedOut) => completion.TrySetResult(true), null, Timeout.Infinite, true);
            return completion.Task;
        }
    }
}
