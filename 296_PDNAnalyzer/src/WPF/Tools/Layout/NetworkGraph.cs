/*
 * Lays out a power network as a directed graph in which each net node is joined to the next by an
 * edge that carries an element's drawing node. NetworkDrawingkGraph keeps, for each node, a list
 * of its outgoing edges and a count of its incoming edges. NetworkGraphHelper measures or
 * transforms the bounding boxes of all nodes and edges in place. NetworkGraphTrailFinder walks the
 * graph once, when it is constructed, to build chains of nodes linked by series elements. It then
 * sorts those chains by whether their first node is a power net.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// A directed edge from InNet to OutNet, whose Data is the element drawn between the two nets.
    /// </summary>
    class NetEdge
    {
        public NetDrawingNode InNet { get; private set; }
        public NetDrawingNode OutNet { get; private set; }

        public ElementDrawingNode Data { get; private set; }

        public NetEdge(NetDrawingNode inNet, NetDrawingNode outNet, ElementDrawingNode data)
        {
            InNet = inNet;
            OutNet = outNet;
            Data = data;
        }
    }

    class NetworkDrawingkGraph
    {
        /// <summary>
        /// Every node has an entry, including nodes that only appear as edge targets, because
        /// AddEdge registers both ends. GetNodes relies on this to list all nodes.
        /// </summary>
        private Dictionary<NetDrawingNode, List<NetEdge>> adjList;
        /// <summary>
        /// Only AddEdge increments these counts, so a node added on its own keeps an in-degree of
        /// 0.
        /// </summary>
        private Dictionary<NetDrawingNode, int> indegrees;

        public NetworkDrawingkGraph()
        {
            this.adjList = new Dictionary<NetDrawingNode, List<NetEdge>>();
            this.indegrees = new Dictionary<NetDrawingNode, int>();
        }

        /// <summary>
        /// Calling this again for a known node leaves its edges and in-degree unchanged.
        /// </summary>
        public void AddNode(NetDrawingNode node)
        {
            if (!adjList.ContainsKey(node))
            {
                adjList[node] = new List<NetEdge>();
            }

            if (!indegrees.ContainsKey(node))
            {
                indegrees[node] = 0;
            }
        }

        /// <summary>
        /// Duplicate edges are all kept. For example, adding A to B twice gives OutDegree(A) = 2
        /// and InDegree(B) = 2.
        /// </summary>
        public void AddEdge(NetEdge edge)
        {
            AddNode(edge.InNet);
            AddNode(edge.OutNet);

            adjList[edge.InNet].Add(edge);
            indegrees[edge.OutNet] += 1;
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a node that was never added.
        /// </summary>
        public int InDegree(NetDrawingNode node)
        {
            return indegrees[node];
        }

        public int OutDegree(NetDrawingNode node)
        {
            return GetOutAdjacentEdges(node).Count();
        }

        public IEnumerable<NetDrawingNode> GetNodes()
        {
            // Returns a copied list, so callers can add nodes while they enumerate it.
            return adjList.Keys.ToList();
        }

        public IEnumerable<NetEdge> GetEdges()
        {
            return adjList.Values.SelectMany(x => x);
        }

        public IEnumerable<NetEdge> GetOutAdjacentEdges(NetDrawingNode node)
        {
            return adjList[node];
        }

        /// <summary>
        /// Scans every edge in the graph, so each call costs time in proportion to the total edge
        /// count.
        /// </summary>
        public IEnumerable<NetEdge> GetInAdjacentEdges(NetDrawingNode node)
        {
            return adjList.Values.SelectMany(x => x).Where(x => x.OutNet == node);
        }

        public IEnumerable<NetDrawingNode> GetOutAdjacentNodes(NetDrawingNode node)
        {
            return adjList[node].Select(x => x.OutNet);
        }

        public IEnumerable<NetDrawingNode> GetInAdjacentNodes(NetDrawingNode node)
        {
            return adjList.Values.SelectMany(x => x).Where(x => x.OutNet == node).Select(x => x.InNet);
        }
    }

    class NetworkGraphHelper
    {
        public static Rect GetBound(NetworkDrawingkGraph graph)
        {
            // Union with Rect.Empty yields the other rectangle, so an empty graph returns
            // Rect.Empty.
            Rect result = Rect.Empty;

            foreach (var node in graph.GetNodes())
            {
                result = Rect.Union(result, node.BoundingBox);
                // Each edge is visited only under its source node, so its box is merged once.
                foreach (var edge in graph.GetOutAdjacentEdges(node))
                {
                    result = Rect.Union(result, edge.Data.BoundingBox);
                }
            }

            return result;
        }

        /// <summary>
        /// Changes the boxes in place. Nodes come from dictionary keys and each edge from one list,
        /// so each is transformed once.
        /// </summary>
        public static void Trasform(NetworkDrawingkGraph graph, Transform transform)
        {
            foreach (var node in graph.GetNodes())
            {
                node.BoundingBox = transform.TransformBounds(node.BoundingBox);
            }

            foreach (var edge in graph.GetEdges())
            {
                edge.Data.BoundingBox = transform.TransformBounds(edge.Data.BoundingBox);
            }
        }
    }

    class NetDrawingTrail : List<NetDrawingNode>
    {
        public Rect GetBound()
        {
            if (Count > 0)
            {
                Rect result = this[0].BoundingBox;

                for (int i = 1; i < Count; i++)
                {
                    result = Rect.Union(result, this[i].BoundingBox);
                }

                return result;
            }

            // An empty trail gives a zero rectangle at the origin, not Rect.Empty as the graph
            // bound does.
            return new Rect();
        }

        public void TransformBounds(Transform transform)
        {
            foreach (var node in this)
            {
                node.BoundingBox = transform.TransformBounds(node.BoundingBox);
            }
        }
    }

    class NetworkGraphTrailFinder
    {
        private List<NetDrawingTrail> trails;

        public NetworkGraphTrailFinder(NetworkDrawingkGraph graph)
        {
            trails = new List<NetDrawingTrail>();
            FindTrials(graph);
        }

        /// <summary>
        /// Follows the first outgoing edge whose element is a SeriesElementViewModel until a node
        /// has none. Any other series branches are left out of this trail.
        /// </summary>
        private NetDrawingTrail BuildTrailPathFrom(NetworkDrawingkGraph graph, NetDrawingNode startNode)
        {
            NetDrawingTrail result = new NetDrawingTrail();

            NetDrawingNode currentNode = startNode;
            while (currentNode is not null)
            {
                result.Add(currentNode);

                var seriesEdges = graph.GetOutAdjacentEdges(currentNode).Where(x => x.Data.Data is SeriesElementViewModel);
                if (seriesEdges.Count() > 0)
                    currentNode = seriesEdges.First().OutNet;
                else
                    currentNode = null;
            }

            return result;
        }


        private void FindTrials(NetworkDrawingkGraph graph)
        {
            List<NetDrawingNode> startingNodeList = new List<NetDrawingNode>();

            foreach (var node in graph.GetNodes())
            {
                // A node starts a trail when none of its incoming edges has a SeriesElementModel,
                // so a node with no edges becomes a one-node trail.
                var incomingSeriesEdges = graph.GetInAdjacentEdges(node).Where(x => x.Data.Data.Model is SeriesElementModel);
                if (incomingSeriesEdges.Count() == 0)
                {
                    startingNodeList.Add(node);
                }
            }

            foreach (var node in startingNodeList)
                trails.Add(BuildTrailPathFrom(graph, node));
        }

        public IEnumerable<NetDrawingTrail> GetPowerTrails()
        {
            // A trail's kind is decided by its first node alone.
            return trails.Where(x => x.Count > 0 && x[0].Data.IsPowerNet);
        }

        public IEnumerable<NetDrawingTrail> GetGndTrails()
        {
            return trails.Where(x => x.Count > 0 && !x[0].Data.IsPowerNet);
        }

        public NetDrawingTrail FindNetDrawingTrail(NetDrawingNode netDrawingNode)
        {
            // Returns null when no trail holds the node. If series chains merge, a node can lie in
            // several trails, and the one built first is returned.
            return trails.FirstOrDefault(x => x.Contains(netDrawingNode));
        }
    }
}
