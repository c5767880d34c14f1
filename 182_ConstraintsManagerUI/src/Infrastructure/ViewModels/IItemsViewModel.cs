using System.ComponentModel;
using Melnotro.Controls.Wpf;

namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    /// <summary>
    /// A screen model over a list of items, one of them current.
    /// </summary>
    public interface IItemsViewModel<TEntity> : IItemViewModel<TEntity>
    {
        ObservableCollectionEx<TEntity> Items { get; }

        ICollectionView ItemsView { get; }
    }
}
