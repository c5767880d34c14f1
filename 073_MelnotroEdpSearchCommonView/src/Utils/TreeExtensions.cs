using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class TreeExtensions
    {
        /// <summary>Every node of the trees, each followed by its descendants (depth first).</summary>
        public static IEnumerable<T> GetFlatListFromTree<T>(this IEnumerable<T> roots, Func<T, IEnumerable<T>> childrenOf)
        {
            foreach (var node in roots)
            {
                yield return node;
                foreach (var descendant in (childrenOf(node) ?? Enumerable.Empty<T>()).GetFlatListFromTree(childrenOf))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>The same walk as <see cref="GetFlatListFromTree{T}"/>.</summary>
        public static IEnumerable<T> Traverse<T>(this IEnumerable<T> roots, Func<T, IEnumerable<T>> childrenOf) =>
            roots.GetFlatListFromTree(childrenOf);
    }
}
