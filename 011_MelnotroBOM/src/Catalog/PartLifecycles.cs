using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// The lifecycles of one provider in the order they joined it.
    /// </summary>
    public class PartLifecycles : IPartLifecycles
    {
        private readonly List<IPartLifecycle> items = new List<IPartLifecycle>();

        public void Add(IPartLifecycle lifecycle)
        {
            if (!items.Contains(lifecycle))
                items.Add(lifecycle);
        }

        public void Remove(IPartLifecycle lifecycle) => items.Remove(lifecycle);

        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        public IPartLifecycle GetLifecycle(string id) => items.FirstOrDefault(l => string.Equals(l.Id, id));

        public IEnumerator<IPartLifecycle> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
