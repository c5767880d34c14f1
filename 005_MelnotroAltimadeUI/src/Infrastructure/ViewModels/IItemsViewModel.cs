/*
 * Extends the single-item view model contracts with an observable collection of items. Entities
 * must derive from NotifyPropertyChangedBase, and so must filters in the two-parameter form.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
{
    public interface IItemsViewModel<TEntity> 
        : IItemViewModel<TEntity> 
        where TEntity : NotifyPropertyChangedBase
    {
        ObservableCollectionEx<TEntity> Items { get; set; }
    }

    public interface IItemsViewModel<TEntity, TFilter>
        : IItemViewModel<TEntity, TFilter>
        where TEntity : NotifyPropertyChangedBase
        where TFilter : NotifyPropertyChangedBase
    {
        ObservableCollectionEx<TEntity> Items { get; set; }
    }
}
