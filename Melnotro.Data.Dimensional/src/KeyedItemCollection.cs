using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Data.Dimensional.Collections
{
    /// <summary>
    /// Items kept in the order they were added, at most one per key, and found by key.
    /// </summary>
    public class KeyedItemCollection<TKey, TItem> : IEnumerable<TItem>
    {
        private readonly Func<TItem, TKey> keyOf;
        private readonly List<TItem> items = new List<TItem>();
        private readonly Dictionary<TKey, TItem> byKey = new Dictionary<TKey, TItem>();

        public KeyedItemCollection(Func<TItem, TKey> keyOf)
        {
            this.keyOf = keyOf;
        }

        /// <summary>The items by key.</summary>
        public IReadOnlyDictionary<TKey, TItem> Dictionary => this.byKey;

        public int Count => this.items.Count;

        /// <summary>Adds an item; an item already held under the same key is replaced.</summary>
        public void Add(TItem item)
        {
            var key = this.keyOf(item);
            if (this.byKey.TryGetValue(key, out var old))
            {
                this.items[this.items.IndexOf(old)] = item;
            }
            else
            {
                this.items.Add(item);
            }

            this.byKey[key] = item;
        }

        public bool RemoveByKey(TKey key)
        {
            if (!this.byKey.TryGetValue(key, out var item))
            {
                return false;
            }

            this.byKey.Remove(key);
            this.items.Remove(item);
            return true;
        }

        /// <summary>The item held under the key, or the default (null) when there is none.</summary>
        public TItem GetByKey(TKey key) => this.byKey.TryGetValue(key, out var item) ? item : default;

        public bool TryGetByKey(TKey key, out TItem item) => this.byKey.TryGetValue(key, out item);

        public IEnumerator<TItem> GetEnumerator() => this.items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
