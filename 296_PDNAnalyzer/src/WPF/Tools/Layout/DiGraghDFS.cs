using System.Collections.Generic;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// Performs a depth-first search traversal from a given source node and tracks reachability and paths to target nodes.
    /// </summary>
    /// <typeparam name="T">The type of node data stored in the graph.</typeparam>
    class DiGraghDFS<T>
    {
        /// <summary>
        /// Tracks which nodes have been visited during DFS traversal.
        /// </summary>
        private Dictionary<T, bool> marked;

        /// <summary>
        /// Stores predecessors used to reconstruct paths from the source to target nodes.
        /// </summary>
        private Dictionary<T, T> edgeTo;

        /// <summary>
        /// The source node where DFS traversal starts.
        /// </summary>
        private T source;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiGraghDFS{T}"/> class and starts DFS from the specified source node.
        /// </summary>
        /// <param name="graph">The graph to traverse.</param>
        /// <param name="source">The starting node for DFS.</param>
        public DiGraghDFS(DiGraph<T> graph, T source)
        {
            this.marked = new Dictionary<T, bool>();
            this.edgeTo = new Dictionary<T, T>();
            this.source = source;
            // All reachability is computed here at construction, so later changes to the graph are
            // not seen.
            this.DFS(graph, this.source);
        }

        /// <summary>
        /// Performs a depth-first search from the specified node, marking visited nodes and recording predecessors for path reconstruction.
        /// </summary>
        /// <param name="graph">The graph being traversed.</param>
        /// <param name="node">The current node to visit.</param>
        private void DFS(DiGraph<T> graph, T node)
        {
            // Only true is ever stored, so presence in marked alone means the node was reached.
            if (!this.marked.ContainsKey(node))
                this.marked.Add(node, true);

            foreach (T adj in graph.GetAdjacents(node))
                if (!this.marked.ContainsKey(adj))
                {
                    // Recursion goes as deep as the longest path explored.
                    this.DFS(graph, adj);
                    // Each node gets its predecessor once, from the node that first reached it.
                    // Paths therefore follow the search tree and need not be the shortest.
                    if (!this.edgeTo.ContainsKey(adj))
                        this.edgeTo.Add(adj, node);
                }
        }

        /// <summary>
        /// Determines whether the specified target node is reachable from the source via DFS traversal.
        /// </summary>
        /// <param name="target">The target node to check.</param>
        /// <returns><c>true</c> if the target has been marked during DFS; otherwise, <c>false</c>.</returns>
        public bool HasPathTo(T target)
        {
            return this.marked.ContainsKey(target) && this.marked[target];
        }

        /// <summary>
        /// Returns the list of nodes forming a path from the source to the specified target, in order from source to target.
        /// Returns <c>null</c> if the target is not reachable.
        /// </summary>
        /// <param name="target">The target node to which the path is requested.</param>
        /// <returns>The ordered list of nodes from source to target, or <c>null</c> if unreachable.</returns>
        public List<T> PathTo(T target)
        {
            if (!this.HasPathTo(target)) return null;

            Stack<T> path = new Stack<T>();
            // Walks predecessors back to the source, which has none. For example, edges S->A->B
            // give pushes B, A, then S, and the list S, A, B.
            for (var cur = target; this.edgeTo.ContainsKey(cur); cur = this.edgeTo[cur])
                path.Push(cur);
            // When the target is the source, the loop pushes nothing and the path is just the
            // source.
            path.Push(this.source);

            return new List<T>(path);
        }
    }
}
