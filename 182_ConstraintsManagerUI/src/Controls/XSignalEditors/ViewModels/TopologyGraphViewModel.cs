using System;
using System.Linq;
using System.Windows.Media;

using Microsoft.Msagl;
using Microsoft.Msagl.Core;
using Microsoft.Msagl.Core.Geometry; 
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Drawing;

using Melnotro.Dxp.Interfaces;
using ConstraintsManager.UI.Controls.XSignalEditors.Infrastructure;
using AutomaticGraphLayout.Drawing.LayoutEditing;
using Node = Microsoft.Msagl.Drawing.Node;
using ConstraintsManager.RT_SchConstraintsManager;

namespace ConstraintsManager.UI.Controls.XSignalEditors.ViewModels
{
    public class TopologyGraphViewModel : Microsoft.Msagl.Drawing.Graph
    {
        #region Public API

        public double ConnectionPortMargin { get; set; } = 20;
        public double EdgeSymbolMargin { get; set; } = 10;
        public double EdgeWidth { get; set; } = 1;
        public double HighlightedEdgeWidth { get; set; } = 2;

        public int MaxNodesCount { get; set; }

        public Action<Microsoft.Msagl.Drawing.Node> AddNodeCallback { get; set; }

        public Action<Microsoft.Msagl.Drawing.Node> RemoveNodeCallback { get; set; }

        public Action<Microsoft.Msagl.Drawing.Node> SetNodeRoleCallback { get; set; }

        /// <summary>
        /// Добавляет новую связь между узлами графа
        /// </summary>
        /// <param name="source">Идентификатор исходного узла</param>
        /// <param name="target">Идентификатор целевого узла</param>
        /// <param name="edgeData">Подсказка с дополнительными данными о связи</param>
        public Edge AddTopologyEdge(string source, string target, IEdgeData edgeData = null)
        {
            // Ordinal-style comparison under invariant culture; an edge from a node to itself
            // yields null and adds nothing.
            if (String.Compare(source, target, StringComparison.InvariantCulture) == 0)
                return null; // Self loops are not supported

            // AddNode returns the existing node for an id or creates one, so linking unknown ids
            // adds bare nodes without grid placement or AddNodeCallback.
            var edge = new Edge(source, null, target)
            {
                SourceNode = AddNode(source),
                TargetNode = AddNode(target),
                EdgeData = edgeData,

                InputPortWidth = ConnectionPortMargin, // Отступ от начала соединяемого узла

                Attr =
                  {
                    ArrowheadAtSource = ArrowStyle.None,
                    ArrowheadAtTarget = ArrowStyle.None,

                    LineWidth = EdgeWidth,
                    HighlightedLineWidth = HighlightedEdgeWidth
                  }
            };

            SetEdgeSymbols(edge);

            // Symbol sizes must be set before the edge is added, since the edge is registered with
            // its precalculated attributes.
            AddPrecalculatedEdge(edge);

            return edge;
        }


        private void SetEdgeSymbols(Edge edge)
        {
            // Edges with no data or an empty symbol list keep the default symbol sizes and count.
            if (edge.EdgeData?.EdgeSymbols == null || !edge.EdgeData.EdgeSymbols.Any())
                return;

            // Only Path symbols are measured, but the count below uses every symbol, so the size
            // arrays can be shorter than EdgeSymbolsCount.
            var symbols = edge.EdgeData?.EdgeSymbols.OfType<System.Windows.Shapes.Path>().ToArray();
            var boundaries = symbols.Select(p => p.Data.GetFlattenedPathGeometry().Bounds).ToArray();

            edge.EdgeSymbolHeight = boundaries.Select(b => b.Height).ToArray();
            edge.EdgeSymbolWidth = boundaries.Select(b => b.Width).ToArray();
            edge.EdgeSymbolMargin = EdgeSymbolMargin;

            edge.EdgeSymbolsCount = edge.EdgeData.EdgeSymbols.Length;
        }


        public override void CreateGeometryGraph()
        {
            // Runs after the base builds geometry, so every node gets the circle regardless of its
            // drawing shape.
            base.CreateGeometryGraph();

            // Convert nodes shape to circle
            foreach (Microsoft.Msagl.Core.Layout.Node node in GeometryGraph.Nodes)
                node.BoundaryCurve = GetNodeBoundaryCurve();
        }

        private ICurve GetNodeBoundaryCurve()
        {
            // Set canvas center to 0,0 as a center for nodes. Later they'll be relocated using Transform
            // Default node radius is 8, same as in Circle node shape
            return CurveFactory.CreateCircle(8, new Point(0, 0));
        }

