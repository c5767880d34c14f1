/*
 * Undirected graph of nets stored as adjacency lists, plus a depth-first search that records, from
 * a source net, which nets are reachable and which net each was first reached from. PathTo follows
 * those back-links to list the nets from source to target. The search runs completely inside the
 * NetGraghDFS constructor, so edges added later do not change an existing search.
 */
using PDNA.DataModel;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Data
{
    class NetGraph
    {

        private Dictionary<NetObject, List<NetObject>> adjList;

        public NetGraph(IEnumerable<NetObject> netlist)
        {
            adjList = new Dictionary<NetObject, List<NetObject>>();

            // Every net must be given here: a duplicate net makes Dictionary.Add throw, and
            // AddEdge or GetAdjacents with an unknown net throws KeyNotFoundException.
            foreach (NetObject net in netlist)
                adjList.Add(net, new List<NetObject>());

        }

        public void AddEdge(NetObject net1, NetObject net2)
        {
            // Each edge is stored in both directions, and adding the same pair twice stores it
            // twice.
            adjList[net1].Add(net2);
            adjList[net2].Add(net1);
        }

        public List<NetObject> GetAdjacents(NetObject net)
        {
            return adjList[net];
        }

        public IEnumerable<NetObject> GetNets()
        {
            // Returns a copied list, so it stays unchanged when the graph changes later.
            return adjList.Keys.ToList();
        }
    }

    class NetGraghDFS
    {
        private Dictionary<NetObject, bool> marked;
        /// <summary>
        /// Maps each reached net other than the source to the net it was discovered from.
        /// </summary>
        private Dictionary<NetObject, NetObject> edgeTo; // last edge between 2 netobject
        private NetObject source;

        public NetGraghDFS(NetGraph netGraph, NetObject source)
        {
            marked = new Dictionary<NetObject, bool>();
            edgeTo = new Dictionary<NetObject, NetObject>();
            this.source = source;
            // The whole search happens here, so HasPathTo and PathTo only read its results.
            DFS(netGraph, this.source);
        }

        // Private section ---

        private void DFS(NetGraph netGraph, NetObject net)
        {
            // keep track of marked nets to prevent recursion loop
            if (!marked.ContainsKey(net))
                marked.Add(net, true);

            // Recursion depth grows with the length of the discovered chain.
            foreach (NetObject adjacent in netGraph.GetAdjacents(net))
            {
                if (!marked.ContainsKey(adjacent))
                {
                    DFS(netGraph, adjacent);
                    // The source is marked before any edge is recorded, so it never gets an entry
                    // and the back-walk in PathTo stops there.
                    if (!edgeTo.ContainsKey(adjacent))
                        edgeTo.Add(adjacent, net);
                }
            }
        }
        //  public members ---
        public bool HasPathTo(NetObject target)
        {
            // marked only ever stores true, so this is true exactly for nets the search reached.
            return marked.ContainsKey(target) && marked[target];
        }

        public List<NetObject> PathTo(NetObject target)
        {
            // returns a list of nets traversed between source and target
            // otherwise null
            if (!HasPathTo(target)) return null;
            Stack<NetObject> path = new Stack<NetObject>();
            // Walks back from target to source; for edges A-B and B-C with source A, this pushes
            // C, then B, and stops at A.
            for (NetObject i = target; edgeTo.ContainsKey(i); i = edgeTo[i])
                path.Push(i);
            path.Push(source);
            // A stack enumerates from the top, so the list runs source first and target last, for
            // example [A, B, C]; a target equal to the source gives [source].
            return new List<NetObject>(path);
        }
    }
}
