/*
 * Hooks the base collection's change points. An add raises Add with its index. Each removal,
 * whether by Remove, RemoveAll or RemoveByKey, raises one Remove per item, and Clear raises Reset.
 * Each of these raises Count and the indexer first, then CollectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// A <see cref="HashedCollection{TKey,TItem}"/> that reports each change through
    /// INotifyCollectionChanged and a change of Count through INotifyPropertyChanged.
    /// </summary>
    public class ObservableHashedCollection<TKey, TItem> : HashedCollection<TKey, TItem>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        public ObservableHashedCollection(Func<TItem, TKey> keySelector) : base(keySelector)
        {
        }

        /// <summary>
        /// The base constructor adds the items through the overridden InsertItem before any handler
        /// can be attached, so those adds raise no events.
        /// </summary>
        public ObservableHashedCollection(Func<TItem, TKey> keySelector, IEnumerable<TItem> items) : base(keySelector, items)
        {
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void InsertItem(int index, TItem item)
        {
            // When the base throws on a duplicate key, no event is raised.
            base.InsertItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index), true);
        }

        protected override void RemoveAtIndex(int index)
        {
            // The item is read before the base removes it, as it is gone afterwards.
            var item = Items[index];
            base.RemoveAtIndex(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index), true);
        }

        public override void Clear()
        {
            base.Clear();
            // Reset is raised even when the collection was already empty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset), true);
        }

        protected void OnCollectionChanged(NotifyCollectionChangedEventArgs args, bool countChanged)
        {
            if (countChanged)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
            CollectionChanged?.Invoke(this, args);
        }
    }
}
