/*
 * Ordered, growable collection of lifecycle ids backed by a list. It only appends and enumerates
 * and keeps duplicates and null entries as given. It copies the constructor's sequence once, so
 * later changes to that sequence are not seen.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    public sealed class LifecycleIds : ILifecycleIds
    {
        private readonly List<ILifecycleId> ids = new List<ILifecycleId>();

        public LifecycleIds()
        {
        }

        /// <summary>
        /// A null sequence gives an empty list.
        /// </summary>
        public LifecycleIds(IEnumerable<ILifecycleId> lifecycleIds)
        {
            if (lifecycleIds != null)
            {
                ids.AddRange(lifecycleIds);
            }
        }

        public int Count => ids.Count;

        public void Add(ILifecycleId lifecycleId) => ids.Add(lifecycleId);

        public IEnumerator<ILifecycleId> GetEnumerator() => ids.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
