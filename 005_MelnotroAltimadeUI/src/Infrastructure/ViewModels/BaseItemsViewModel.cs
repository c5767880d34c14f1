/*
 * Base view models for lists of TEntity. Each keeps an ObservableCollectionEx of items and a
 * lazily built ICollectionView over it, which views can bind to. The two classes have the same
 * body and differ only in their base: the second also gets Filter from BaseItemViewModel with
 * TFilter. Both require entity and filter types derived from NotifyPropertyChangedBase.
 */
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using System.ComponentModel;
using System.Windows.Data;

namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
{
    public abstract class BaseItemsViewModel<TEntity> : BaseItemViewModel<TEntity>, IItemsViewModel<TEntity>
        where TEntity : NotifyPropertyChangedBase
    {
        private ICollectionView itemsView;
        private ObservableCollectionEx<TEntity> items;

        protected BaseItemsViewModel(IMessenger messenger)
            : base(messenger)
        {
            // Starts with an empty collection, so Items is not null until a caller replaces it.
            items = new ObservableCollectionEx<TEntity>();
        }

        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => items;
            set
            {
                items = value;
                // Clearing the cached view and raising ItemsView makes bindings read it again.
                // That rebuilds the view over the new collection instead of keeping one over the
                // old collection.
                itemsView = null;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(ItemsView));
            }
        }

        /// <summary>
        /// Built on first read and then cached. Replacing Items clears the cache, so the view is
        /// rebuilt for the new collection.
        /// </summary>
        public virtual ICollectionView ItemsView => itemsView ?? (itemsView = GetDefaultView());

        /// <summary>
        /// Subclasses can override this to supply another view. CollectionViewSource.GetDefaultView
        /// returns the default view shared by everything bound to the same collection.
        /// </summary>
        protected virtual ICollectionView GetDefaultView() => CollectionViewSource.GetDefaultView(Items);
    }

    public abstract class BaseItemsViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity, TFilter>, IItemsViewModel<TEntity, TFilter>
        where TEntity : NotifyPropertyChangedBase
        where TFilter : NotifyPropertyChangedBase
    {
        private ICollectionView itemsView;
        private ObservableCollectionEx<TEntity> items;

        protected BaseItemsViewModel(IMessenger messenger)
            : base(messenger)
        {
            items = new ObservableCollectionEx<TEntity>();
        }

        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => items;
            set
            {
                items = value;
                // Same reason as in the single-type class: the next ItemsView read rebuilds the
                // view for the new collection.
                itemsView = null;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(ItemsView));
            }
        }

        /// <summary>
        /// Same caching rule: the view is rebuilt when Items is replaced.
        /// </summary>
        public virtual ICollectionView ItemsView => itemsView ?? (itemsView = GetDefaultView());

        protected virtual ICollectionView GetDefaultView() => CollectionViewSource.GetDefaultView(Items);
    }
}
