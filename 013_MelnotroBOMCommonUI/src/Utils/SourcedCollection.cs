using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melnotro.BOM.Common.UI.Utils
{
    /// <summary>
    /// An observable collection that holds what its source gives: filled when made, filled again on
    /// Update. An update that would give the same items (by Equals, in order) changes nothing unless
    /// forced; with reuseMatchingValues, an item equal to one already held keeps the held one, so
    /// what is bound to it stays.
    /// </summary>
    public class SourcedCollection<T> : ObservableCollection<T>
    {
        private readonly Func<IEnumerable<T>> source;

        public SourcedCollection(Func<IEnumerable<T>> source)
        {
            this.source = source;
            AsReadonly = new ReadOnlyObservableCollection<T>(this);
            Update(forceUpdate: true);
        }

        public ReadOnlyObservableCollection<T> AsReadonly { get; }

        public void Update(bool reuseMatchingValues = false, bool forceUpdate = false)
        {
            var items = (source() ?? Enumerable.Empty<T>()).ToList();
            if (!forceUpdate && items.SequenceEqual(this))
                return;

            if (reuseMatchingValues)
            {
                var held = this.ToList();
                items = items.Select(item => held.FirstOrDefault(h => Equals(h, item)) is T match && held.Remove(match) ? match : item).ToList();
            }

            ClearItems();
            foreach (var item in items)
                Add(item);
        }

        /// <summary>
        /// Tells the views to read the items again (their values changed, not the items).
        /// </summary>
        public void RaiseChangedEvent()
        {
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(
                System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }
    }
}
