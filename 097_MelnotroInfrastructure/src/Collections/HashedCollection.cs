/*
 * Keeps items in a list for their order and in a dictionary from key to item for lookup. Every add
 * and every removal goes through InsertItem and RemoveAtIndex, so the two stores stay in step.
 * Subclasses override those two hooks, and also Clear, which bypasses them, to act on each change.
 * Add always appends at the end. Removal by item first finds the item's place in the list, then
 * drops the key the selector gives for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// Items kept by the key the selector reads from each item; the keys are unique, and items
    /// enumerate in the order they were added.
    /// </summary>
    public class HashedCollection<TKey, TItem> : IReadOnlyHashedCollection<TKey, TItem>, ICollection<TItem>
    {
        private readonly Func<TItem, TKey> keySelector;
        private readonly Dictionary<TKey, TItem> dictionary;
        /// <summary>
        /// Holds the order of addition; the dictionary holds the same items, one per key.
        /// </summary>
        private readonly List<TItem> items = new List<TItem>();

        public HashedCollection(Func<TItem, TKey> keySelector)
            : this(keySelector, (IEqualityComparer<TKey>)null)
        {
        }

        public HashedCollection(Func<TItem, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            this.keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
            // A null comparer means the default equality of TKey.
            dictionary = new Dictionary<TKey, TItem>(comparer ?? EqualityComparer<TKey>.Default);
        }

        public HashedCollection(Func<TItem, TKey> keySelector, IEnumerable<TItem> items)
            : this(keySelector)
        {
            // A duplicate key throws part way through, leaving the items before it added.
            AddRange(items);
        }

        protected List<TItem> Items => items;

        public IReadOnlyDictionary<TKey, TItem> Dictionary => dictionary;

        public int Count => items.Count;

        public bool IsReadOnly => false;

        public IEnumerable<TKey> Keys => dictionary.Keys;

        public TKey GetKey(TItem item) => keySelector(item);

        public bool ContainsKey(TKey key) => dictionary.ContainsKey(key);

        public TItem GetByKey(TKey key)
        {
            if (!dictionary.TryGetValue(key, out var item))
                throw new KeyNotFoundException($"No item with the key '{key}'.");
            return item;
        }

        public bool TryGetByKey(TKey key, out TItem item) => dictionary.TryGetValue(key, out item);

        /// <summary>The item with the key, as GetByKey.</summary>
        public TItem this[TKey key] => GetByKey(key);

        /// <summary>
        /// Throws ArgumentException when an item with the same key is already there.
        /// </summary>
        public virtual void Add(TItem item)
        {
            InsertItem(items.Count, item);
        }

        public void AddRange(IEnumerable<TItem> newItems)
        {
            if (newItems == null)
                return;
            foreach (var item in newItems)
                Add(item);
        }

        protected virtual void InsertItem(int index, TItem item)
        {
            var key = keySelector(item);
            // The key is checked before either store changes, so a duplicate leaves the collection
            // as it was.
            if (dictionary.ContainsKey(key))
                throw new ArgumentException($"An item with the key '{key}' is already in the collection.", nameof(item));
            dictionary.Add(key, item);
            items.Insert(index, item);
        }

        public virtual bool Remove(TItem item)
        {
            // The item is found by the list's item equality, with a linear search.
            var index = items.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAtIndex(index);
            return true;
        }

        /// <summary>Removes every item that matches; returns how many were removed.</summary>
        public int RemoveAll(Predicate<TItem> match)
        {
            if (match == null)
                throw new ArgumentNullException(nameof(match));
            var removed = 0;
            // FindAll takes a copy first, so Remove can change the list while the matches are
            // walked.
            foreach (var item in items.FindAll(match))
                if (Remove(item))
                    removed++;
            return removed;
        }

        public bool RemoveByKey(TKey key)
        {
            // The key gives the stored item, which Remove then finds in the list; a missing key
            // returns false.
            return dictionary.TryGetValue(key, out var item) && Remove(item);
        }

        protected virtual void RemoveAtIndex(int index)
        {
            var item = items[index];
            items.RemoveAt(index);
            // The key is read again from the item after the item has left the list.
            dictionary.Remove(keySelector(item));
        }

        public virtual void Clear()
        {
            // Both stores are emptied directly, without going through RemoveAtIndex.
            items.Clear();
            dictionary.Clear();
        }

        /// <summary>
        /// True only when the item's key is present and the stored item equals it; a null item is
        /// never contained.
        /// </summary>
        public bool Contains(TItem item) => item != null && dictionary.TryGetValue(keySelector(item), out var found)
                                                         && EqualityComparer<TItem>.Default.Equals(found, item);

        public void CopyTo(TItem[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);

        public IEnumerator<TItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
