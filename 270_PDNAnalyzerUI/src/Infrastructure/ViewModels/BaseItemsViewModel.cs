/*
 * View model bases for lists of entities. Each keeps an observable collection and lazily creates a
 * collection view over it for bindings, alongside the current item and, in the second class, a
 * filter. Replacing Items discards the cached view and raises notifications for both Items and
 * ItemsView, so bindings fetch the view built over the new collection.
 */
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using System.ComponentModel;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public abstract class BaseItemsViewModel<TEntity> : BaseItemViewModel<TEntity>, IItemsViewModel<TEntity>
    where TEntity : NotifyPropertyChangedBase
{
    private ICollectionView itemsView;
    private ObservableCollectionEx<TEntity> items;

    protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
    {
        // Starts with an empty collection, so Items is not null until something else is assigned.
        items = new ObservableCollectionEx<TEntity>();
    }

    public virtual ObservableCollectionEx<TEntity> Items
    {
        get => items;
        set
        {
            // The new value is not compared with the current one. Assigning the same collection
            // again still drops the cached view and raises both notifications.
            items = value;
            itemsView = null;
            RaisePropertyChanged(nameof(Items));
            RaisePropertyChanged(nameof(ItemsView));
        }
    }

    /// <summary>
    /// Created on first read and cached. Assigning Items drops the cached view, so it is built
    /// again over the new collection.
    /// </summary>
    public virtual ICollectionView ItemsView => itemsView ??= GetDefaultView();

    protected virtual ICollectionView GetDefaultView()
    {
        // CollectionViewSource.GetDefaultView returns the view WPF shares for that collection
        // instance, so other bindings to the same collection see the same sorting and filtering.
        return CollectionViewSource.GetDefaultView(Items);
    }
}

public abstract class BaseItemsViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity, TFilter>, IItemsViewModel<TEntity, TFilter>
    where TEntity : NotifyPropertyChangedBase
    where TFilter : NotifyPropertyChangedBase
{
    private ICollectionView itemsView;
    private ObservableCollectionEx<TEntity> items;

    protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
    {
        items = new ObservableCollectionEx<TEntity>();
    }

    public virtual ObservableCollectionEx<TEntity> Items
    {
        get => items;
        set
        {
            items = value;
            itemsView = null;
            RaisePropertyChanged(nameof(Items));
            RaisePropertyChanged(nameof(ItemsView));
        }
    }

    /// <summary>
    /// Built on first read and cached, as in the single-type class. Assigning Items clears the
    /// cache.
    /// </summary>
    public virtual ICollectionView ItemsView => itemsView ??= GetDefaultView();

    protected virtual ICollectionView GetDefaultView()
    {
        return CollectionViewSource.GetDefaultView(Items);
    }
}
