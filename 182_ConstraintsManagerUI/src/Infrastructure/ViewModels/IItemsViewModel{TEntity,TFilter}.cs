using System.ComponentModel;
using Melnotro.Controls.Wpf;

namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    /// <summary>
    /// A screen model over a filtered list of items, one of them current.
    /// </summary>
    public interface IItemsViewModel<TEntity, TFilter> : IItemViewModel<TEntity, TFilter>
    {
        ObservableCollectionEx<TEntity> Items { get; }

        ICollectionView ItemsView { get; }
    }
}
