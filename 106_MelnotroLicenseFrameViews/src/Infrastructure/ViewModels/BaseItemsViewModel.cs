using System.ComponentModel;
using System.Windows.Data;

using Melnotro.Controls.Wpf;

using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    /// <summary>
    /// Base for view models showing a list of entities with a lazily created collection view.
    /// </summary>
    public abstract class BaseItemsViewModel<TEntity> : BaseItemViewModel<TEntity>, IItemsViewModel<TEntity>
        where TEntity : NotifyPropertyChangedBase
    {
        private ICollectionView itemsView;
        private ObservableCollectionEx<TEntity> items;

        protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
        {
            this.items = new ObservableCollectionEx<TEntity>();
        }

        #region IItemsViewModel members

        /// <summary>
        /// Replacing the collection does not rebuild ItemsView once it exists, so the view keeps
        /// the old collection.
        /// </summary>
        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => this.items;

            set
            {
                this.items = value;
                this.RaisePropertyChanged(nameof(this.Items));
            }
        }

        /// <summary>
        /// False both for a null collection and for an empty one.
        /// </summary>
        public bool HasItems => this.Items != null &&
                                this.Items.Count > 0;

        /// <summary>
        /// Created on first read from the collection current at that time, then cached.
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
    /// Same list base as above, with a filter object from the item base.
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
        /// As above, assigning a new collection leaves an already built ItemsView on the old one.
        /// </summary>
        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => this.items;

            set
            {
                this.items = value;
                this.RaisePropertyChanged(nameof(this.Items));
            }
        }

        public virtual ICollectionView ItemsView =>
            this.itemsView ?? (this.itemsView = this.GetDefaultView());

        #endregion

        #region Public methods

        protected virtual ICollectionView GetDefaultView() =>
            CollectionViewSource.GetDefaultView(this.Items);

        #endregion
    }
}
