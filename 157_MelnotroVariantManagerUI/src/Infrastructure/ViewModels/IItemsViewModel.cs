/*
 * Declares four generic contracts: a current item, optionally paired with a filter, and list forms
 * that add a settable ObservableCollectionEx of items. The list forms require entity and filter
 * types derived from NotifyPropertyChangedBase.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    public interface IItemViewModel<TEntity> : IViewModel
    {
        TEntity CurrentItem { get; set; }
    }

    public interface IItemViewModel<TEntity, TFilter> : IViewModel
    {
        TEntity CurrentItem { get; set; }

        TFilter Filter { get; set; }
    }

    public interface IItemsViewModel<TEntity> : IItemViewModel<TEntity>, IViewModel
        where TEntity : NotifyPropertyChangedBase
    {
        ObservableCollectionEx<TEntity> Items { get; set; }
    }

    public interface IItemsViewModel<TEntity, TFilter> : IItemViewModel<TEntity, TFilter>, IViewModel
        where TEntity : NotifyPropertyChangedBase
        where TFilter : NotifyPropertyChangedBase
    {
        ObservableCollectionEx<TEntity> Items { get; set; }
    }
}