        /// <summary>
        /// Добавляет новый узел в граф
        /// </summary>
        /// <param name="nodeData">Подсказка с дополнительными данными об узлы</param>
        /// <param name="isVirtual">Признак того, что узол является виртуальным</param>
        public Microsoft.Msagl.Drawing.Node AddTopologyNode(ITopologyNodeData nodeData, bool isVirtual = false)
        {
            // Ensure this node has proper placeholders in the grid
            if (nodeData.GridColumnIndex == -1)
                nodeData.GridColumnIndex = FindBestGridColumnIndex();

            if (nodeData.GridRowIndex == -1)
                nodeData.GridRowIndex = FindBestGridRowIndex(nodeData.GridColumnIndex);

            Microsoft.Msagl.Drawing.Node node = AddNode(nodeData.Name);
            // The cast throws if the data does not also implement INodeData.
            node.NodeData = (INodeData)nodeData;
            node.IsVirtual = isVirtual;

            // Fires after the node has its data and virtual flag, so the handler sees a complete
            // node.
            AddNodeCallback?.Invoke(node);

            return node;
        }

        /// <summary>
        /// Returns the first column index below MaxNodesCount that no node uses; when all are
        /// taken, the last column is shared.
        /// </summary>
        private int FindBestGridColumnIndex()
        {
            for (int index = 0; index < MaxNodesCount; ++index)
            {
                // Nodes whose data is not topology data yield null here, so they never occupy a
                // column.
                if (Nodes.All(node => (node.NodeData as ITopologyNodeData)?.GridColumnIndex != index))
                    return index;
            }

            // With MaxNodesCount of zero this returns -1.
            return MaxNodesCount - 1;
        }

        /// <summary>
        /// Picks the free row nearest the middle, trying above before below at each distance; if
        /// the column is full, the last row is reused.
        /// </summary>
        private int FindBestGridRowIndex(int gridColumnIndex)
        {
            // We try to fill in firstly the place closest to the middle (i.e., take place among free ones)
            int middleGridRowIndex = (MaxNodesCount - 1) / 2;

            if (Nodes.Where(node => (node.NodeData as ITopologyNodeData)?.GridColumnIndex == gridColumnIndex).
              All(node => (node.NodeData as ITopologyNodeData)?.GridRowIndex != middleGridRowIndex))
            {
                return middleGridRowIndex;
            }

            // Among free ones we need to take a place closest to the middle row and return it, if there is some free space
            for (int gap = 0; ; ++gap)
            {
                // Stays true only when neither probe is in range, which is what ends the search.
                bool placesSearchFinished = true; // Значение false только, если есть свободное место и не нужно производить дальнейший поиск

                int prevGridRowIndex = middleGridRowIndex - gap;
                if (prevGridRowIndex >= 0)
                {
                    placesSearchFinished = false;

                    if (Nodes.Where(node => (node.NodeData as ITopologyNodeData)?.GridColumnIndex == gridColumnIndex).
                      All(node => (node.NodeData as ITopologyNodeData)?.GridRowIndex != prevGridRowIndex))
                    {
                        return prevGridRowIndex;
                    }
                }
  
                int nextGridRowIndex = middleGridRowIndex + gap;
                if (nextGridRowIndex < MaxNodesCount)
                {
                    placesSearchFinished = false;

                    if (Nodes.Where(node => (node.NodeData as ITopologyNodeData)?.GridColumnIndex == gridColumnIndex).
                      All(node => (node.NodeData as ITopologyNodeData)?.GridRowIndex != nextGridRowIndex))
                    {
                        return nextGridRowIndex;
                    }
                }

                if (placesSearchFinished)
                    break;
            }

            return MaxNodesCount - 1;
        }

        public bool RemoveTopologyNode(string nodeId)
        {
            // The node is left in the graph; removal is left entirely to RemoveNodeCallback, and
            // true only means the id was found.
            Microsoft.Msagl.Drawing.Node node = NodeMap[nodeId] as Microsoft.Msagl.Drawing.Node;
            if (node != null)
            {
                RemoveNodeCallback?.Invoke(node);

                return true;
            }

            return false;
        }

        public void SetTopologyNodeRole(string nodeId, TConstraintFromToRole newRole)
        {
            Microsoft.Msagl.Drawing.Node node = NodeMap[nodeId] as Microsoft.Msagl.Drawing.Node;
            if (node != null)
            {
                ITopologyNodeData nodeData = node.NodeData as ITopologyNodeData;
                if (nodeData != null)
                {
                    // The callback is raised only when the role was actually stored on topology
                    // node data.
                    nodeData.Role = newRole;

                    SetNodeRoleCallback?.Invoke(node);
                }
            }
        }

        #endregion
    }
}
