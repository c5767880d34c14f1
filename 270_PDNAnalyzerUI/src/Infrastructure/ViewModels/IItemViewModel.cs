/*
 * View model contract that adds a single current item of the entity type.
 */
namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public interface IItemViewModel<TEntity> : IViewModel
{
    TEntity CurrentItem { get; set; }
}
