/*
 * List view models: each holds a collection of entities and a lazily built ICollectionView over
 * it. There are two variants, one on the plain item base and one on the filter base.
 */
using System.ComponentModel;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels;

public abstract class BaseItemsViewModel<TEntity> : BaseItemViewModel<TEntity>, IItemsViewModel<TEntity>
where TEntity : NotifyPropertyChangedBase
{
    private ICollectionView itemsView;
    private ObservableCollectionEx<TEntity> items;

    protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
    {
        // Starting with an empty collection means Items, and the view built from it, are not null
        // until a caller replaces them.
        this.items = new ObservableCollectionEx<TEntity>();
    }

    public virtual ObservableCollectionEx<TEntity> Items
    {
        get => this.items;
        set
        {
            // Replacing the collection resets itemsView, so ItemsView is rebuilt over the new
            // collection.
            this.items = value;
            this.itemsView = null;
            this.RaisePropertyChanged(nameof(this.Items));
            this.RaisePropertyChanged(nameof(this.ItemsView));
        }
    }

    /// <summary>
    /// This is false both for a null collection and for one with no elements.
    /// </summary>
    public bool HasItems => this.Items != null && this.Items.Count != 0;

    /// <summary>
    /// The view is created on first read and cached until Items is replaced.
    /// </summary>
    public virtual ICollectionView ItemsView => this.itemsView ?? (this.itemsView = this.GetDefaultView());

    protected virtual ICollectionView GetDefaultView()
    {
        // CollectionViewSource.GetDefaultView returns the default view shared for this collection,
        // so sorting or filtering on it shows up in other default-view bindings to the same
        // collection.
        return CollectionViewSource.GetDefaultView(this.Items);
    }
}

/// <summary>
/// This is the same collection and view logic as above, built on the base that has a Filter. It has
/// no HasItems.
/// </summary>
public abstract class BaseItemsViewModel<TEntity, TFilter> :
    BaseItemViewModel<TEntity, TFilter>,
    IItemsViewModel<TEntity, TFilter>
    where TEntity : NotifyPropertyChangedBase
    where TFilter : NotifyPropertyChangedBase
{
    private ICollectionView itemsView;
    private ObservableCollectionEx<TEntity> items;

    protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
    {
        this.items = new ObservableCollectionEx<TEntity>();
    }

    public virtual ObservableCollectionEx<TEntity> Items
    {
        get => this.items;
        set
        {
            this.items = value;
            // Clearing the cached view makes the next ItemsView read build it over the new
            // collection.
            this.itemsView = null;
            this.RaisePropertyChanged(nameof(this.Items));
            this.RaisePropertyChanged(nameof(this.ItemsView));
        }
    }

    public virtual ICollectionView ItemsView => this.itemsView ?? (this.itemsView = this.GetDefaultView());

    protected virtual ICollectionView GetDefaultView()
    {
        return CollectionViewSource.GetDefaultView(this.Items);
    }
}
