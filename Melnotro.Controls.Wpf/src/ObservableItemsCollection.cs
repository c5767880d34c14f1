using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The view models' item list: an <see cref="ObservableCollectionEx{T}"/> that also passes on the
    /// property changes of its items (<see cref="ItemChanged"/>, for items that announce them) and
    /// can have its whole content assigned at once.
    /// </summary>
    public class ObservableItemsCollection<T> : ObservableCollectionEx<T>
    {
        public ObservableItemsCollection()
        {
        }

        public ObservableItemsCollection(IEnumerable<T> items)
            : base(items)
        {
            foreach (var item in this)
                Attach(item);
        }

        public ObservableItemsCollection(params T[] items)
            : this((IEnumerable<T>)items)
        {
        }

        /// <summary>A property of an item in the collection changed; items that left are no longer followed.</summary>
        public event EventHandler<ItemPropertyChangedEventArgs<T>> ItemChanged;

        /// <summary>Makes <paramref name="items"/> the whole content, announced by one Reset.</summary>
        public void AssignBulk(IEnumerable<T> items)
        {
            ReplaceAllSuppressChangeEvents(items);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, T item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                Detach(item);
            base.ClearItems();
        }

        private void Attach(T item)
        {
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged += OnItemPropertyChanged;
        }

        private void Detach(T item)
        {
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged -= OnItemPropertyChanged;
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemChanged?.Invoke(this, new ItemPropertyChangedEventArgs<T>((T)sender, e.PropertyName));
        }
    }
}
