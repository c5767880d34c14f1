/*
 * Produces pin pairs among constraint nodes in two separate ways. GenerateAllPossiblePinPairs
 * groups nodes by the net EnumerateAllNets reports for them and maps each node to all other nodes
 * sharing a net. Generate sorts the nodes by FromToOrderId. From each From node, GenerateRecursive
 * walks forward through None nodes with consecutive ids to To nodes, hands each path to
 * TryGenerate and appends the accepted pairs to the pinPairs field.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.PinPairs;
using ConstraintsManager.Module.DataModels.ConstraintNodes;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.Services
{
    public abstract class BasePinPairsGenerator
    {
        /// <summary>
        /// Result of the current Generate call; it is replaced by a new list at each call and
        /// filled during the recursion.
        /// </summary>
        private List<IConstraintPinPairData> pinPairs;

        protected abstract IEnumerable<(IConstraintNodeData node, object net)> EnumerateAllNets(IEnumerable<IConstraintNodeData> nodes);

        public Dictionary<IConstraintNodeData, HashSet<IConstraintNodeData>> GenerateAllPossiblePinPairs(IEnumerable<IConstraintNodeData> nodes)
        {
            var netPinsDictionary = new Dictionary<object, HashSet<IConstraintNodeData>>();

            // Nodes whose net is null get no entry at all, and a node repeated within one net
            // collapses in the HashSet.
            foreach (var (node, net) in EnumerateAllNets(nodes))
            {
                if (net is null)
                {
                    continue;
                }

                if (!netPinsDictionary.TryGetValue(net, out var pins))
                {
                    pins = [];
                    netPinsDictionary.Add(net, pins);
                }

                pins.Add(node);
            }

            var nodePinPairsDictionary = new Dictionary<IConstraintNodeData, HashSet<IConstraintNodeData>>();

            // A node's set is the union over all its nets, and a node alone on a net still gets an
            // empty set. Example: nets A {n1,n2} and B {n2,n3} give n1→{n2}, n2→{n1,n3}, n3→{n2}.
            foreach (var kvp in netPinsDictionary)
            {
                foreach (var srcNode in kvp.Value)
                {
                    if (!nodePinPairsDictionary.TryGetValue(srcNode, out var pinPairs))
                    {
                        pinPairs = [];
                        nodePinPairsDictionary.Add(srcNode, pinPairs);
                    }

                    foreach (var dstNode in kvp.Value)
                    {
                        if (srcNode == dstNode)
                        {
                            continue;
                        }

                        pinPairs.Add(dstNode);
                    }
                }
            }

            return nodePinPairsDictionary;
        }

        public IEnumerable<IConstraintPinPairData> Generate(IEnumerable<IConstraintNodeData> nodes)
        {
            pinPairs = [];

            // The recursion scans only forward from the current index, so this ordering is what
            // makes nodes with later order ids reachable.
            var nodesList = nodes
                .OrderBy(node => node.FromToOrderId)
                .ToList();

            var nodesIndicesStack = new Stack<int>();
            // Shared by all From nodes, so each To index starts a further path at most once per
            // Generate call.
            var visitedNodesIndicesSet = new HashSet<int>();

            for (var nodeIndex = 0; nodeIndex < nodesList.Count - 1; nodeIndex++)
            {
                var node = nodesList[nodeIndex];

                if (node.FromToRoleAsEnum() != TConstraintFromToRole.eConstraintFromToRole_From)
                {
                    continue;
                }

                nodesIndicesStack.Push(nodeIndex);

                // Each From gets a fresh reached-To set, so a given To is passed to TryGenerate at
                // most once for that From.
                GenerateRecursive(nodesList, nodesIndicesStack, node.FromToOrderId + 1, visitedNodesIndicesSet, new HashSet<int>());

                nodesIndicesStack.Pop();
            }

            return pinPairs;
        }

        /// <summary>
        /// The stack top always has order id fromToOrderIdToLookFor - 1, so only later nodes with
        /// exactly the next id match. None nodes extend the path, To nodes end it, and other roles
        /// are skipped. A null reached-To set marks a further-path walk, which neither dedupes To
        /// nodes nor continues past them on the same stack.
        /// </summary>
        private void GenerateRecursive(IReadOnlyList<IConstraintNodeData> nodesList, Stack<int> nodesIndicesStack, int fromToOrderIdToLookFor, ISet<int> visitedFurtherTopologyStartNodesIndicesSet, ISet<int> dstNodesReachedFromSrcNodeIndices = null)
        {
            for (var nodeIndex = nodesIndicesStack.Peek(); nodeIndex < nodesList.Count; nodeIndex++)
            {
                var node = nodesList[nodeIndex];

                if (node.FromToOrderId != fromToOrderIdToLookFor)
                {
                    continue;
                }

                var nodeFromToRole = node.FromToRoleAsEnum();

                if (nodeFromToRole == TConstraintFromToRole.eConstraintFromToRole_None)
                {
                    nodesIndicesStack.Push(nodeIndex);

                    GenerateRecursive(nodesList, nodesIndicesStack, fromToOrderIdToLookFor + 1, visitedFurtherTopologyStartNodesIndicesSet, dstNodesReachedFromSrcNodeIndices);

                    nodesIndicesStack.Pop();

                    continue;
                }

                if (nodeFromToRole != TConstraintFromToRole.eConstraintFromToRole_To)
                {
                    continue;
                }

                nodesIndicesStack.Push(nodeIndex);

                // Stack<T> enumerates from the top, so TryGenerate sees this To first and the
                // start node last. For example, From0, None1 and To2 at indices 0 to 2 give [2, 1,
                // 0].
                if ((dstNodesReachedFromSrcNodeIndices?.Add(nodeIndex) ?? true) && TryGenerate(nodesList, nodesIndicesStack, out var newPinPairs))
                {
                    pinPairs.AddRange(newPinPairs);

                    if (nodeIndex != nodesList.Count - 1 /* node is not last one in collection*/)
                    {
                        // This To then starts a new path on a fresh stack that holds only itself.
                        if (visitedFurtherTopologyStartNodesIndicesSet.Add(nodeIndex))
                        {
                            var nextNodesIndicesStack = new Stack<int>();
                            nextNodesIndicesStack.Push(nodeIndex);

                            GenerateRecursive(nodesList, nextNodesIndicesStack, fromToOrderIdToLookFor + 1, visitedFurtherTopologyStartNodesIndicesSet);
                        }

                        // Only walks begun at a From continue past the To, so one path can also
                        // reach later To nodes with higher ids.
                        if (dstNodesReachedFromSrcNodeIndices is not null)
                        {
                            GenerateRecursive(nodesList, nodesIndicesStack, fromToOrderIdToLookFor + 1, visitedFurtherTopologyStartNodesIndicesSet, dstNodesReachedFromSrcNodeIndices);
                        }
                    }
                }

                nodesIndicesStack.Pop();
            }
        }

        protected abstract bool TryGenerate(IReadOnlyList<IConstraintNodeData> nodesList, IReadOnlyCollection<int> nodesIndicesStack, out IReadOnlyList<IConstraintPinPairData> pinPairs);
    }
}
