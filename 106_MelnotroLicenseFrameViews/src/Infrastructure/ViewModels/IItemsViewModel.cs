/*
 * Adds an observable Items collection to the single-item contracts, which supply CurrentItem and
 * Filter. Entities, and in the second form filters too, must derive from
 * NotifyPropertyChangedBase.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public interface IItemsViewModel<TEntity>
        : IItemViewModel<TEntity>, IViewModel where TEntity : NotifyPropertyChangedBase

    {
        ObservableCollectionEx<TEntity> Items { get; set; }
    }

    public interface IItemsViewModel<TEntity, TFilter>
        : IItemViewModel<TEntity, TFilter>, IViewModel where TEntity : NotifyPropertyChangedBase where TFilter : NotifyPropertyChangedBase

    {
        ObservableCollectionEx<TEntity> Items { get; set; }
    }
}
