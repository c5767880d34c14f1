using System;
using System.Collections.Generic;

namespace VaultExplorer.Common.Utils
{
    /// <summary>Walks trees given by their roots and a node's children.</summary>
    public static class HierarchicalDataHelper
    {
        /// <summary>Every node below and including the roots, each node before its children.</summary>
        public static IEnumerable<T> EnumerateTree<T>(IEnumerable<T> roots, Func<T, IEnumerable<T>> children)
        {
            foreach (var root in roots)
            {
                yield return root;
                var below = children(root);
                if (below == null)
                {
                    continue;
                }

                foreach (var node in EnumerateTree(below, children))
                {
                    yield return node;
                }
            }
        }
    }
}
