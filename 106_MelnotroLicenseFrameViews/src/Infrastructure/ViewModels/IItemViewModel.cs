/*
 * Two contracts for view models that hold one current item; the second also carries a filter
 * object of its own type.
 */
namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public interface IItemViewModel<TEntity>
        : IViewModel
    {
        TEntity CurrentItem { get; set; }
    }

    public interface IItemViewModel<TEntity, TFilter>
        : IViewModel
    {
        TEntity CurrentItem { get; set; }
        TFilter Filter { get; set; }
    }
}
