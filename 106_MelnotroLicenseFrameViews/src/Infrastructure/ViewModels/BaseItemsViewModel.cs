/*
 * Abstract bases for view models that list entities, with or without a filter. Each starts with an
 * empty collection and exposes a WPF collection view over it. The view is created on the first
 * read of ItemsView and cached until Items is replaced. Derived classes can override
 * GetDefaultView to supply a different view.
 */
using System.ComponentModel;
using System.Windows.Data;

using Melnotro.Controls.Wpf;

using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public abstract class BaseItemsViewModel<TEntity> : BaseItemViewModel<TEntity>, IItemsViewModel<TEntity>
        where TEntity : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Cached view and backing collection; itemsView stays null until ItemsView is first read.
        /// </summary>
        private ICollectionView itemsView;
        private ObservableCollectionEx<TEntity> items;

        protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
        {
            this.items = new ObservableCollectionEx<TEntity>();
        }

        #region IItemsViewModel members

        /// <summary>
        /// Replacing the collection drops the cached ItemsView, so it is built again over the new
        /// collection.
        /// </summary>
        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => this.items;

            set
            {
                this.items = value;
                this.itemsView = null;
                this.RaisePropertyChanged(nameof(this.Items));
                this.RaisePropertyChanged(nameof(this.ItemsView));
            }
        }

        /// <summary>
        /// Checks for null because the Items setter accepts null.
        /// </summary>
        public bool HasItems => this.Items != null &&
                                this.Items.Count > 0;

        /// <summary>
        /// The null-coalescing assignment builds the view only once per collection.
        /// CollectionViewSource.GetDefaultView returns the default view shared by everything bound
        /// to that collection, so its current item, sorting and filtering are shared as well.
        /// </summary>
        public virtual ICollectionView ItemsView =>
            this.itemsView ?? (this.itemsView = this.GetDefaultView());

        #endregion

        #region Public methods

        protected virtual ICollectionView GetDefaultView() =>
            CollectionViewSource.GetDefaultView(this.Items);

        #endregion
    }

    /// <summary>
    /// Same items logic as the class above, built on the filter-aware base. Both the entity type
    /// and the filter type must derive from NotifyPropertyChangedBase.
    /// </summary>
    public abstract class BaseItemsViewModel<TEntity, TFilter> :
        BaseItemViewModel<TEntity, TFilter>, IItemsViewModel<TEntity, TFilter>
        where TEntity : NotifyPropertyChangedBase
        where TFilter : NotifyPropertyChangedBase
    {
        private ICollectionView itemsView;
        private ObservableCollectionEx<TEntity> items;

        protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
        {
            this.items = new ObservableCollectionEx<TEntity>();
        }

        #region IItemsViewModel members

        /// <summary>
        /// As above, assigning a new collection drops the cached ItemsView.
        /// </summary>
        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => this.items;

            set
            {
                this.items = value;
                this.itemsView = null;
                this.RaisePropertyChanged(nameof(this.Items));
                this.RaisePropertyChanged(nameof(this.ItemsView));
            }
        }

        /// <summary>
        /// Built lazily in the same way, so an override of GetDefaultView takes effect on the first
        /// read after each Items replacement.
        /// </summary>
        public virtual ICollectionView ItemsView =>
            this.itemsView ?? (this.itemsView = this.GetDefaultView());

        #endregion

        #region Public methods

        protected virtual ICollectionView GetDefaultView() =>
            CollectionViewSource.GetDefaultView(this.Items);

        #endregion
    }
}
