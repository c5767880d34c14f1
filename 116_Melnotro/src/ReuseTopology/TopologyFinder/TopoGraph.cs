/*
 * Builds an undirected graph of PCB components, where each edge is a pair of pads on two
 * components that share a net, and searches it for copies of a smaller query graph. The
 * constructor creates the nodes and edges. FindMatchingSubgraphs orders both graphs with
 * DepthFirstSearch, then runs FindMatchingSubgraphsRecursive in rounds. Each round backtracks over
 * candidate targets, checking footprint, edges and net consistency through IsNodeTopoMatch and
 * IsMatchingEdges. It grows and shrinks the node and net mappings with AddMapping and
 * RemoveMapping. Every full match is stored, and its target nodes are excluded from later rounds.
 * Helpers split the graph into connected components and group components that can replace each
 * other.
 */
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Melnotro.ReuseTopology.TopologyFinder
{
    /// <summary>
    /// Search results and the failure pad live in instance state that FindMatchingSubgraphs resets
    /// at its start, so each call's results replace those of the previous call.
    /// </summary>
    internal class TopoGraph
    {
        /// <summary>
        /// Size of the partial node mapping at which FailedMatchPad was last recorded; it starts at
        /// int.MinValue so the first recorded failure always wins.
        /// </summary>
        private int matchedCountWhenFailed;

        public List<GraphNode> Nodes { get; }

        /// <summary>
        /// Every full match in the order found; it can hold duplicates, which are removed only from
        /// FindMatchingSubgraphs' return value.
        /// </summary>
        public IList<MatchedTopology> MatchedTopologys { get; private set; }

        public IDictionary<PcbNet, PcbNet> CurrentMatchedNet { get; private set; }

        public IDictionary<GraphNode, GraphNode> CurrentMatchedNode { get; private set; }

        /// <summary>
        /// Target nodes already taken by a stored match; the recursive search skips them, so each
        /// new round has to build its match from other target nodes.
        /// </summary>
        private HashSet<GraphNode> UsedByMatchedTopologys { get; set; }

        /// <summary>
        /// Query pad that failed to match, taken from the deepest partial mapping seen while no
        /// full match exists yet; null after a successful search.
        /// </summary>
        public PcbPad FailedMatchPad { get; private set; }

        /// <summary>
        /// Empty graph with empty result collections; GetGraphComponents fills the Nodes of such
        /// graphs directly.
        /// </summary>
        public TopoGraph()
        {
            Nodes = new List<GraphNode>();
            MatchedTopologys = new List<MatchedTopology>();
            CurrentMatchedNet = new Dictionary<PcbNet, PcbNet>();
            CurrentMatchedNode = new Dictionary<GraphNode, GraphNode>();
            UsedByMatchedTopologys = new HashSet<GraphNode>();
        }

        /// <summary>
        /// Nodes are sorted by Name, which gives a repeatable search order. An edge is made for
        /// every pad pair on two components that share a non-null net, and it is kept only if that
        /// net is in nets or externalNets. Two components sharing three nets get three edges. For
        /// example, pad 1 of U1 and pad 2 of R1 on net N in nets give one edge, U1 to R1.
        /// </summary>
        public TopoGraph(IEnumerable<PcbComponent> components, IEnumerable<PcbNet> nets, IEnumerable<PcbNet> externalNets = null) : this()
        {
            foreach (var com in components.OrderBy(x => x.Name))
            {
                Nodes.Add(new GraphNode(com));
            }
            // The inner index starts after the outer one, so each unordered pair is visited once;
            // the edge is then stored on both endpoints.
            for (int srcIndex = 0; srcIndex < Nodes.Count; srcIndex++)
            {
                var queryNode = Nodes[srcIndex];
                for (int tgtIndex = srcIndex + 1; tgtIndex < Nodes.Count; tgtIndex++)
                {
                    var targetNode = Nodes[tgtIndex];
                    // Distinct nodes whose components have the same RefDes never get an edge
                    // between them.
                    if(queryNode.Component.RefDes == targetNode.Component.RefDes)
                    {
                        //Skip whoile it's a self loop.
                        continue;
                    }
                    // If either component is a channel instance, the two connect only when their
                    // ChannelName values are equal; pairs with no channel instance are not
                    // checked.
                    if ((queryNode.Component.IsChannelInstance || targetNode.Component.IsChannelInstance) &&
                        queryNode.Component.ChannelName != targetNode.Component.ChannelName)
                    {
                        continue;
                    }
                    foreach (var qPad in queryNode.Component.Pads)
                    {
                        foreach (var tPad in targetNode.Component.Pads)
                        {
                            // Pads with a null net never produce edges.
                            if (qPad.Net != null && qPad.Net == tPad.Net)
                            {
                                var isExternalNetConnection = externalNets != null && externalNets.Contains(qPad.Net);
                                var edge = new GraphEdge(queryNode, targetNode, qPad, tPad);
                                // The edge object is built for every shared net but is attached to
                                // the nodes only when the net is in one of the two given sets.
                                if (nets.Contains(qPad.Net) || isExternalNetConnection)
                                {
                                    queryNode.Edges.Add(edge);
                                    targetNode.Edges.Add(edge);
                                    // Marked edges are skipped by IsMatchingEdges, so an external
                                    // net does not constrain the edge match.
                                    edge.IsExternalNetEdge = isExternalNetConnection;
                                }
                            }
                        }
                    }

                }
            }
        }

        public void AddNode(GraphNode node)
        {
            Nodes.Add(node);
        }

        /// <summary>
        /// Unlike the constructor, this applies no net filter and leaves IsExternalNetEdge at its
        /// default.
        /// </summary>
        public void AddEdge(GraphNode source, GraphNode target, PcbPad sourcePad, PcbPad targetPad)
        {
            var edge = new GraphEdge(source, target, sourcePad, targetPad);
            source.Edges.Add(edge);
            target.Edges.Add(edge);
        }

        /// <summary>
        /// Returns every node with a matching footprint whose edges match srcNode, checked with
        /// empty net maps, so the nets only have to agree within that one node. On return,
        /// failedMapPad holds the result for the last candidate checked: null if that candidate
        /// matched or if there were no candidates.
        /// </summary>
        public IEnumerable<GraphNode> GetPossibleNodes(GraphNode srcNode, out PcbPad failedMapPad)
        {
            failedMapPad = null;
            var possibleNodes = new List<GraphNode>();
            var footprintMatchedNodes = GetFootprintMatchedNodes(srcNode);
            foreach (var node in footprintMatchedNodes)
            {
                failedMapPad = null;
                if (IsMatchingEdges(srcNode, node, new Dictionary<PcbNet, PcbNet>() { }, new Dictionary<PcbNet, PcbNet>(), out failedMapPad))
                {
                    possibleNodes.Add(node);
                }
            }
            return possibleNodes;
        }



        public IEnumerable<GraphNode> GetFootprintMatchedNodes(GraphNode srcNode)
        {
            return Nodes.Where(x => IsMatchingFootprint(srcNode, x)).ToList();
        }

        /// <summary>
        /// Resets results and the failure pad. An empty query returns at once with no matches. The
        /// DFS order of the query decides which query node is assigned at each recursion depth. A
        /// cancellation returns whatever has been collected so far.
        /// </summary>
        public IEnumerable<MatchedTopology> FindMatchingSubgraphs(TopoGraph subgraph, CancellationToken cancellationToken)
        {
            FailedMatchPad = null;
            matchedCountWhenFailed = int.MinValue;
            MatchedTopologys.Clear();
            UsedByMatchedTopologys.Clear();
            if (subgraph.Nodes.Count == 0)
            {
                return MatchedTopologys;
            }
            var subgraphList = subgraph.DepthFirstSearch();
            if (cancellationToken.IsCancellationRequested)
            {
                return MatchedTopologys;
            }
            var list = DepthFirstSearch();
            if (cancellationToken.IsCancellationRequested)
            {
                return MatchedTopologys;
            }
            // Each round of the loop gets fresh visited, failed and mapping collections. A round
            // returns true only after it stores a new full match whose target nodes are then
            // barred. The loop stops at the first round that finds nothing, or on cancellation.
            Dictionary<PcbNet, PcbNet> cachedSourceToTargetNetMapping = null;
            HashSet<GraphNode> visitedMark = null;
            Dictionary<GraphNode, GraphNode> sourceToTargetMaping = null;
            Dictionary<GraphNode, HashSet<GraphNode>> tempMap = null;
            //This extra while loop is for such cases:
            //    there're 3 connections: T-> A,T->B and T->C.
            //    And there're 2 sets of target topology: T->A,T->B and T->C->D.
            //    FindMatchingSubgraphsRecursive will return false for this case, but we still need to try other Ns.
            while (FindMatchingSubgraphsRecursive(subgraphList, list, visitedMark = new HashSet<GraphNode>(), tempMap = new Dictionary<GraphNode, HashSet<GraphNode>>(), sourceToTargetMaping = new Dictionary<GraphNode, GraphNode>(), cachedSourceToTargetNetMapping = new Dictionary<PcbNet, PcbNet>(), cancellationToken)) { }
            // Duplicate matches, as judged by MatchedTopologyComparer, are dropped from the
            // returned copy; MatchedTopologys itself keeps them.
            return MatchedTopologys.Distinct(MatchedTopologyComparer.Default).ToList();
        }

        /// <summary>
        /// Checks the footprint first. Edges are checked only when the footprint matches, so
        /// failedMapPad stays null on a footprint mismatch. tempNetMap receives the net pairs this
        /// candidate implies, and can be left partly filled on failure.
        /// </summary>
        private bool IsNodeTopoMatch(GraphNode subgraphNode,
            GraphNode correspondingNode,
            Dictionary<PcbNet, PcbNet> cachedSourceToTargetNetMapping,
            Dictionary<PcbNet, PcbNet> tempNetMap,
            out PcbPad failedMapPad)
        {
            failedMapPad = null;
            return IsMatchingFootprint(subgraphNode, correspondingNode) &&
                    IsMatchingEdges(subgraphNode, correspondingNode, cachedSourceToTargetNetMapping, tempNetMap, out failedMapPad);
        }

        /// <summary>
        /// Maps each query channel name to the target channel of the first mapped pair where both
        /// nodes are channel instances. For example, if a node in ch1 is mapped to one in ch3, then
        /// ch1→ch3, and later ch1 nodes may only map into ch3.
        /// </summary>
        private Dictionary<string, string> GetChannelMap(Dictionary<GraphNode, GraphNode> sourceToTargetMaping)
        {
            Dictionary<string, string> channelToChannel = new Dictionary<string, string>();
            foreach (var map in sourceToTargetMaping)
            {
                if (map.Key.Component.IsChannelInstance && map.Value.Component.IsChannelInstance)
                {
                    if (!channelToChannel.ContainsKey(map.Key.Component.ChannelName))
                    {
                        channelToChannel.Add(map.Key.Component.ChannelName, map.Value.Component.ChannelName);
                    }
                }
            }
            return channelToChannel;
        }

        /// <summary>
        /// Backtracking search that assigns query nodes in list order. It returns true once a
        /// complete mapping is stored, and false when every target for the current query node fails
        /// or on cancellation.
        /// </summary>
        private bool FindMatchingSubgraphsRecursive(
            List<GraphNode> subgraphNodes,
            List<GraphNode> targetNodes,
            HashSet<GraphNode> visitedMark,
            Dictionary<GraphNode, HashSet<GraphNode>> failedMapping,
            Dictionary<GraphNode, GraphNode> sourceToTargetMaping,
            Dictionary<PcbNet, PcbNet> cachedSourceToTargetNetMapping,
            CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return false;
            }
            // Every query node is mapped, so the match is stored. Returning true unwinds all
            // levels without undoing the mappings; the caller then throws those dictionaries away.
            if (sourceToTargetMaping.Count == subgraphNodes.Count)
            {
                AddMatchedTopology(ToMatchedTopology(sourceToTargetMaping, cachedSourceToTargetNetMapping));
                return true;
            }
            // The next query node is found by index, equal to the number already mapped, so
            // mappings must be added and removed strictly in stack order.
            var queryNode = subgraphNodes[sourceToTargetMaping.Count];
            foreach (var targetNode in targetNodes)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return false;
                }
                //This fixes the bug in the following situation:
                //   there're 3 connections: T-> A,T->B; T-> C and T->D
                //   And there're topo: T->A,T->B and T->C.
                //   First T->C will try all the combinations which will fail. 
                //   Then T->D would also try all combinations which will also fail. So in the end, there will be not matched topos.
                if (UsedByMatchedTopologys.Contains(targetNode))
                {
                    continue;
                }
                // Skips pairs recorded as failed since the mapping was last empty; the record is
                // keyed only by query and target node, not by the earlier assignments.
                if (failedMapping.ContainsKey(queryNode) && failedMapping[queryNode].Contains(targetNode))
                {
                    continue;
                }
                //This is trying to resolve the issue that a query node was non-connected. As we don't need to do "combination match", so anyone with the same footprint would match.
                else if (!queryNode.Neighbors.Any() && failedMapping.ContainsKey(queryNode) && failedMapping[queryNode].Any(x => HasSameNets(x, targetNode)))
                {
                    continue;
                }
                // Collects every net pair implied by this candidate, including pairs already in
                // the global cache.
                var newNetMapping = new Dictionary<PcbNet, PcbNet>();
                PcbPad failedMapPad = null;
                // The visited check rejects targets already assigned to an earlier query node in
                // the current mapping, so a target is used once per match.
                if (IsNodeTopoMatch(queryNode, targetNode, cachedSourceToTargetNetMapping, newNetMapping, out failedMapPad) &&
                    !visitedMark.Contains(targetNode))
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // A channel mismatch skips this target without recording it as failed and
                    // before it is marked visited.
                    if (queryNode.Component.IsChannelInstance && targetNode.Component.IsChannelInstance)
                    {
                        var channelToChannel = GetChannelMap(sourceToTargetMaping);
                        if (channelToChannel.ContainsKey(queryNode.Component.ChannelName))
                        {
                            if(channelToChannel[queryNode.Component.ChannelName] != targetNode.Component.ChannelName)
                            {
                                //not allowed to match a diff channel target node.
                                continue;
                            }
                        }
                    }
                    visitedMark.Add(targetNode);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    //Filter out netmaping as cachedSourceToTargetNetMapping is used as global one that should not be modified in recursion.
                    var finalNetMapping = new Dictionary<PcbNet, PcbNet>();
                    // Only nets that are new to the cache are kept, so RemoveMapping can later
                    // undo exactly what this step added. For example, cache {N1→M1} and new
                    // {N1→M1, N2→M2} give final {N2→M2}.
                    foreach (var map in newNetMapping)
                    {
                        if (!cachedSourceToTargetNetMapping.ContainsKey(map.Key))
                        {
                            finalNetMapping[map.Key] = map.Value;
                        }
                    }
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // Throws if any of the final net pairs conflicts with the cache;
                    // IsMatchingEdges has already checked this.
                    AddMapping(sourceToTargetMaping, cachedSourceToTargetNetMapping, queryNode, targetNode, finalNetMapping);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // Success deeper down is passed straight up, leaving the mappings in place.
                    if (FindMatchingSubgraphsRecursive(subgraphNodes, targetNodes, visitedMark, failedMapping, sourceToTargetMaping, cachedSourceToTargetNetMapping, cancellationToken))
                    {
                        return true;
                    }
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // Undoes this step's node pair and the nets it introduced, in reverse order of
                    // AddMapping.
                    RemoveMapping(sourceToTargetMaping, cachedSourceToTargetNetMapping, queryNode, targetNode, finalNetMapping);
                    if (sourceToTargetMaping.Count == 0)
                    {
                        //reset it as all maps are wiped.
                        failedMapping.Clear();
                    }
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // Recorded after any clearing, so the pair that just failed stays pruned for
                    // the rest of this round until the mapping empties again.
                    RecordFailedMap(failedMapping, queryNode, targetNode);
                    // Frees the target so that other query nodes, or later branches, can use it.
                    visitedMark.Remove(targetNode);
                }
                else
                {
                    // Failure pads are tracked only until the first match is found, and only when
                    // an edge or pad check named a pad; footprint mismatches and visited targets
                    // leave failedMapPad null.
                    if (MatchedTopologys.Count == 0 && failedMapPad != null)
                    {
                        //It may have different failed nodes. So try to find the one with the most matched count Just to make it more stable.
                        //Would have issue if Map count are same for 2 cases. But now it's fine
                        if (sourceToTargetMaping.Count > matchedCountWhenFailed)
                        {
                            FailedMatchPad = failedMapPad;
                            matchedCountWhenFailed = sourceToTargetMaping.Count;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Groups this graph's nodes with ReplaceableNodeComparer and keeps only groups with at
        /// least two members. Each matched target node found in such a group maps its component to
        /// all the group's components, sorted by RefDes and then ChannelName. If a node's component
        /// is already a key, that key is not reassigned. Components of unmatched nodes are left
        /// out.
        /// </summary>
        public Dictionary<PcbComponent, List<PcbComponent>> FindReplaceableComponents(IEnumerable<MatchedTopology> matchedTopologies)
        {
            var replacedNodes = matchedTopologies.SelectMany(x => x.TargetNodes).ToList();
            //Group the nodes in this graph by replaceable.
            var groups = Nodes.GroupBy(node => node, new ReplaceableNodeComparer()).Where(group => group.Count() >= 2);
            var replaceableComponents = new Dictionary<PcbComponent, List<PcbComponent>>();
            foreach (var group in groups)
            {
                var compGroup = group.OrderBy(x => x.Component.RefDes).ThenBy(x => x.Component.ChannelName).Select(x => x.Component).ToList();
                foreach (var graphNode in replacedNodes)
                {
                    //if it's replaced, it might already included as replaced component
                    if (!replaceableComponents.ContainsKey(graphNode.Component) && group.Contains(graphNode))
                    {
                        replaceableComponents[graphNode.Component] = compGroup;
                    }
                }
            }
            return replaceableComponents;
        }

        /// <summary>
        /// Works in two passes over the query node. First, each non-external out-edge must have a
        /// target out-edge connecting the same pad ids, and the source-pad nets must agree with the
        /// cache and with tempNetMap. Second, every other query pad needs a target pad with the
        /// same Id, and their nets must agree when both are set. failedMapPad names the pad under
        /// check when a pass fails, and is null on success.
        /// </summary>
        public bool IsMatchingEdges(GraphNode subgraphNode, GraphNode correspondingNode, Dictionary<PcbNet, PcbNet> cachedSourceToTargetNetMapping, Dictionary<PcbNet, PcbNet> tempNetMap, out PcbPad failedMapPad)
        {
            failedMapPad = null;
            var subgraphNodeOutEdges = subgraphNode.OutEdges();
            var correspondingNodeOutEdges = correspondingNode.OutEdges();
            foreach (var subgraphEdge in subgraphNodeOutEdges)
            {
                if (subgraphEdge.IsExternalNetEdge)
                {
                    //External net edge would be a lone of a short edge with a unique net.
                    continue;
                }
                failedMapPad = subgraphEdge.SourcePad;
                // Only the first target out-edge that connects the same pad ids is considered.
                var targetEdge = correspondingNodeOutEdges.FirstOrDefault(x => x.IsConnected(subgraphEdge.SourcePad.Id, subgraphEdge.TargetPad.Id));
                if (targetEdge == null)
                {
                    return false;
                }
                // The cache holds nets fixed by earlier assignments. For example, with GND→GND2
                // cached, a target edge whose source pad is on VCC fails here.
                if (cachedSourceToTargetNetMapping.ContainsKey(subgraphEdge.SourcePad.Net) && cachedSourceToTargetNetMapping[subgraphEdge.SourcePad.Net] != targetEdge.SourcePad.Net)
                {
                    return false;
                }
                if (tempNetMap.ContainsKey(subgraphEdge.SourcePad.Net) && tempNetMap[subgraphEdge.SourcePad.Net] != targetEdge.SourcePad.Net)
                {
                    return false;
                }
                // Recording the pair means later edges and pads on the same query net must map to
                // this same target net.
                tempNetMap[subgraphEdge.SourcePad.Net] = targetEdge.SourcePad.Net;
            }
            //The edge only covers those matcheds pair, but we need also to consider those unpair nets.
            //for example, query:   A-[R]-GND,target:A-[Terminal]-C-[R]-GND. (C is IC).
            //R maps to Terminal. So GND maps to C. Same IC maps to same IC in netlist. so GND->GND.
            //So it also needs to check the unpair ones.
            var singleConnectedNets = new HashSet<PcbPad>(subgraphNodeOutEdges.Select(x => x.SourcePad));
            // Pads that were already the source of a checked out-edge are skipped. External-edge
            // pads and unconnected pads are checked here by Id.
            foreach (var queryPad in subgraphNode.Component.Pads)
            {
                if (singleConnectedNets.Contains(queryPad))
                {
                    //Already matched. No need to check.
                    continue;
                }
                failedMapPad = queryPad;
                var targetPad = correspondingNode.Component.GetPadById(queryPad.Id);
                if (targetPad == null)
                {
                    return false;
                }
                // If either pad has no net, only the pad Id has to match.
                if (queryPad.Net != null && targetPad.Net != null)
                {
                    if (cachedSourceToTargetNetMapping.ContainsKey(queryPad.Net) && cachedSourceToTargetNetMapping[queryPad.Net] != targetPad.Net)
                    {
                        return false;
                    }
                    if (tempNetMap.ContainsKey(queryPad.Net) && tempNetMap[queryPad.Net] != targetPad.Net)
                    {
                        return false;
                    }
                    tempNetMap[queryPad.Net] = targetPad.Net;
                }
            }
            failedMapPad = null;
            return true;
        }

        private bool HasSameNets(GraphNode x, GraphNode y)
        {
            return GraphNodeUtils.HasSameNets(x, y);
        }

        private bool IsMatchingFootprint(GraphNode queryNode, GraphNode targetNode)
        {
            return GraphNodeUtils.IsMatchingFootprint(queryNode, targetNode);
        }

        /// <summary>
        /// Starts DFS from connected nodes in ascending neighbour count, so nodes with the fewest
        /// neighbours start first, then appends isolated nodes. Each node appears exactly once.
        /// Nodes reached from an earlier start are not restarted, so the order groups each
        /// connected component together.
        /// </summary>
        public List<GraphNode> DepthFirstSearch()
        {
            List<GraphNode> dfsOrder = new List<GraphNode>();
            var visited = new HashSet<GraphNode>();//global for my case
            //Make sure those nodes with more connections are loaded first.
            foreach (var node in Nodes.Where(x => x.Neighbors.Count() > 0).OrderBy(x => x.Neighbors.Count()))
            {
                //The query may not be connected. 
                //   For example GraphNode1 and GraphNode2 are the same comp and have same pads.
                //   But GraphNode2 is not connected to anyone but pad1 in netgraph it's connected.
                //   In this case, if GraphNode1 is not iterated via its edges. it'll never be found in the recusive search.
                //   Thus "visited" should not be empty while we blindly traverse all nodes. 
                //So we need to continue blindly search if the node is not visited.
                if (!visited.Contains(node))
                {
                    DepthFirstSearchRecursive(node, visited, dfsOrder);
                }
            }
            //Continue searching those isolated nodes.
            foreach (var node in Nodes.Where(x => x.Neighbors.Count() == 0))
            {
                if (!visited.Contains(node))
                {
                    DepthFirstSearchRecursive(node, visited, dfsOrder);
                }
            }
            return dfsOrder;
        }

        /// <summary>
        /// Recursive DFS over Edges, so the recursion can go as deep as the longest chain of nodes;
        /// visited stops repeats, including over parallel edges between the same pair.
        /// </summary>
        private void DepthFirstSearchRecursive(GraphNode node, HashSet<GraphNode> visited, List<GraphNode> dfsOrder)
        {
            visited.Add(node);
            dfsOrder.Add(node);
            foreach (var edge in node.Edges)
            {
                // Each edge is stored on both endpoints, so the node on the other end is taken
                // from whichever side is not the current node.
                GraphNode next = edge.Source == node ? edge.Target : edge.Source;
                if (!visited.Contains(next))
                {
                    DepthFirstSearchRecursive(next, visited, dfsOrder);
                }
            }
        }

        /// <summary>
        /// Copies the net mapping with ToDictionary, so backtracking after the snapshot cannot
        /// change it. Source and target nodes are stored as parallel lists, so index i in each
        /// describes one mapped pair.
        /// </summary>
        private MatchedTopology ToMatchedTopology(Dictionary<GraphNode, GraphNode> sourceToTargetMaping, Dictionary<PcbNet, PcbNet> sourceToTargetNetMapping)
        {
            MatchedTopology matchedTopology = new MatchedTopology();
            matchedTopology.MatchedNet = sourceToTargetNetMapping.ToDictionary(x => x.Key, x => x.Value);
            List<GraphNode> sourceNodes = new List<GraphNode>();
            List<GraphNode> targetNodes = new List<GraphNode>();
            foreach (var pair in sourceToTargetMaping)
            {
                sourceNodes.Add(pair.Key);
                targetNodes.Add(pair.Value);
            }
            matchedTopology.SourceNodes = sourceNodes;
            matchedTopology.TargetNodes = targetNodes;
            return matchedTopology;
        }

        [Conditional("DEBUG")]
        private void PrintMapping(Dictionary<GraphNode, GraphNode> sourceToTargetMaping)
        {
            foreach (var pair in sourceToTargetMaping)
            {
            }
        }

        [Conditional("DEBUG")]
        private void PrintMappingList(Dictionary<GraphNode, GraphNode> sourceToTargetMaping)
        {
        }

        /// <summary>
        /// Adds the node pair and the new net pairs; it throws if a net is already mapped to a
        /// different target net.
        /// </summary>
        private void AddMapping(
            Dictionary<GraphNode, GraphNode> sourceToTargetMaping,
            Dictionary<PcbNet, PcbNet> cachedSourceToTargetNetMapping,
            GraphNode queryNode,
            GraphNode targetNode,
            Dictionary<PcbNet, PcbNet> newNetMapping)
        {
            sourceToTargetMaping[queryNode] = targetNode;
            foreach (var newNetMap in newNetMapping)
            {
                if (cachedSourceToTargetNetMapping.ContainsKey(newNetMap.Key) && cachedSourceToTargetNetMapping[newNetMap.Key] != newNetMap.Value)
                {
                    throw new Exception("Bad happens");
                }
                cachedSourceToTargetNetMapping[newNetMap.Key] = newNetMap.Value;
            }
        }

        /// <summary>
        /// Inverse of AddMapping; it must get the same query node and net map, because it throws if
        /// the node pair or any of those nets is missing.
        /// </summary>
        private void RemoveMapping(
            Dictionary<GraphNode, GraphNode> sourceToTargetMaping,
            Dictionary<PcbNet, PcbNet> cachedSourceToTargetNetMapping,
            GraphNode queryNode,
            GraphNode targetNode,
            Dictionary<PcbNet, PcbNet> newNetMapping)
        {
            if (sourceToTargetMaping.ContainsKey(queryNode))
            {
                sourceToTargetMaping.Remove(queryNode);
            }
            else
            {
                throw new Exception("Should not happen");
            }
            foreach (var newNetMap in newNetMapping)
            {
                if (cachedSourceToTargetNetMapping.ContainsKey(newNetMap.Key))
                {
                    cachedSourceToTargetNetMapping.Remove(newNetMap.Key);
                }
                else
                {
                    throw new Exception("Should not happen");
                }
            }
        }

        /// <summary>
        /// Creates each query node's failed set on first use; duplicate targets collapse in the
        /// set.
        /// </summary>
        private void RecordFailedMap(
            Dictionary<GraphNode, HashSet<GraphNode>> failedMapping,
            GraphNode queryNode,
            GraphNode targetNode)
        {
            if (!failedMapping.ContainsKey(queryNode))
            {
                failedMapping[queryNode] = new HashSet<GraphNode>();
            }
            failedMapping[queryNode].Add(targetNode);
        }

        /// <summary>
        /// Stores the match and bars its target nodes from all later rounds of the same search.
        /// </summary>
        private void AddMatchedTopology(MatchedTopology topology)
        {
            MatchedTopologys.Add(topology);
            UsedByMatchedTopologys.UnionWith(topology.TargetNodes);
        }

        /// <summary>
        /// An empty graph is reported as not connected; otherwise it is connected when a DFS from
        /// the first node reaches as many nodes as the graph holds.
        /// </summary>
        public bool IsConnectedGraph()
        {
            if (Nodes.Count == 0)
            {
                return false;
            }
            List<GraphNode> dfsOrder = new List<GraphNode>();
            var visited = new HashSet<GraphNode>();//global for my case
            DepthFirstSearchRecursive(Nodes.First(), visited, dfsOrder);
            return visited.Count == Nodes.Count;
        }

        /// <summary>
        /// Returns every node reachable from node through Edges, including node itself; the order
        /// is that of the HashSet.
        /// </summary>
        public IEnumerable<GraphNode> GetConnectedNodes(GraphNode node)
        {
            List<GraphNode> dfsOrder = new List<GraphNode>();
            var visited = new HashSet<GraphNode>();//global for my case
            DepthFirstSearchRecursive(node, visited, dfsOrder);
            return visited.ToList();
        }

        /// <summary>
        /// An empty graph yields nothing, and a connected graph yields itself. Otherwise each
        /// component becomes a new TopoGraph that holds the same GraphNode objects in DFS order,
        /// with their Edges unchanged and no results carried over.
        /// </summary>
        public IEnumerable<TopoGraph> GetGraphComponents()
        {
            var components = new List<TopoGraph>();
            if (Nodes.Count == 0)
            {
                return Enumerable.Empty<TopoGraph>();
            }
            if (Nodes.Count == 0 || IsConnectedGraph())
            {
                components.Add(this);
                return components;
            }
            var visited = new HashSet<GraphNode>();
            foreach (var node in Nodes)
            {
                if (!visited.Contains(node))
                {
                    List<GraphNode> dfs = new List<GraphNode>();
                    DepthFirstSearchRecursive(node, visited, dfs);
                    var graph = new TopoGraph();
                    graph.Nodes.AddRange(dfs);
                    components.Add(graph);
                }
            }
            return components;
        }

        /// <summary>
        /// Returns the component with the most nodes, taking the earliest one on a tie, or null if
        /// the graph is empty.
        /// </summary>
        public TopoGraph GetMaxComponent()
        {
            var components = GetGraphComponents();
            if (components != null && components.Count() > 0)
            {
                return components.OrderByDescending(x => x.Nodes.Count).First();
            }
            return null;
        }

        [Conditional("DEBUG")]
        public void PrintCommonNets()
        {
            // Collects, for each pair of components, the nets used by both; empty components are
            // skipped.
            var components = GetGraphComponents().ToList();
            for (int i = 0; i < components.Count; ++i)
            {
                for (int j = i + 1; j < components.Count; ++j)
                {
                    var first = components[i];
                    var second = components[j];
                    if (first.Nodes.Count == 0 || second.Nodes.Count == 0)
                    {
                        continue;
                    }
                    var firstNetSet = new HashSet<PcbNet>(first.Nodes.SelectMany(x => x.Component.Nets));
                    var secondNetSet = new HashSet<PcbNet>(second.Nodes.SelectMany(x => x.Component.Nets));
                    var commons = firstNetSet.Intersect(secondNetSet).ToList();
                    foreach (var pad in commons)
                    {
                    }
                }
            }
        }


    }
}
