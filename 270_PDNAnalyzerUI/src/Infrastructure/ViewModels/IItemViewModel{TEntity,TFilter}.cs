/*
 * View model contract with a current item and a filter object.
 */
namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public interface IItemViewModel<TEntity, TFilter> : IViewModel
{
    public TEntity CurrentItem { get; set; }
    public TFilter Filter { get; set; }
}
