using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// An ObservableCollection that can take many items at once and hold back its change events
    /// while a batch runs; one Reset follows a held-back batch that changed the collection.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>, ICollectionWithSuppressChangeEvents
    {
        private int suppressDepth;
        private bool changedWhileSuppressed;

        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> items)
            : base(items)
        {
        }

        /// <summary>Holds back change events until the returned block is disposed.</summary>
        public IDisposable DeclareSuppressChangeEventsBlock()
        {
            suppressDepth++;
            return new SuppressBlock(this);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        /// <summary>Adds the items with one Reset notification instead of one per item.</summary>
        public void AddRangeSuppressChangeEvents(IEnumerable<T> items)
        {
            using (DeclareSuppressChangeEventsBlock())
                AddRange(items);
        }

        /// <summary>Replaces the whole content with one Reset notification.</summary>
        public void ReplaceAllSuppressChangeEvents(IEnumerable<T> items)
        {
            using (DeclareSuppressChangeEventsBlock())
            {
                var copy = new List<T>(items);
                Clear();
                AddRange(copy);
            }
        }

        /// <summary>Whether change events are being held back by an open suppress block.</summary>
        public bool AreEventsSuppressed => suppressDepth > 0;

        void ICollectionWithSuppressChangeEvents.ReplaceAll(System.Collections.IEnumerable items) => ReplaceAllSuppressChangeEvents(items.Cast<T>());

        /// <summary>Replaces the whole content: a Reset for the clearing, then one Add per item.</summary>
        public void ReplaceAll(IEnumerable<T> items)
        {
            var copy = new List<T>(items);
            Clear();
            AddRange(copy);
        }

        /// <summary>
        /// Puts the items in the order of their keys (equal keys keep their order), moving each item
        /// into place so that bound views keep the items themselves and their selection.
        /// </summary>
        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            var sorted = this.OrderBy(keySelector, comparer ?? Comparer<TKey>.Default).ToList();
            for (int target = 0; target < sorted.Count; target++)
            {
                int current = IndexOf(sorted[target], target);
                if (current != target)
                    Move(current, target);
            }
        }

        private int IndexOf(T item, int startIndex)
        {
            var equality = EqualityComparer<T>.Default;
            for (int i = startIndex; i < Count; i++)
            {
                if (equality.Equals(this[i], item))
                    return i;
            }
            return -1;
        }

        /// <summary>Reserves room for <paramref name="capacity"/> items.</summary>
        public virtual void SetCapacity(int capacity)
        {
            if (Items is List<T> list && list.Capacity < capacity)
                list.Capacity = capacity;
        }

        public bool Exists(Predicate<T> match) => FindIndex(match) >= 0;

        public int FindIndex(Predicate<T> match)
        {
            for (var i = 0; i < Count; i++)
            {
                if (match(this[i]))
                    return i;
            }
            return -1;
        }

        public void ForEach(Action<T> action)
        {
            foreach (var item in new List<T>(this))
                action(item);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (suppressDepth > 0)
            {
                changedWhileSuppressed = true;
                return;
            }
            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (suppressDepth > 0)
                return;
            base.OnPropertyChanged(e);
        }

        private void EndSuppress()
        {
            if (--suppressDepth > 0 || !changedWhileSuppressed)
                return;
            changedWhileSuppressed = false;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private sealed class SuppressBlock : IDisposable
        {
            private ObservableCollectionEx<T> owner;

            public SuppressBlock(ObservableCollectionEx<T> owner) => this.owner = owner;

            public void Dispose()
            {
                owner?.EndSuppress();
                owner = null;
            }
        }
    }
}
