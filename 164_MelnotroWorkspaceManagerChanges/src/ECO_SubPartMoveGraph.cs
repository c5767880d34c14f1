/*
 * Finds disjoint cycles in a directed graph whose nodes expose a visited flag and a neighbour list
 * through abstract hooks. CycleAlgorithmBrute takes the first remaining node, clears the flags of
 * all remaining nodes, and searches depth-first for a path back to it. A found cycle removes all
 * its nodes, while a failed search removes only the start node, so every pass shrinks the list and
 * the loop ends. CycleAlgorithm adds nothing to CycleAlgorithmBrute.
 */
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Changes
{
    abstract class CycleAlgorithmBase<T>
    {
        protected abstract void SetVisited(T node, bool value);
        protected abstract bool GetVisited(T node);
        protected abstract List<T> GetNeighbours(T node);

        public abstract List<List<T>> FindCycles(List<T> aNodeList);
    }

    abstract class CycleAlgorithmBrute<T> : CycleAlgorithmBase<T>
    {
        public override List<List<T>> FindCycles(List<T> aNodeList)
        {
            List<T> nodeList = new List<T>();
            List<List<T>> allCycles = new List<List<T>>();

            nodeList.Capacity = aNodeList.Count;

            for (int i = 0, n = aNodeList.Count; i < n; i++)
            {
                nodeList.Add(aNodeList[i]);
            }

            allCycles = new List<List<T>>();

            while (nodeList.Count > 0)
            {
                for (int i = 0, n = nodeList.Count; i < n; i++)
                {
                    T node = nodeList[i];

                    SetVisited(node, false);
                }

                // Flags are reset only on nodes still in the list. Nodes already removed keep
                // whatever flag their last search left.
                T startNode = nodeList[0];
                List<T> cycle = new List<T>();

                if (DoFindCycle(startNode, cycle, startNode))
                {
                    for (int i = 0, n = cycle.Count; i < n; i++)
                    {
                        T node = cycle[i];
                        nodeList.Remove(node);
                    }

                    allCycles.Add(cycle);
                }
                else
                {
                    nodeList.Remove(startNode);
                }
            }

            return allCycles;


            bool DoFindCycle(T startNode, List<T> cycle, T node1)
            {
                List<T> neighbours = GetNeighbours(node1);

                for (int i = 0, n = neighbours.Count; i < n; i++)
                {
                    T neighbour = neighbours[i];

                    if (!GetVisited(neighbour))
                    {
                        // A node is marked when first reached and stays marked for the rest of the
                        // search, so no node is expanded twice.
                        SetVisited(neighbour, true);

                        // The start node is not marked beforehand, so reaching it closes the
                        // cycle. A node listing itself as a neighbour yields a one-node cycle.
                        if (ReferenceEquals(neighbour, startNode))
                        {
                            cycle.Add(neighbour);
                            return true;
                        }

                        if (DoFindCycle(startNode, cycle, neighbour))
                        {
                            // Nodes are appended while the recursion unwinds. A path S to X to Y
                            // back to S therefore yields [S, Y, X]: start first, then the path in
                            // reverse.
                            cycle.Add(neighbour);
                            return true;
                        }
                    }
                }

                return false;
            }
        }

    }


    abstract class CycleAlgorithm<T> : CycleAlgorithmBrute<T>
    {
    }
}
