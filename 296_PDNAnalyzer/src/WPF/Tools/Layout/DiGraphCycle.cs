using System.Collections.Generic;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// Detects cycles in a directed graph using depth-first search and provides access to a found cycle, if any.
    /// </summary>
    /// <typeparam name="T">The type of node data stored in the graph.</typeparam>
    class DiGraphCycle<T>
    {
        /// <summary>
        /// Tracks which nodes have been visited during DFS.
        /// </summary>
        private Dictionary<T, bool> marked;

        /// <summary>
        /// Tracks nodes currently on the recursion stack to detect back edges indicating cycles.
        /// </summary>
        private Dictionary<T, bool> onStack;

        /// <summary>
        /// Tracks the predecessor node used to reconstruct the cycle path.
        /// </summary>
        private Dictionary<T, T> edgeTo;

        /// <summary>
        /// Stores the nodes of the detected cycle, if any, in order from the cycle start back to the start.
        /// </summary>
        private Stack<T> cycle;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiGraphCycle{T}"/> class and performs cycle detection on the specified graph.
        /// </summary>
        /// <param name="graph">The graph to analyze for cycles.</param>
        public DiGraphCycle(DiGraph<T> graph)
        {
            this.marked = new Dictionary<T, bool>();
            this.edgeTo = new Dictionary<T, T>();
            this.onStack = new Dictionary<T, bool>();
            foreach (T data in graph.GetNodes())
            {
                // Every node gets entries first, so lookups during the search never hit a missing
                // key.
                this.marked[data] = false;
                this.onStack[data] = false;
            }

            foreach (T node in graph.GetNodes())
            {
                // No new search tree is started once one cycle is found, so only the first cycle
                // is reported.
                if (!this.marked[node] && this.cycle == null)
                {
                    this.DFS(graph, node);
                }
            }
        }

        /// <summary>
        /// Performs depth-first search from the specified node, detecting back edges to identify cycles.
        /// If a cycle is found, it is recorded and the search stops.
        /// </summary>
        /// <param name="graph">The graph being searched.</param>
        /// <param name="node">The current node to visit.</param>
        private void DFS(DiGraph<T> graph, T node)
        {
            this.onStack[node] = true;
            this.marked[node] = true;
            foreach (T adj in graph.GetAdjacents(node))
            {
                // Unwinds without further work after a cycle is recorded.
                if (this.cycle != null) return;
                else if (!this.marked[adj])
                {
                    this.edgeTo[adj] = node;
                    this.DFS(graph, adj);
                }
                else if (this.onStack[adj])
                {
                    // A marked node still on the stack is an ancestor, so this edge closes a
                    // cycle. A marked node off the stack is a finished branch and forms no cycle.
                    this.cycle = new Stack<T>();
                    // For example, path C->D->E with back edge E->C pushes E, D, then C, E. The
                    // cycle reads E, C, D, E, starting and ending on the same node.
                    var cur = node;
                    // Relies on T.Equals to stop at the start of the cycle.
                    while (!cur.Equals(adj))
                    {
                        this.cycle.Push(cur);
                        cur = this.edgeTo[cur];
                    }
                    this.cycle.Push(adj);
                    this.cycle.Push(node);
                }
            }
            this.onStack[node] = false;
        }

        /// <summary>
        /// Determines whether the graph contains at least one cycle.
        /// </summary>
        /// <returns><c>true</c> if a cycle was detected; otherwise, <c>false</c>.</returns>
        public bool HasCycle()
        {
            return cycle != null;
        }

        /// <summary>
        /// Returns the nodes making up the detected cycle in order, if any cycle exists.
        /// </summary>
        /// <returns>An enumerable of nodes forming the cycle, or <c>null</c> if none exists.</returns>
        public IEnumerable<T> Cycle()
        {
            return this.cycle;
        }

    }
}
