using System.ComponentModel;

namespace Melnotro.Controls.Wpf
{
    /// <summary>A property of <see cref="Item"/>, an item of an <see cref="ObservableItemsCollection{T}"/>, changed.</summary>
    public class ItemPropertyChangedEventArgs<T> : PropertyChangedEventArgs
    {
        public ItemPropertyChangedEventArgs(T item, string propertyName)
            : base(propertyName)
        {
            Item = item;
        }

        public T Item { get; }
    }
}
