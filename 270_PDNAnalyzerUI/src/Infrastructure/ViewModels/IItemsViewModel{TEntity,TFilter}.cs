/*
 * Item-and-filter view model that adds an observable entity collection; the entity and filter
 * types must both derive from NotifyPropertyChangedBase.
 */
using Melnotro.Controls.Wpf;

namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public interface IItemsViewModel<TEntity, TFilter> : IItemViewModel<TEntity, TFilter>
    where TEntity : NotifyPropertyChangedBase
    where TFilter : NotifyPropertyChangedBase
{
    public ObservableCollectionEx<TEntity> Items { get; set; }
}
