using System.ComponentModel;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.Infrastructure.ViewModels
{
    /// <summary>
    /// A view model over a list of items, one of them current.
    /// </summary>
    public interface IItemsViewModel<TEntity>
    {
        ObservableCollectionEx<TEntity> Items { get; }

        ICollectionView ItemsView { get; }

        TEntity CurrentItem { get; set; }
    }
}
