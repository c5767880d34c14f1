// Stand-in for Microsoft.Practices.ObjectBuilder2's enumerable helpers (Unity container): ForEach.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item in turn.</summary>
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence)
                action(item);
        }
    }
}
