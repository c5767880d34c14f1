/*
 * Contracts for view models built around one current item; the second form also carries a filter
 * object.
 */
namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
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
}
