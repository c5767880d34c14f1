/*
 * Item view model that also holds an observable collection of change-notifying entities.
 */
using Melnotro.Controls.Wpf;

namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public interface IItemsViewModel<TEntity> : IItemViewModel<TEntity>
    where TEntity : NotifyPropertyChangedBase
{
    public ObservableCollectionEx<TEntity> Items { get; set; }
}
