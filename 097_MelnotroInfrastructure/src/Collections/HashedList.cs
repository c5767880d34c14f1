using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// A <see cref="HashedCollection{TKey,TItem}"/> whose items also have positions.
    /// </summary>
    public class HashedList<TKey, TItem> : HashedCollection<TKey, TItem>, IReadOnlyHashedList<TKey, TItem>, IList<TItem>
    {
        public HashedList(Func<TItem, TKey> keySelector) : base(keySelector)
        {
        }

        public HashedList(Func<TItem, TKey> keySelector, IEqualityComparer<TKey> comparer) : base(keySelector, comparer)
        {
        }

        public HashedList(Func<TItem, TKey> keySelector, IEnumerable<TItem> items) : base(keySelector, items)
        {
        }

        public TItem this[int index]
        {
            get => Items[index];
            set
            {
                RemoveAtIndex(index);
                InsertItem(index, value);
            }
        }

        public int IndexOf(TItem item) => Items.IndexOf(item);

        public void Insert(int index, TItem item) => InsertItem(index, item);

        public void RemoveAt(int index) => RemoveAtIndex(index);

        /// <summary>
        /// Moves the item at oldIndex to newIndex; the others keep their order.
        /// </summary>
        public virtual void Move(int oldIndex, int newIndex)
        {
            var item = Items[oldIndex];
            Items.RemoveAt(oldIndex);
            Items.Insert(newIndex, item);
        }

        /// <summary>
        /// Moves the item with the key next to the item with refKey: before it when insertBefore,
        /// else after it. False when either key is missing, the keys are the same, or the item is
        /// already in that place.
        /// </summary>
        public bool Move(TKey key, TKey refKey, bool insertBefore)
        {
            if (!TryGetByKey(key, out var item) || !TryGetByKey(refKey, out var refItem)
                || EqualityComparer<TKey>.Default.Equals(key, refKey))
                return false;

            var oldIndex = IndexOf(item);
            var refIndex = IndexOf(refItem);
            // Taking the item out shifts the reference left when it stood after the item.
            if (oldIndex < refIndex)
                refIndex--;
            var newIndex = insertBefore ? refIndex : refIndex + 1;
            if (newIndex == oldIndex)
                return false;

            Move(oldIndex, newIndex);
            return true;
        }
    }
}
