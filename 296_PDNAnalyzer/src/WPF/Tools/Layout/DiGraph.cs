using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// A directed graph implementation using an adjacency list and in-degree tracking.
    /// </summary>
    /// <typeparam name="T">The type of node data stored in the graph.</typeparam>
    class DiGraph<T>
    {
        /// <summary>
        /// Adjacency list mapping each node to its list of outgoing neighbors.
        /// </summary>
        private Dictionary<T, List<T>> adjList;

        /// <summary>
        /// Tracks the in-degree (number of incoming edges) for each node.
        /// </summary>
        private Dictionary<T, int> indegrees;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiGraph{T}"/> class with the specified nodes.
        /// Initializes empty adjacency lists and zero in-degrees for each node.
        /// </summary>
        /// <param name="dataList">The collection of nodes to include in the graph.</param>
        public DiGraph(IEnumerable<T> dataList)
        {
            this.adjList = new Dictionary<T, List<T>>();
            this.indegrees = new Dictionary<T, int>();
            // Node values must be distinct, because a duplicate makes Dictionary.Add throw.
            foreach (T data in dataList)
            {
                this.indegrees.Add(data, 0);
                this.adjList.Add(data, new List<T>());
            }
        }

        /// <summary>
        /// Adds a directed edge from <paramref name="node1"/> to <paramref name="node2"/>
        /// and increments the in-degree of <paramref name="node2"/>.
        /// </summary>
        /// <param name="node1">The source node.</param>
        /// <param name="node2">The destination node.</param>
        public void AddEdge(T node1, T node2)
        {
            // Both nodes must already be in the graph. Adding the same edge twice stores it twice
            // and counts it twice in the in-degree.
            this.adjList[node1].Add(node2);
            this.indegrees[node2] += 1;
        }

        /// <summary>
        /// Returns the list of nodes reachable directly from the specified node.
        /// </summary>
        /// <param name="node">The node whose adjacent nodes are requested.</param>
        /// <returns>The list of adjacent nodes.</returns>
        public List<T> GetAdjacents(T node)
        {
            // The internal list is returned, so adding to it bypasses the in-degree count.
            return this.adjList[node];
        }

        /// <summary>
        /// Gets all nodes currently in the graph.
        /// </summary>
        /// <returns>An enumerable containing all nodes.</returns>
        public IEnumerable<T> GetNodes()
        {
            // Returns a copy, so the caller can iterate it while the graph changes.
            return this.adjList.Keys.ToList<T>();
        }

        /// <summary>
        /// Gets the in-degree (number of incoming edges) for the specified node.
        /// </summary>
        /// <param name="node">The node whose in-degree is requested.</param>
        /// <returns>The in-degree of the node.</returns>
        public int InDegree(T node)
        {
            return this.indegrees[node];
        }

        /// <summary>
        /// Gets the out-degree (number of outgoing edges) for the specified node.
        /// </summary>
        /// <param name="node">The node whose out-degree is requested.</param>
        /// <returns>The out-degree of the node.</returns>
        public int OutDegree(T node)
        {
            return this.GetAdjacents(node).Count;
        }

    }
}
