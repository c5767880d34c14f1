/*
 * Holds a replaceable item list, a lazily made default collection view over it, and a current
 * item. Replacing the list drops the cached view so the next read rebuilds it, and setting the
 * current item runs two overridable hooks around the change.
 */
using System.ComponentModel;
using System.Windows.Data;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.Infrastructure.ViewModels
{
    /// <summary>
    /// A view model over a list of items, one of them current; the items view is the list's
    /// default collection view, made on first use.
    /// </summary>
    public abstract class BaseItemsViewModel<TEntity> : ViewModelBase, IItemsViewModel<TEntity>
    {
        private ObservableCollectionEx<TEntity> items = new ObservableCollectionEx<TEntity>();
        private ICollectionView itemsView;
        private TEntity currentItem;

        protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
        {
        }

        public ObservableCollectionEx<TEntity> Items
        {
            get => items;
            protected set
            {
                items = value;
                // Without clearing, ItemsView would keep showing the old list; raising both names
                // makes bindings re-read the list and the view.
                itemsView = null;
                RaisePropertyChanged(nameof(Items));
                RaisePropertyChanged(nameof(ItemsView));
            }
        }

        public ICollectionView ItemsView => itemsView ?? (itemsView = CollectionViewSource.GetDefaultView(Items));

        public virtual TEntity CurrentItem
        {
            get => currentItem;
            set
            {
                // Both hooks are called unconditionally, so they run on every assignment, even an
                // unchanged value; the changing hook still sees the old item.
                OnCurrentItemChanging();
                Set(ref currentItem, value);
                OnCurrentItemChanged();
            }
        }

        protected virtual void OnCurrentItemChanging()
        {
        }

        protected virtual void OnCurrentItemChanged()
        {
        }
    }
}
