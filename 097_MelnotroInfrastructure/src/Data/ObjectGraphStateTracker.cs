using System;
using System.Linq.Expressions;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// An <see cref="ObjectStateTracker"/> that watches a graph of its own: the changes of
    /// <paramref name="root"/> and of what the selectors reach from it, since the last reset
    /// (for example the edits made in a form before they are applied or cancelled).
    /// </summary>
    public class ObjectGraphStateTracker<T> : ObjectStateTracker, IDisposable
    {
        private readonly ObjectGraphTracker graph;

        public ObjectGraphStateTracker(T root, params Expression<Func<T, object>>[] selectors)
        {
            graph = ObjectGraphTracker.Create(root, selectors);
            Follow(graph);
        }

        public void Dispose() => graph.Dispose();
    }
}
